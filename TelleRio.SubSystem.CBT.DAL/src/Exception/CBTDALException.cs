/*
 * Exception type for data-access-layer errors, built on CBTException.
 */
using System;
using TelleRio.SubSystem.CBT.Exception;

namespace TelleRio.SubSystem.CBT.DAL.Exception
{
    /// <summary>
    /// CBT数据访问层异常类型
    /// </summary>
    public class CBTDALException : CBTException
    {

        public CBTDALException()
            : base()
        {
        }

        public CBTDALException(string message)
            : base(message)
        {
        }
    }
}
