/*
 * Signals that a database operation affected a different number of rows than expected. A factory
 * covers the case where one row was expected and none changed.
 */
namespace TelleRio.SubSystem.CBT.DAL.Exception
{
    /// <summary>
    /// 数据库操作结果（影响行数）与预期不符
    /// </summary>
    public class CBTDBOperateResultNotExpectedException : CBTDALException
    {
        public CBTDBOperateResultNotExpectedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 预期影响一行，实际影响零行
        /// </summary>
        public static CBTDBOperateResultNotExpectedException MakeOneButZero()
        {
            return new CBTDBOperateResultNotExpectedException("One row was expected to be affected, but none was.");
        }
    }
}
