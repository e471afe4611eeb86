/*
 * Exception carrying the SID of a paper whose data package was not found. It passes no message to
 * the base exception.
 */
using TelleRio.SubSystem.CBT.TestingRun.Exception;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Exceptions
{
    /// <summary>
    /// 在查找目录中找不到试卷数据包。
    /// </summary>
    public class CBTPaperDataNotFoundException : TRExceptionBase
    {
        public CBTPaperDataNotFoundException(string paperSID)
            : base()
        {
            this.PaperSID = paperSID;
        }

        public string PaperSID { get; protected set; }
    }
}
