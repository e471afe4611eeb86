/*
 * Builds a string answer about a relation between two tables in a candidate's database file.
 * GetKsAnswer checks that the target is a path to an existing file. It then maps PropKey onto
 * AccessRelationEnum and hands RelTable, RelForeignTable and the parsed value to
 * AccessParserUtils.GetTableRelations. A missing file, an unsupported PropKey and a failed lookup
 * are each reported through ErrInfo on the returned answer instead of being thrown.
 */
using System;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;
using System.IO;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    /// <summary>
    /// Reads the relationship between RelTable and RelForeignTable in a candidate's database;
    /// PropKey picks which relation detail is returned.
    /// </summary>
    public class AccessParseParamOfRelation : AccessParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfRelation");
        
        public string RelTable { get; set; }

        public string RelForeignTable { get; set; }

        public override TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj,string scoringResourcePath)
        {
            // A null or non-string target yields null rather than an answer object.
            if (obj == null || obj as string == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            string targetFilePath = obj.ToString();
            // A missing file still returns an answer object; ErrInfo carries the reason and no
            // relation is read.
            if (!File.Exists(targetFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessRelationEnum accessRelation = AccessRelationEnum.NotSupport;
            try
            {
                // An unparsable PropKey throws here and is treated as NotSupport.
                accessRelation = (AccessRelationEnum)Enum.Parse(typeof(AccessRelationEnum), PropKey, true);
            }
            catch (Exception)
            {
                accessRelation = AccessRelationEnum.NotSupport;
            }

            if (accessRelation == AccessRelationEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }
            AccessParserUtils accessParser = new AccessParserUtils(targetFilePath);
            string relationInfo = string.Empty;
            try
            {
                // RelTable and RelForeignTable are passed as set, with no null or empty check here
                // before the lookup.
                relationInfo = accessParser.GetTableRelations(RelTable, RelForeignTable, accessRelation);
                ksAnswer.KsAnswerTxt = relationInfo;
            }
            catch (IllegalMarkParamException parEx)
            {
                // Parameter errors from the parser keep their own message, while any other
                // exception is replaced below by a generic message saying no relation matched the
                // given conditions.
                ksAnswer.ErrInfo = parEx.Msg;
            }
            catch (Exception)
            {
                ksAnswer.ErrInfo = "按照指定条件未得到Relation信息。";
            }
            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
    }
}
