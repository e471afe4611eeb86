/*
 * Loads an Office question's scoring XML, read as plain text or decrypted, into a Quest object.
 * The root element supplies the question code. Each element child becomes a score point group
 * holding a file name, an Office type and a parse type. Each element inside a group becomes a
 * score point, whose scoring rule comes from a parser chosen by the group's Office type, the
 * point's type and the group's parse type. Non-element nodes are skipped at every level. A missing
 * file, an unsupported point type or a point without a rule group throws and stops the whole
 * parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.MsOffice.QuestItem;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.MsOffice.QuestXmlParse
{
    /// <summary>
    /// 解析ms_Office试题评分结构xml文件
    /// </summary>
    public class OfficeParseQuestScoreXml
    {
        /// <summary>
        /// 解析评分规则
        /// </summary>
        /// <param name="xmlFile">文件名，如"exam-ms_Word-info-r.xml"</param>
        /// <param name="isDecrypt">0-读明文(缺省);1-读密文</param>
        /// <returns>返回Quest</returns>
        public Welsavio12Quest.Quest ParseXml(string xmlFile, int isDecrypt)
        {
            // The file is checked before decryption so the error names the missing path.
            if (!File.Exists(xmlFile))
            {
                throw new Exception("未找到评分资源文件:‘" + xmlFile + "'");
            }

            QuestOfOffice _retQuest = new QuestOfOffice();
            // isDecrypt is passed straight through: 0 reads plain text, 1 reads ciphertext.
            XmlDocument _xmlDoc = SysUtils.DecryptOfWelsavioScoringXmlFile(xmlFile, isDecrypt);

            XmlNode _rootNode = _xmlDoc.SelectSingleNode(XmlScoringResource.RootNodeName);
            string _questCode = ((XmlElement)_rootNode).GetAttribute(XmlScoringResource.QuestCode);
            _retQuest.QuestCode = _questCode;

            XmlNodeList _groupNodeLst = _rootNode.ChildNodes;
            List<ScorePointGroup> _retGroupLst = new List<ScorePointGroup>();
            foreach (XmlNode _groupItem in _groupNodeLst)
            {
                ScorePointGroup _groupEntity = new ScorePointGroup();
                XmlElement _groupXe = _groupItem as XmlElement;
                if (_groupXe == null)
                {     //元素为XmlComment时，此处的_groupXe为null
                    continue;
                }

                string _fileName = _groupXe.GetAttribute(XmlScoringResource.FileName);
                // These group-level values are shared by every score point in the group when its
                // parser is chosen.
                int _questType = StringUtils.SetFindParam(_groupXe.GetAttribute(XmlScoringResource.OfficeType));
                int _parseType = StringUtils.SetFindParam(_groupXe.GetAttribute(XmlScoringResource.ParseType));
                _groupEntity.FileName = _fileName;
                _groupEntity.QuestType = _questType;
                _groupEntity.ParseType = _parseType;

                XmlNodeList _spNodeLst = _groupXe.ChildNodes;
                List<IScorePointDefine> _spDefineLst = new List<IScorePointDefine>();
                //成员：1 查找规则；2 书写规则。内容构成相同，共用。
                //挣分点定义
                foreach (XmlNode _spItem in _spNodeLst)
                {
                    ScorePointDefineOfMsOffice _spEntity = new ScorePointDefineOfMsOffice();
                    XmlElement _spXe = _spItem as XmlElement;
                    if (_spXe == null)
                    {     //元素为XmlComment时，此处的_spXe为null
                        continue;
                    }

                    //挣分点定义
                    int _isSingleMarkRule = StringUtils.SetFindParam(_spXe.GetAttribute(XmlScoringResource.IsSingleMarkRule));     //(0-若错误，该选项不挣分; 1-若错误，获取下一选项)
                    string _spName = _spXe.GetAttribute(XmlScoringResource.WepName);
                    string _spType = _spXe.GetAttribute(XmlScoringResource.WepType);   //节点属性“挣分点类型”

                    IScoringRule _stdAnswer = null;
                    // Only children whose name equals MarkRuleGroup (ignoring case) are parsed. If
                    // there are several, a parser is fetched for each, and only the last result is
                    // kept.
                    foreach (XmlNode _markRuleOrCondition in _spXe.ChildNodes)
                    {
                        XmlElement _xe = _markRuleOrCondition as XmlElement;
                        if (_xe == null) { continue; }

                        if (!_markRuleOrCondition.Name.Equals(XmlScoringResource.MarkRuleGroup, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        // A null parser means the combination of Office type, point type and parse
                        // type has no parser, so parsing stops with the point type in the message.
                        ParseScoringRuleBase _spSepInfo = MsOfficeXmlSimpleFactory.GetParserByType(_questType, _spType, _parseType);
                        if (_spSepInfo == null)
                        {
                            throw new IllegalMarkParamException("OfficeParseQuestScoreXml", "暂不支持题型'" + _spType + "'的解析");
                        }
                        _stdAnswer = _spSepInfo.PaseSrXml(_xe);
                    }

                    // A score point with no MarkRuleGroup child fails the whole file instead of
                    // being skipped.
                    if (_stdAnswer == null)
                    {
                        throw new IllegalMarkParamException("OfficeParseQuestScoreXml", "解析评分规则对象为空");
                    }
                    _spEntity.ScoringRule = _stdAnswer;
                    _spDefineLst.Add(_spEntity);
                }

                // A group with no element children is still added, with an empty list.
                _groupEntity.ScorePointDefineLst = _spDefineLst;
                _retGroupLst.Add(_groupEntity);
            }

            _retQuest.SpGroupLst = _retGroupLst;

            return _retQuest;
        }
    }
}
