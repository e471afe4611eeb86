/*
 * Reads one property of a file in the candidate's folder and returns it as a text answer for
 * scoring. GetKsAnswer parses PropKey into VfpDataEnum and joins the folder passed in obj with
 * FileName. It then either checks existence, checks the program text through
 * vfpCheckModifyProgram, or opens the file in a FoxServer session and evaluates an expression.
 * Problems go into ErrInfo instead of being thrown, and once the FoxServer instance exists it is
 * handed to ClearVfpDb in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    /// <summary>
    /// 数据类检查：考生目录中FileName指定的文件
    /// 1，文件是否存在(FileIsExists)
    /// 2，程序文本中是否写有LineStr所列的全部SQL关键字(ChkSQLkeyWord)
    /// 3，数据库中是否有Define1指定的表(ChkDataBase)
    /// 4，打开数据表后Define1表达式的值，缺省为记录数(ChkDataFile)
    /// 5，程序第LineNum行是否按要求修改(ChkModifyProgram)
    /// 6，项目中是否包含Define1指定的文件(ChkProject)
    /// </summary>
    public class VfpParseParamOfVfpData : VfpParseParamOfBase
    {
        private ILogger log = LoggerClient.GetLogger("VfpParseParamOfVfpData");

        public string FileName { get; set; }

        public string LineNum { get; set; }

        public string LineStr { get; set; }

        public List<string> AnswerLst { get; set; }

        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // A null or non-string obj returns null rather than an answer object, so callers must
            // handle null.
            if (obj == null || !(obj is string))
            {
                log.Fatal("目标文件路径为空，程序返回。");
                return null;
            }
            KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();

            VfpDataEnum propType = VfpDataEnum.NotSupport;
            try
            {
                // Parsing ignores case; an unknown or null PropKey throws and is mapped to
                // NotSupport.
                propType = (VfpDataEnum)Enum.Parse(typeof(VfpDataEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                propType = VfpDataEnum.NotSupport;
            }
            if (propType == VfpDataEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            string filePath = Path.Combine(obj.ToString(), this.FileName);
            // FileIsExists answers "True" or "False" and is the only type that does not need the
            // file; every later branch stops with ErrInfo when the file is missing.
            if (propType == VfpDataEnum.FileIsExists)
            {
                ksAnswerOfString.KsAnswerTxt = File.Exists(filePath).ToString();
                return ksAnswerOfString;
            }
            if (!File.Exists(filePath))
            {
                ksAnswerOfString.ErrInfo = "文件:" + this.FileName + " 不存在";
                return ksAnswerOfString;
            }

            if (propType == VfpDataEnum.ChkSQLkeyWord || propType == VfpDataEnum.ChkModifyProgram)
            {
                try
                {
                    string answerDesc = "";
                    string programText = ReadFileUtils.ReadFileContent(filePath);
                    // 关键字检查要求LineStr所列(以@@####@@分隔)的内容全部出现
                    string lineNum = propType == VfpDataEnum.ChkSQLkeyWord ? "%%" : this.LineNum;
                    ksAnswerOfString.KsAnswerTxt = VfpParseParamUtils.vfpCheckModifyProgram(programText, lineNum, this.LineStr,
                        this.AnswerLst, ref answerDesc);
                    ksAnswerOfString.KsAnswerDescription = answerDesc;
                }
                catch (Exception ex)
                {
                    ksAnswerOfString.ErrInfo = "读取程序内容时出错，错误信息:" + ex.Message;
                    log.Error(ksAnswerOfString.ErrInfo);
                }
                return ksAnswerOfString;
            }

            var vfpApp = new FoxServer.FoxApplication();
            try
            {
                vfpApp.DoCmd("ON ERROR CANCEL");
                // The path and name are set as FoxPro variables and referenced in commands as
                // (cDataFile) and cName, so they are not spliced into the command text.
                vfpApp.SetVar("cDataFile", filePath);
                // Define1 is lowercased, and null becomes empty, to match the LOWER(Name) test in
                // the project branch.
                vfpApp.SetVar("cName", (this.Define1 ?? "").ToLower());
                if (propType == VfpDataEnum.ChkDataBase)
                {
                    vfpApp.DoCmd("OPEN DATABASE (cDataFile)");
                    ksAnswerOfString.KsAnswerTxt = Convert.ToString(vfpApp.Eval("INDBC(cName, 'TABLE')"));
                }
                else if (propType == VfpDataEnum.ChkDataFile)
                {
                    vfpApp.DoCmd("USE (cDataFile)");
                    // When Define1 is given, it is evaluated as a FoxPro expression on the opened
                    // table; otherwise the answer is the record count, for example "25" for a
                    // table with 25 records.
                    ksAnswerOfString.KsAnswerTxt = Convert.ToString(vfpApp.Eval(string.IsNullOrEmpty(this.Define1) ? "RECCOUNT()" : this.Define1));
                }
                else if (propType == VfpDataEnum.ChkProject)
                {
                    // 项目文件也是一张表，每条记录的Name字段是项目中一个文件的路径
                    vfpApp.DoCmd("USE (cDataFile)");
                    // $ is FoxPro's substring test, so a record matches when the lowercased name
                    // occurs anywhere in its Name; if EOF() is true after LOCATE, nothing matched
                    // and the answer is "False".
                    vfpApp.DoCmd("LOCATE FOR cName $ LOWER(Name)");
                    ksAnswerOfString.KsAnswerTxt = (!(bool)vfpApp.Eval("EOF()")).ToString();
                }
            }
            catch (Exception ex)
            {
                ksAnswerOfString.ErrInfo = "读取" + propType + "时出错，错误信息:" + ex.Message;
                log.Error(ksAnswerOfString.ErrInfo);
            }
            finally
            {
                VfpParseParamUtils.ClearVfpDb(vfpApp);
            }
            return ksAnswerOfString;
        }

        public override string GetFindParseParamToString()
        {
            return "属性键:'" + PropKey + "';文件:'" + FileName + "';行:'" + LineNum + "';语句:'" + LineStr + "'";
        }
    }
}
