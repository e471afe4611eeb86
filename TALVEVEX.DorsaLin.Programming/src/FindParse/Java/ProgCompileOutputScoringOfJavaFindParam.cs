/*
 * Scores a Java compile-and-run rule. The candidate's source path is compiled with the settings
 * inherited from ProgCompileScoringFindParam, and the resulting class is then launched with the
 * java command. A non-zero compiler return code ends scoring early with an answer of "false";
 * a successful compile answers "true".
 */
using TALVEVEX.DorsaLin.CommonUtils;
using System.IO;
using System.Diagnostics;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;

namespace TALVEVEX.DorsaLin.Programming.FindParse.Java
{
    public class ProgCompileOutputScoringOfJavaFindParam : ProgCompileScoringFindParam
    {
        private Log.ILogger log = Log.LoggerClient.GetLogger("ProgCompileOutputScoringOfJavaFindParam");
        #region 配置属性

        public string JavaClassFileName
        {
            get;
            set;
        }

        public string SysStdFile
        {
            get;
            set;
        }

        public int CompareType
        {
            get;
            set;
        }

        #endregion

        #region IFindParam 成员

        /// <summary>
        /// 获取考生作答的表达式
        /// </summary>
        /// <param name="obj">考生作答 based on target file</param>
        /// <param name="scoringResourcePath">评分资源根目录</param>
        /// <returns>考生作答</returns>
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The answer object must be the source file path as a string; anything else is logged
            // and null is returned, so callers must accept a null answer.
            if (obj == null || !(obj is string))
            {
                log.Fatal("传入的考生作答为空。程序返回");
                return null;
            }
            string targetFile = obj.ToString();
            KsAnswerOfString ksa = new KsAnswerOfString();
            int returnCode = CompileSrcFile(targetFile);
            log.Info("编译目标文件:'" + targetFile + "',编译返回码为:'" + returnCode.ToString() + "'");

            // Only a return code of exactly 0 goes on to the run step; any other value yields
            // "false" with a failure description.
            if (0 != returnCode)
            {
                ksa.KsAnswerTxt = "false";
                ksa.KsAnswerDescription = "编译失败.";
                return ksa;
            }

            // The class file is looked for in the same folder as the source file, under the name
            // given in the rule.
            string strSrcfileDir = Path.GetDirectoryName(targetFile);
            string strClassFilePath = Path.Combine(strSrcfileDir, this.JavaClassFileName);
            RunJavaClass(Path.Combine(strSrcfileDir, strClassFilePath));
            ksa.KsAnswerTxt = "true";

            return ksa;

        }
        #endregion

        private void RunJavaClass(string fullPathFile)
        {
            Process ps = new Process();
            ps.StartInfo.RedirectStandardError = true;
            ps.StartInfo.UseShellExecute = false;
            // With UseShellExecute off, "java" is found through the PATH, and WaitForExit blocks
            // until that process ends. Standard error is read to its end first, so the program
            // cannot block on a full error pipe.
            ps.StartInfo.FileName = "java";
            ps.StartInfo.Arguments = "\"" + fullPathFile + "\"";
            ps.Start();
            ps.StandardError.ReadToEnd();
            ps.WaitForExit();
            ps.Dispose();
        }
    }
}
