/*
 * Grades macro questions on an Access database file. It runs the same target, file and PropKey
 * checks as the other lookups. ReName compares whether the old and new macro names exist as macro
 * objects, and IsExistMacro reports whether MacroName exists; both answer with the text True or
 * False.
 */
using System;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;
using System.Data.OleDb;
using TALVEVEX.DorsaLin.Access.FindParse.DBPropKey;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessParseParamOfMacro : AccessParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("AccessParseParamOfMacro");

        /// <summary>
        /// 宏名称
        /// </summary>
        public string MacroName { get; set; }

        /// <summary>
        /// 重命名时的旧宏的名称
        /// </summary>
        public string OldMacroName { get; set; }

        public override DorsaLinRule.KsAnswer.IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            if (obj == null || (obj as string) == null)
            {
                log.Fatal("目标文件为空，程序返回。");
                return null;
            }

            KsAnswerOfString ksAnswer = new KsAnswerOfString();

            // obj has already been shown to be a string, so ToString gives the path itself.
            string dbFilePath = obj.ToString();
            if (!File.Exists(dbFilePath))
            {
                ksAnswer.ErrInfo = "文件不存在!";
                return ksAnswer;
            }

            AccessMacroEnum newQuestType = AccessMacroEnum.NotSupport;
            try
            {
                // Case-insensitive parse; a null or unknown key falls back to NotSupport.
                newQuestType = (AccessMacroEnum)Enum.Parse(typeof(AccessMacroEnum), this.PropKey, true);
            }
            catch (Exception ex)
            {
                newQuestType = AccessMacroEnum.NotSupport;

            }

            if (newQuestType == AccessMacroEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            AccessParserUtils accessParserUtils = new AccessParserUtils(dbFilePath);

            if (newQuestType == AccessMacroEnum.ReName)
            {
                bool existNewName = accessParserUtils.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.MacroName);
                bool existOldName = accessParserUtils.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, this.OldMacroName);

                // Passes only when the old name is gone and the new one exists. With old M1 and
                // new M2: only M2 present gives True; neither present, or only M1, gives the "no
                // macro M2" description; both present gives False with the "both exist"
                // description.
                if (!existOldName && existNewName)
                {
                    ksAnswer.KsAnswerTxt = "True";
                    ksAnswer.KsAnswerDescription = "将宏‘" + this.OldMacroName + "’重命名为‘" + this.MacroName + "’";

                }
                else
                {
                    // A missing new name is reported first, whether or not the old name still
                    // exists.
                    if (!existNewName)
                    {
                        ksAnswer.KsAnswerTxt = "False";
                        ksAnswer.KsAnswerDescription = "不存在宏‘" + this.MacroName + "’";
                    }
                    else
                    {
                        ksAnswer.KsAnswerTxt = "False";
                        ksAnswer.KsAnswerDescription = "未将宏‘" + this.OldMacroName + "’重命名为‘" + this.MacroName + "’，宏‘" + this.OldMacroName + "’、‘" + this.MacroName + "’同时存在";
                    }
                }

            }
            else if (newQuestType == AccessMacroEnum.IsExistMacro)
            {
                // bool.ToString yields "True" or "False", matching the ReName answers; no
                // description is set on this path.
                ksAnswer.KsAnswerTxt = accessParserUtils.IsExistOfSysObj(AccessSysObjTypeEnu.Macro, MacroName).ToString();
            }

            // Only these two cases fill the answer; any other parsed case returns it empty.
            return ksAnswer;
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';宏:'" + MacroName + "';原宏名:'" + OldMacroName + "'";
        }
    }
}
