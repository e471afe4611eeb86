/*
 * Reads one property of an Access form, or of a control on it, from the database file whose path
 * arrives as the input object, and returns it as a string answer. GetKsAnswer first checks the
 * path, then maps PropKey onto AccessFormEnum and opens one AccessParserUtils for the file.
 * Control properties go through GetFormCtrlPropInfo using FormName and ColumnName, form-level
 * properties through GetFormPropInfo, and tab order through GetFormTabIndex. For control
 * properties, PropKeyParam can turn the lookup into a comparison or spacing calculation against
 * other controls named in PropKeyDesc. Failures inside the lookups are stored in ErrInfo instead
 * of propagating.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using TALVEVEX.DorsaLin.Log;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessParseParamOfForm : AccessParseParamOfBase
    {
        #region 报表属性
        /// <summary>
        /// Form searched by every parser call in GetKsAnswer.
        /// </summary>
        private string m_FormName;
        public string FormName
        {
            get { return m_FormName; }
            set { m_FormName = value; }
        }

        /// <summary>
        /// Control whose property is read; in the spacing and Middle checks it is the control
        /// measured against the ones named in PropKeyDesc.
        /// </summary>
        private string m_ColumnName;
        public string ColumnName
        {
            get { return m_ColumnName; }
            set { m_ColumnName = value; }
        }
        #endregion

        #region 基本函数

        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfForm");

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath"></param>
        /// <returns></returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A non-string input such as a FileInfo gets the same null result as a missing input,
            // not an answer with ErrInfo, so callers must handle null separately.
            if (obj == null || (obj as string) == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string accessFilePath = obj.ToString();
            // A missing file yields an answer carrying only ErrInfo, which lets the caller tell it
            // apart from the null returned for bad input.
            if (!File.Exists(accessFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessFormEnum formPropType = AccessFormEnum.NotSupport;

            try
            {
                // Matching ignores case, so "formcaption" selects FormCaption; an unknown name
                // throws and is folded into NotSupport below.
                formPropType = (AccessFormEnum)Enum.Parse(typeof(AccessFormEnum), PropKey, true);
            }
            catch (Exception ex)
            {
                formPropType = AccessFormEnum.NotSupport;
            }
            if (formPropType == AccessFormEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            // One parser instance serves every lookup made in this call, including the several
            // reads done by the spacing and Middle checks.
            AccessParserUtils accessParser = new AccessParserUtils(accessFilePath);
            switch (formPropType)
            {
                #region 窗体控件的属性核查

                case AccessFormEnum.CmdButtonOnClick:
                case AccessFormEnum.IsExistsCtl:
                case AccessFormEnum.GetSectionOfCtl:
                case AccessFormEnum.GetCtlText:
                case AccessFormEnum.GetFontName:
                case AccessFormEnum.GetFontSize:
                case AccessFormEnum.FormCtlFontBold:
                case AccessFormEnum.FormCtlForeColor:
                case AccessFormEnum.FormCtlBackColor:
                case AccessFormEnum.FormCtlFontWeight:
                case AccessFormEnum.FormCtlFontUnderline:
                case AccessFormEnum.FormCtlTop:
                case AccessFormEnum.FormCtlLeft:
                case AccessFormEnum.FormCtlWidth:
                case AccessFormEnum.FormCtlHeight:
                case AccessFormEnum.FormCtlBorderColor:
                case AccessFormEnum.FormBodyPropControlSource:
                case AccessFormEnum.FormCtlRowSource:
                case AccessFormEnum.FormCtlRowSourceType:
                case AccessFormEnum.DefaultValue://"默认值":
                case AccessFormEnum.FormCtlEnabled:
                case AccessFormEnum.FormCtlSpecialEffect:
                case AccessFormEnum.FormCtlInputMask:
                    {
                        #region 得到控件属性

                        try
                        {
                            // Compares the same property of ColumnName and of the control named in
                            // PropKeyDesc with ==, answering "True" or "False" with capital
                            // letters.
                            if (PropKeyParam.Equals("EqualValue", StringComparison.OrdinalIgnoreCase))
                            {
                                if (accessParser.GetFormCtrlPropInfo(FormName, ColumnName, formPropType)
                                    == accessParser.GetFormCtrlPropInfo(FormName, PropKeyDesc, formPropType))
                                {
                                    ksAnswer.KsAnswerTxt = "True";
                                }
                                else
                                {
                                    ksAnswer.KsAnswerTxt = "False";
                                }
                                ksAnswer.KsAnswerDescription = "";
                            }
                            else if (PropKeyParam.Equals("TwoButtonUpperSpacing", StringComparison.OrdinalIgnoreCase))
                            {
                                // Gap below the PropKeyDesc control: ColumnName's value minus
                                // (other control's value + other control's height); with Top
                                // values 2000 and 1000 and height 500 the answer is "500", and
                                // overlap gives a negative number.
                                ksAnswer.KsAnswerTxt =
                                    (Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, ColumnName, formPropType)) -
                                    (Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, PropKeyDesc, formPropType)) +
                                     Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, PropKeyDesc,
                                                                                  AccessFormEnum.FormCtlHeight)))).ToString
                                        ();
                                ksAnswer.KsAnswerDescription = "";
                            }
                            else if (PropKeyParam.Equals("TwoButtonLevelSpacing", StringComparison.OrdinalIgnoreCase))
                            {
                                // Horizontal counterpart of the case above, adding the other
                                // control's width; Left values 3000 and 1000 with width 1500 give
                                // "500".
                                ksAnswer.KsAnswerTxt =
                                    (Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, ColumnName, formPropType)) -
                                    (Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, PropKeyDesc, formPropType)) +
                                     Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, PropKeyDesc,
                                                                                  AccessFormEnum.FormCtlWidth)))).ToString
                                        ();
                                ksAnswer.KsAnswerDescription = "";
                            }
                            else if (PropKeyParam.Equals("Middle", StringComparison.OrdinalIgnoreCase))
                            {
                                // PropKeyDesc must hold two control names joined by "##", such as
                                // "a##b"; with fewer than two names strll[1] throws and the catch
                                // records it in ErrInfo.
                                string[] strll = PropKeyDesc.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                                
                                string strTemp = "";
                                double config1Top = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, strll[0], formPropType));
                                double config2Top = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, strll[1], formPropType));
                                double middleConfigTop = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, ColumnName, formPropType));
                                // Orders the two neighbours so strll[0] has the smaller
                                // coordinate, swapping values arithmetically: 300 and 100 become
                                // 400/300, then 100/300, and the names are swapped with them.
                                if (config1Top>config2Top)
                                {
                                    config1Top += config2Top;
                                    config2Top = config1Top - config2Top;
                                    config1Top = config1Top - config2Top;
                                    strTemp = strll[0];
                                    strll[0] = strll[1];
                                    strll[1] = strTemp;
                                }
                                double config1hw = 0;
                                double config2hw = 0;
                                // Left checks use widths and every other property uses heights.
                                // config2hw is the middle control's size, since the second gap
                                // starts at the middle control's far edge.
                                if(formPropType == AccessFormEnum.FormCtlLeft)
                                {
                                    config1hw = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, strll[0], AccessFormEnum.FormCtlWidth));
                                    config2hw = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, ColumnName, AccessFormEnum.FormCtlWidth));
                                }
                                else
                                {

                                    config1hw = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, strll[0], AccessFormEnum.FormCtlHeight));
                                    config2hw = Convert.ToDouble(accessParser.GetFormCtrlPropInfo(FormName, ColumnName, AccessFormEnum.FormCtlHeight));
                                }

                                
                                // Worked example: first neighbour at 0 with size 100, middle at
                                // 300 with size 100, second at 600 gives firstGap 200 and
                                // secondGap 200.
                                double firstGap = middleConfigTop - (config1Top + config1hw);
                                double secondGap = config2Top - (middleConfigTop + config2hw);
                                // Both gaps are truncated to one decimal before comparing, so
                                // 200.07 and 200.01 both become 200.0 and match, while 199.99
                                // becomes 199.9 and does not; this branch answers lowercase "true"
                                // or "false".
                                if ((int)(firstGap * 10) / 10d == (int)(secondGap * 10) / 10d)
                                {
                                    ksAnswer.KsAnswerTxt = "true";
                                }
                                else
                                {
                                    ksAnswer.KsAnswerTxt = "false";
                                }

                            }
                            else
                            {
                                // Without a recognised PropKeyParam the raw property value of
                                // ColumnName is the answer; a null PropKeyParam throws at the
                                // first Equals call and ends up in ErrInfo.
                                ksAnswer.KsAnswerTxt = accessParser.GetFormCtrlPropInfo(FormName, ColumnName, formPropType);
                            }
                        }
                        catch (Exception ex)
                        {
                            ksAnswer.ErrInfo = ex.Message;
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region 窗体属性

                case AccessFormEnum.ScrollbarStatus:
                case AccessFormEnum.MaxMinButtonStatus:
                case AccessFormEnum.FormCaption:
                case AccessFormEnum.FormBorderStyle:
                case AccessFormEnum.FormRecordSelectors:
                case AccessFormEnum.FormNavigationButtons:
                case AccessFormEnum.FormDividingLines:
                case AccessFormEnum.FormControlBox:
                case AccessFormEnum.FormRecordSource:
                case AccessFormEnum.FormFilter:
                case AccessFormEnum.FormAllowAdd:
                case AccessFormEnum.FormAllowEdit:
                case AccessFormEnum.FormAllowDelete:
                case AccessFormEnum.FormAllowFilter:
                case AccessFormEnum.FormCloseButton:
                case AccessFormEnum.FormPicture:
                case AccessFormEnum.FormPictureTiling:
                    {
                        #region 窗体属性

                        try
                        {
                            // Form-level properties need only the form name; ColumnName is
                            // ignored.
                            ksAnswer.KsAnswerTxt = accessParser.GetFormPropInfo(FormName, formPropType);
                        }
                        catch (Exception ex)
                        {
                            ksAnswer.ErrInfo = ex.Message;
                        }
                        break;
                        #endregion
                    }
                #endregion
                #region 函数属性

                case AccessFormEnum.FormTabIndex:
                    {
                        string tempAnswer = "";
                        try
                        {
                            // Tab order is looked up for ColumnName within FormName.
                            tempAnswer = accessParser.GetFormTabIndex(FormName, ColumnName);
                            ksAnswer.KsAnswerTxt = tempAnswer;
                        }
                        catch (Exception ex)
                        {
                            ksAnswer.ErrInfo = ex.Message;
                        }
                        break;
                    }
                // Supported enum values not listed above return the answer without setting text or
                // ErrInfo here.
                default:
                    //没有特殊规则
                    break;
                #endregion
            }
            return ksAnswer;
        }
        #endregion

        /// <summary>
        /// One-line description of the key, form, control and parameter; PropKeyDesc is not
        /// included.
        /// </summary>
        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';窗体:'" + FormName + "';控件:'" + ColumnName + "';参数:'" + PropKeyParam + "'";
        }
    }
}
