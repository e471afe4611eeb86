/*
 * Declares an enumerable collection of DataField whose two methods turn the field names into SQL
 * text fragments.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// FormatDataFiledsNameWithSplitCOA takes no separator argument, so its format is fixed by the
    /// implementation.
    /// </summary>
    public interface IDataFieldCollection : IEnumerable<DataField>
    {
        /// <summary>
        /// 将生成的集合中DataField属性中的FieldName属性值以splitText为分隔符生成一个字符串
        /// </summary>
        /// <param name="splitText">用于RightFormat字符串的分隔符</param>
        /// <returns>生成的字符串</returns>
        string FormatDataFiledsNameWithSplit(string splitText);

        /// <summary>
        /// 将生成的集合中DataField属性中的FieldName属性值以','和' '分别为分隔符及'='和' '为连接符生成一个字符串（用于update字段的格式化）
        /// </summary>
        /// <returns>生成的字符串</returns>
        string FormatDataFiledsNameWithSplitCOA();
    }
}
