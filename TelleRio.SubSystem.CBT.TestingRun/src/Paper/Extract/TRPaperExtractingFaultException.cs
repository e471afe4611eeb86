/*
 * Exception type for paper extraction faults; it carries no message or data.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 试卷提取错误异常
    /// </summary>
    public class TRPaperExtractingFaultException : System.Exception
    {
        public TRPaperExtractingFaultException()
        {
            
        }
    }
}
