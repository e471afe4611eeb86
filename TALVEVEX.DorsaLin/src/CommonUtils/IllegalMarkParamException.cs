/*
 * Two exception types used in scoring: one for an invalid scoring parameter that keeps source and
 * message separately, and one for a candidate file that cannot be opened that keeps the file name.
 */
using System;

namespace TALVEVEX.DorsaLin.CommonUtils
{
    /// <summary>
    /// 评分参数不合法(评分文件设计错误)
    /// </summary>
    public class IllegalMarkParamException : Exception
    {
        /// <summary>
        /// The message joins src and msg with a colon, so ("Rule1", "bad") gives "Rule1:bad".
        /// </summary>
        public IllegalMarkParamException(string src, string msg)
            : base(src + ":" + msg)
        {
            Src = src;
            Msg = msg;
        }

        public string Src { get; private set; }

        public string Msg { get; private set; }
    }

    /// <summary>
    /// 考生作答文件无法打开或读取
    /// </summary>
    public class ScoringFileErrorException : Exception
    {
        public ScoringFileErrorException(string file, string msg)
            : base("文件'" + file + "'出错：" + msg)
        {
            FileName = file;
        }

        public string FileName { get; private set; }
    }
}
