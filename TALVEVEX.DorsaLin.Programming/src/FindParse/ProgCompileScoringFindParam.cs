/*
 * Compiles a candidate's source file by starting a configured compiler as a hidden child process
 * and turns its exit code into the candidate's answer. GetKsAnswer takes the source path and
 * passes it to CompileSrcFile. CompileSrcFile builds the command line from CompilerPath,
 * CompilerExe and CompileOptions, waits for the compiler, logs its error output and returns the
 * exit code. The properties are plain stored settings with no checks, so they must be set before
 * GetKsAnswer is called.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.Log;
using System.IO;
using System.Diagnostics;
namespace TALVEVEX.DorsaLin.Programming.FindParse
{
   public class ProgCompileScoringFindParam : IFindParseParam
    {
        /// <summary>
        /// One logger shared by the rejected-input message and the compile results written by
        /// CompileSrcFile.
        /// </summary>
        private ILogger log = LoggerClient.GetLogger("ProgCompileScoringFindParam");
        #region 属性
        private string compilerPath;
        /// <summary>
        /// 编译器的路径
        /// </summary>
        public string CompilerPath
        {
            get
            {
                return compilerPath;
            }
            set
            {
                compilerPath = value;
            }
        }
        private string compilerExe;
        /// <summary>
        /// 编译可执行文件
        /// </summary>
        public string CompilerExe
        {
            get
            {
                return compilerExe;
            }
            set
            {
                compilerExe = value;
            }
        }
        private string compileOption;
        /// <summary>
        /// 编译选项
        /// </summary>
        public string CompileOptions
        {
            get
            {
                return compileOption;
            }
            set
            {
                compileOption = value;
            }
        }
        private string compileOutput;
        /// <summary>
        /// 编译后可执行文件保存的路径.
        /// </summary>
        public string CompileOutput
        {
            get
            {
                return compileOutput;
            }
            set
            {
                compileOutput = value;
            }
        }
        #endregion

        /// <summary>
        /// The answer text is the exit code in decimal, so an exit code of 2 gives KsAnswerTxt "2"
        /// for the scoring rules to compare against.
        /// </summary>
        public virtual IKsAnswer GetKsAnswer(
            object obj,
            string scoringResourcePath)
        {
            // Anything that is not a string, null included, is logged as fatal and yields a null
            // answer instead of an exception.
            if (obj == null || obj as string == null)
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }
            string fullCandidatePath = obj.ToString();
            int returnCode = CompileSrcFile(fullCandidatePath);

            KsAnswerOfString ksAnswer = new KsAnswerOfString()
            {
                KsAnswerTxt = returnCode.ToString(),
                KsAnswerDescription = "编译返回码为:'" + returnCode + "'"
            };

            return ksAnswer;
        }

        /// <summary>
        /// Only the compiler location goes into this description; the options are left out.
        /// </summary>
        public virtual string GetFindParseParamToString()
        {
            return "编译器路径为:'" + this.CompilerPath + "'编译可执行文件:'" + this.CompilerExe + "'";
        }

        /// <summary>
        /// 执行编译
        /// </summary>
        /// <param name="fullFilePath"></param>
        /// <returns></returns>
        protected virtual int CompileSrcFile(string fullFilePath)
        {
            System.Diagnostics.Process proc = new Process();
            // Standard error is redirected so the compiler's messages can be captured, and
            // redirection needs UseShellExecute set to false.
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            string compilerFullPath = "";
            // With no CompilerPath, CompilerExe alone is used as the file name and is left for the
            // system to locate.
            if (string.IsNullOrEmpty(this.CompilerPath))
            {
                compilerFullPath = this.CompilerExe;
            }
            else
            {
                compilerFullPath = System.IO.Path.Combine(this.CompilerPath, this.CompilerExe);
            }
            proc.StartInfo.FileName = compilerFullPath;
            // Options come first, followed by a space and then the quoted path. For example, options
            // "/c" and path "a.c" give "/c "a.c"", and with no options the argument is just ""a.c"".
            if (!string.IsNullOrEmpty(this.CompileOptions))
            {
                proc.StartInfo.Arguments = this.CompileOptions + " ";
            }
            proc.StartInfo.Arguments += "\"" + fullFilePath + "\"";
            System.Diagnostics.Process currentProc = System.Diagnostics.Process.Start(proc.StartInfo);
            // Standard error is read to its end before WaitForExit, so the compiler cannot block
            // on a full error pipe while this code waits for it to exit.
            string compileMessageTxt = currentProc.StandardError.ReadToEnd();
            currentProc.WaitForExit();
            int returnCode = currentProc.ExitCode;
            string description = "";
            // Zero only changes the logged wording; the raw exit code is returned either way.
            if (returnCode == 0)
            {
                description = "编译成功!";
            }
            else
            {
                description = "编译错误码:'" + returnCode.ToString() + "'";
            }
            log.Debug(description);
            log.Debug(compileMessageTxt);
            currentProc.Dispose();
            proc.Dispose();

            return returnCode;
        }
    }
}
