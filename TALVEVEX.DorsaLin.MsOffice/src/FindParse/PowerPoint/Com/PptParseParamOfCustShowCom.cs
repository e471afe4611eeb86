/*
 * Reads a PowerPoint presentation's slide show settings and turns one of them into a string
 * answer, chosen by the property key in base.OpvbKey.PropKey. The key is parsed case-insensitively
 * into PptCustShowEnum, and a key that fails to parse yields an answer that carries only an error
 * text. The two custom-show cases search the presentation's named slide shows for one whose name
 * equals CustShowName, ignoring case. The other cases read a single setting and give
 * "true"/"false" or the show type name.
 */
using System;
using MSPowerPoint = Microsoft.Office.Interop.PowerPoint;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.PptParseParam;
using TALVEVEX.DorsaLin.MsOffice.FindParse.QuestPropKey;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.Com
{
    /// <summary>
    /// 解析MSPowerPoint._Presentation自定义放映设置的接口实现类
    /// </summary>
    public class PptParseParamOfCustShowCom : AbstractPptParseParamOfCustShow
    {
        /// <summary>
        /// 获取标准答案
        /// </summary>
        /// <param name="obj">要求传入的是'MSPowerPoint._Presentation'对象</param>
        /// <param name="scoringResourcePath">评分规则目录(文件名不带路径)</param>
        /// <returns>标准答案实体</returns>
        public override IKsAnswer GetKsAnswer(Object obj, string scoringResourcePath)
        {
            // The argument must be a presentation; null or any other type throws instead of
            // returning an error answer.
            MSPowerPoint._Presentation _ppt_Currentpage = obj as MSPowerPoint._Presentation;
            if (_ppt_Currentpage == null)
            {
                throw new IllegalMarkParamException("PptParseParamOfCustShowCom", "不是要求的MSPowerPoint._Presentation类型！");
            }

            PptCustShowEnum _type = PptCustShowEnum.NotSupport;
            try
            {
                // Enum.Parse with ignoreCase true; a null or unknown key throws, and the catch
                // maps that to NotSupport.
                _type = (PptCustShowEnum)Enum.Parse(typeof(PptCustShowEnum), base.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                _type = PptCustShowEnum.NotSupport;
            }

            KsAnswerOfString _retAnswer = new KsAnswerOfString();
            if (_type == PptCustShowEnum.NotSupport)
            {
                _retAnswer.ErrInfo = "不支持的属性类型！";
                return _retAnswer;
            }
            // The first matching name returns "true". If none matches, ErrInfo is set and
            // KsAnswerTxt is left unset. If the list is null or empty, neither is set.
            if (_type == PptCustShowEnum.IsExists)
            {
                MSPowerPoint.NamedSlideShows _customShowLst = _ppt_Currentpage.SlideShowSettings.NamedSlideShows;
                if (_customShowLst != null && _customShowLst.Count > 0)
                {
                    foreach (MSPowerPoint.NamedSlideShow _ns in _customShowLst)
                    {
                        if (CustShowName.Equals(_ns.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            _retAnswer.KsAnswerTxt = "true";
                            return _retAnswer;
                        }
                    }
                    _retAnswer.ErrInfo = "未找到名称为'" + CustShowName + "'的自定义放映";
                }
            }
            else if (_type == PptCustShowEnum.CustShowSlideNum)
            {
                // The count adds the positive slide IDs of every show whose name matches, and it
                // keeps looking after the first match. For example, a matching show with IDs 256
                // and 257 gives "2".
                int _iNum = 0;
                MSPowerPoint.NamedSlideShows _customShowLst = _ppt_Currentpage.SlideShowSettings.NamedSlideShows;
                if (_customShowLst != null && _customShowLst.Count > 0)
                {
                    foreach (MSPowerPoint.NamedSlideShow _ns in _customShowLst)
                    {
                        if (CustShowName.Equals(_ns.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            if (_ns.SlideIDs != null)
                            {
                                foreach (int _pageIdx in _ns.SlideIDs)
                                {
                                    if (_pageIdx > 0)
                                    {
                                        _iNum++;
                                    }
                                }
                            }
                        }
                    }
                }
                // Always returns a count and never sets ErrInfo, so a missing show or an empty
                // list both give "0".
                _retAnswer.KsAnswerTxt = (_iNum.ToString());
                return _retAnswer;
            }
            else if (_type == PptCustShowEnum.ShowOptions_LoopContinueUntilEsc)
            {
                // Only msoTrue gives "true"; every other tri-state value, including mixed, gives
                // "false".
                _retAnswer.KsAnswerTxt = (_ppt_Currentpage.SlideShowSettings.LoopUntilStopped == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false");
            }
            else if (_type == PptCustShowEnum.ShowOptions_ShowWithoutNarr)
            {
                _retAnswer.KsAnswerTxt = (_ppt_Currentpage.SlideShowSettings.ShowWithNarration == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false");
            }
            else if (_type == PptCustShowEnum.ShowOptions_ShowWithoutAnima)
            {
                _retAnswer.KsAnswerTxt = (_ppt_Currentpage.SlideShowSettings.ShowWithAnimation == Microsoft.Office.Core.MsoTriState.msoTrue ? "true" : "false");
            }
            else if (_type == PptCustShowEnum.UsingTimingIfPresent)
            {
                // This branch and the next test the same AdvanceMode against different values, so
                // at most one of them is "true". Any other advance mode makes both "false".
                _retAnswer.KsAnswerTxt = (_ppt_Currentpage.SlideShowSettings.AdvanceMode == MSPowerPoint.PpSlideShowAdvanceMode.ppSlideShowUseSlideTimings ? "true" : "false");
            }
            else if (_type == PptCustShowEnum.SlideShowManualAdvance)
            {
                _retAnswer.KsAnswerTxt = (_ppt_Currentpage.SlideShowSettings.AdvanceMode == MSPowerPoint.PpSlideShowAdvanceMode.ppSlideShowManualAdvance ? "true" : "false");
            }
            else if (_type == PptCustShowEnum.SlideShowType)
            {
                // ShowType.ToString() yields the enum member name, such as "ppShowTypeSpeaker",
                // not a number.
                _retAnswer.KsAnswerTxt = (_ppt_Currentpage.SlideShowSettings.ShowType.ToString());
            }
            // The IsExists branch and the setting branches end here. An IsExists search with no
            // match or no shows returns without an early exit.
            return _retAnswer;
        }

    }

}
