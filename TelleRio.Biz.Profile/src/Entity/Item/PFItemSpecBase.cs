/*
 * Converts between item-spec model objects and their XML-serializable profile counterparts,
 * dispatching on the runtime type. Only SimpleItemSpec and PFSimpleItemSpec are handled; any other
 * type throws ArgumentException, and so does null, because a null reference fails every "is" test.
 */
using System;
using TelleRio.Biz.Model.Item.Spec;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Item
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read a PFSimpleItemSpec wherever a field is typed as
    /// this abstract base.
    /// </summary>
    [XmlType(TypeName = "ItemSpecBase")]
    [XmlInclude(typeof(PFSimpleItemSpec))]
    public abstract class PFItemSpecBase
    {
        /// <summary>
        /// 由IItemSpec建立PFItemSpecBase对象
        /// </summary>
        /// <param name="itemSpec">IItemSpec</param>
        /// <returns>PFItemSpecBase对象</returns>
        public static PFItemSpecBase FromItemSpec(IItemSpec itemSpec)
        {
            if (itemSpec is SimpleItemSpec)
            {
                // 简单题目
                return PFSimpleItemSpec.FromSimpleItemSpec(itemSpec as SimpleItemSpec);
            }
            else
            {
                // 不支持的类型
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// 由PFItemSpecBase建立IItemSpec对象
        /// </summary>
        /// <param name="pfItemSpec">PFItemSpecBase</param>
        /// <returns>IItemSpec对象</returns>
        public static IItemSpec ToItemSpec(PFItemSpecBase pfItemSpec)
        {
            if (pfItemSpec is PFSimpleItemSpec)
            {
                // 简单题目
                return PFSimpleItemSpec.ToSimpleItemSpec(pfItemSpec as PFSimpleItemSpec);
            }
            else
            {
                // 不支持的类型
                throw new ArgumentException();
            }
        }
    }
}
