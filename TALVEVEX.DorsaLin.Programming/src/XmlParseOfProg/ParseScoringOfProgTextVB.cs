/*
 * Reads one VB scoring-rule XML element into a ProgTextFindParamOfVB, which holds the search
 * settings used when scoring a VB program text file.
 */
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;

namespace TALVEVEX.DorsaLin.Programming.XmlParseOfProg
{
    /// <summary>
    /// 考生目录中的“CProgTextFile”（VB程序文本文件）评分规则解析--VB程序反编译后文本文件评分规则
    /// </summary>
    public class ParseScoringOfProgTextVB : ParseScoringRuleOfProgram
    {
        #region RuleParse 成员 -- 解析评分规则

        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // Each property takes the attribute of the same name as text, with a few exceptions.
            // ParaRow, FlagSeq and SeqOfFind go through ScoringConst.SetFindParam, SeqOfFind reads
            // the Seq attribute, and CtrlName reads the ColumnName attribute. GetAttribute returns
            // an empty string for an attribute that is missing.
            return new FindParse.ProgTextFindParamOfVB()
            {
                BeginFlag = xe.GetAttribute(XmlScoringResource.BeginFlag),
                ParaFlag = xe.GetAttribute(XmlScoringResource.ParaFlag),
                ParaRow = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.ParaRow)),
                FlagSeq = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.FlagSeq)),
                EndFlag = xe.GetAttribute(XmlScoringResource.EndFlag),
                SeqOfFind = ScoringConst.SetFindParam(xe.GetAttribute(XmlScoringResource.Seq)),
                Tag = xe.GetAttribute(XmlScoringResource.Tag),
                PropKey = xe.GetAttribute(XmlScoringResource.PropKey),
                CtrlName = xe.GetAttribute(XmlScoringResource.ColumnName),
                AttrName = xe.GetAttribute(XmlScoringResource.AttrName),
                FindText = xe.GetAttribute(XmlScoringResource.Find),
                ParentCtl = xe.GetAttribute(XmlScoringResource.ParentCtl),
                SysStdFile = xe.GetAttribute(XmlScoringResource.SysStdFile),
                MatchType = xe.GetAttribute(XmlScoringResource.MatchType)
            };
        }

        #endregion

    }
}
