/*
 * Exception type for process-count errors; it carries no message or data.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Process
{
    /// <summary>
    /// 考试进程数量异常
    /// </summary>
    public class TRProcessCountException : System.Exception
    {
        public TRProcessCountException()
        {
            
        }
    }
}
