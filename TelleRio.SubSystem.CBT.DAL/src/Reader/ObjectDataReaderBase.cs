/*
 * Extends CustomDataReaderBase with one abstract ReadObject, so a subclass can turn the wrapped
 * reader's current record into an entity object.
 */
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Reader
{
    /// <summary>
    /// 可将当前记录读为实体对象的数据读取器基类。
    /// </summary>
    public abstract class ObjectDataReaderBase : CustomDataReaderBase
    {
        public ObjectDataReaderBase(IDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// 将当前记录读为实体对象。
        /// </summary>
        public abstract object ReadObject();
    }
}
