/*
 * Reads the methods memo of one object record in a Visual FoxPro form table and returns it as a
 * string answer for scoring, either raw or after a line check. The form-program XML parser fills
 * the properties from attributes, and GetKsAnswer is then called with the directory that holds the
 * form file. GetKsAnswer checks the target and maps PropKey onto VfpFormProgramEnum. It then opens
 * the form as a table through a FoxServer automation object, locates the record by class and
 * object name, and releases the table in a finally block. Failures are reported in ErrInfo and are
 * not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.VpfPropKey;

namespace TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam
{
    /// <summary>
    ///  表单过程的查找参数
    /// </summary>
    public class VfpParseParamOfFormProgram : VfpParseParamOfBase
    {
        /// <summary>
        /// Logger for the fatal missing-target message and for exceptions caught while reading the
        /// form.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("VfpParseParamOfFormProgram");

        //需要的特别处理的参数
        private string formFile;

        /// <summary>
        /// File name of the form, joined onto the target directory in GetKsAnswer. A rooted value
        /// replaces that directory, because Path.Combine drops the first part when the second is
        /// rooted.
        /// </summary>
        public string FormFile
        {
            get { return formFile; }
            set { formFile = value; }
        }

        private string formClsName;

        /// <summary>
        /// Lower-cased and compared with the trimmed, lower-cased Class column, so case and
        /// surrounding blanks in the table do not matter.
        /// </summary>
        public string FormClsName
        {
            get { return formClsName; }
            set { formClsName = value; }
        }

        private string formName;

        /// <summary>
        /// Matched the same way against the ObjName column, and LOCATE needs both names to agree on
        /// one record.
        /// </summary>
        public string FormName
        {
            get { return formName; }
            set { formName = value; }
        }

        private string prgName;

        public string PrgName
        {
            get { return prgName; }
            set { prgName = value; }
        }

        private string formObjName;

        public string FormObjName
        {
            get { return formObjName; }
            set { formObjName = value; }
        }

        private string formObjProcedureName;

        public string FormObjProcedureName
        {
            get { return formObjProcedureName; }
            set { formObjProcedureName = value; }
        }

        private string lineNum;

        /// <summary>
        /// LineNum and LineStr are kept as text and handed unchanged to vfpCheckModifyProgram by
        /// both check modes.
        /// </summary>
        public string LineNum
        {
            get { return lineNum; }
            set { lineNum = value; }
        }

        private string lineStr;

        public string LineStr
        {
            get { return lineStr; }
            set { lineStr = value; }
        }

        private List<string> answerLst;

        /// <summary>
        /// Holds one entry per child element of the find-params XML element, in document order.
        /// Only the ChkModifyFormProgram mode passes it on.
        /// </summary>
        public List<string> AnswerLst
        {
            get { return answerLst; }
            set { answerLst = value; }
        }

        /// <summary>
        ///  获取表单程序库内容
        /// </summary>
        /// <param name="obj"> </param>
        /// <param name="scoringResourcePath"> </param>
        /// <returns> </returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // One answer object serves every exit: KsAnswerTxt carries the result on success and
            // ErrInfo carries the reason otherwise.
            KsAnswerOfString ksAnswerOfString = new KsAnswerOfString();
            // The target must be the directory path as a string. Null or any other type ends here
            // with a fatal log entry.
            if (obj == null || !(obj is string))
            {
                string info = "目标文件路径为空，程序返回。";
                log.Fatal(info);
                ksAnswerOfString.ErrInfo = info;
                return ksAnswerOfString;
            }

            VfpFormProgramEnum propType = VfpFormProgramEnum.NotSupport;

            // Enum.Parse ignores case, so vbsourcecode selects VBSourceCode. A null or unknown
            // PropKey throws and becomes NotSupport. A numeric string parses even if it names no
            // member, and any value outside the three handled modes reaches the last return with
            // neither text nor error.
            try
            {
                propType =
                    (VfpFormProgramEnum) Enum.Parse(typeof (VfpFormProgramEnum), this.PropKey, true);
            }
            catch (Exception)
            {
                propType = VfpFormProgramEnum.NotSupport;
            }
            if (propType == VfpFormProgramEnum.NotSupport)
            {
                ksAnswerOfString.ErrInfo = "不支持的属性类型！";
                return ksAnswerOfString;
            }

            // Example: a target of answers and a FormFile of form1.scx give answers\form1.scx on
            // Windows.
            var vfpFilePath = Path.Combine(obj.ToString(), this.FormFile);
            if (!File.Exists(vfpFilePath))
            {
                ksAnswerOfString.ErrInfo = "未找到Form文件:" + this.FormFile;
                return ksAnswerOfString;
            }

            //当参数定义为读取表单中的VB过程源代码时
            if (propType == VfpFormProgramEnum.VBSourceCode)
            {
                // Each mode creates its own FoxServer application object and runs the same
                // open-and-locate sequence before reading.
                var vfpApp = new FoxServer.FoxApplication();
                try
                {
                    // The error handler is set before any table work. SELECT 0 picks an unused
                    // work area, so USE does not replace a table already open in the current one.
                    vfpApp.DoCmd("ON ERROR CANCEL");
                    vfpApp.DoCmd("SELECT 0");
                    // The path and names are passed in as VFP variables that the commands refer to
                    // by name. USE (cFormFile) takes the path as a name expression, so spaces in
                    // it do no harm.
                    vfpApp.SetVar("cFormFile", vfpFilePath);
                    vfpApp.SetVar("cFormCls", this.FormClsName.ToLower());
                    vfpApp.SetVar("cFormName", this.FormName.ToLower());
                    vfpApp.DoCmd("USE (cFormFile)");
                    // The form file is read as a table. LOCATE stops on the first record whose
                    // trimmed, lower-cased Class and ObjName equal the requested values, and EOF()
                    // is true when no record does.
                    vfpApp.DoCmd("LOCATE FOR LOWER(ALLTRIM(Class))==cFormCls AND LOWER(ALLTRIM(ObjName))==cFormName");
                    if (vfpApp.Eval("EOF()"))
                        ksAnswerOfString.ErrInfo = "控件没有发现或控件名称没有发现";

                    // methods is the memo column holding the object's method source. Returning
                    // inside try still runs the finally block, so the table is cleared before the
                    // caller gets the answer.
                    var retInfo = (string) vfpApp.Eval("methods");
                    ksAnswerOfString.KsAnswerTxt = retInfo;
                    return ksAnswerOfString;
                }
                catch (Exception ce)
                {
                    // After logging, control leaves this branch for the final return, with
                    // KsAnswerTxt left unset.
                    ksAnswerOfString.ErrInfo = "读取方法内容时出错，错误信息:" + ce.Message;
                    log.Error(ksAnswerOfString.ErrInfo);
                }
                finally
                {
                    //清除当前VPF中的表
                    VfpParseParamUtils.ClearVfpDb(vfpApp);
                }
            }

            else if (propType == VfpFormProgramEnum.ChkModifyFormProgram)
            {
                var vfpApp = new FoxServer.FoxApplication();
                try
                {
                    vfpApp.DoCmd("ON ERROR CANCEL");
                    vfpApp.DoCmd("SELECT 0");
                    vfpApp.SetVar("cFormFile", vfpFilePath);
                    vfpApp.SetVar("cFormCls", this.FormClsName.ToLower());
                    vfpApp.SetVar("cFormName", this.FormName.ToLower());
                    vfpApp.DoCmd("USE (cFormFile)");
                    vfpApp.DoCmd("LOCATE FOR LOWER(ALLTRIM(Class))==cFormCls AND LOWER(ALLTRIM(ObjName))==cFormName");
                    if (vfpApp.Eval("EOF()"))
                        ksAnswerOfString.ErrInfo = "控件没有发现或控件名称没有发现";

                    var retProInfo = (string) vfpApp.Eval("methods");
                    //增加结构答案  描述
                    String strRetAns = "";
                    String answerDesc = "";

                    // Checks the method source against the expected line and the answer list. The
                    // returned text becomes the answer, and the description comes back through the
                    // ref argument.
                    strRetAns = VfpParseParamUtils.vfpCheckModifyProgram(retProInfo, this.LineNum, this.LineStr,
                        this.AnswerLst, ref answerDesc);

                    ksAnswerOfString.KsAnswerTxt = strRetAns;
                    ksAnswerOfString.KsAnswerDescription = answerDesc;
                    return ksAnswerOfString;
                }
                catch (Exception ce)
                {
                    ksAnswerOfString.ErrInfo = "读取方法内容时出错，错误信息:" + ce.Message;
                    log.Error(ksAnswerOfString.ErrInfo);
                }
                finally
                {
                    //清除当前VPF中的表
                    VfpParseParamUtils.ClearVfpDb(vfpApp);
                }
            }


            else if (propType == VfpFormProgramEnum.ChkModifyFormProgram_Original)
            {
                var vfpApp = new FoxServer.FoxApplication();
                try
                {
                    vfpApp.DoCmd("ON ERROR CANCEL");
                    vfpApp.DoCmd("SELECT 0");
                    vfpApp.SetVar("cFormFile", vfpFilePath);
                    vfpApp.SetVar("cFormCls", this.FormClsName.ToLower());
                    vfpApp.SetVar("cFormName", this.FormName.ToLower());
                    vfpApp.DoCmd("USE (cFormFile)");
                    vfpApp.DoCmd("LOCATE FOR LOWER(ALLTRIM(Class))==cFormCls AND LOWER(ALLTRIM(ObjName))==cFormName");
                    if (vfpApp.Eval("EOF()"))
                        ksAnswerOfString.ErrInfo = "控件没有发现或控件名称没有发现";
                    var retProInfo = (string) vfpApp.Eval("methods");

                    // This shorter overload takes only the source, line number and line text, and
                    // yields no description.
                    ksAnswerOfString.KsAnswerTxt = VfpParseParamUtils.vfpCheckModifyProgram(retProInfo, this.LineNum,
                        this.LineStr);
                }
                catch (IllegalMarkParamException le)
                {
                    // This specific catch has to come before the general one. Its message is
                    // stored as it is and is not logged.
                    ksAnswerOfString.ErrInfo = le.Msg;
                }
                catch (Exception ce)
                {
                    ksAnswerOfString.ErrInfo = "读取方法内容时出错，错误信息:" + ce.Message;
                    log.Error(ksAnswerOfString.ErrInfo);
                }
                finally
                {
                    //清除当前VPF中的表
                    VfpParseParamUtils.ClearVfpDb(vfpApp);
                }
                // Reached after success or after a caught error in this mode, once the finally
                // block has run.
                return ksAnswerOfString;
            }
            return ksAnswerOfString;
        }

        public override string GetFindParseParamToString()
        {
            throw new NotImplementedException();
        }
    }
}
