/*
 * A list of DataField column descriptions that can also render its column names as one delimited
 * string, such as a column list for SQL text. It inherits all list behaviour from List<DataField>
 * and implements IDataFieldCollection.
 */
using System.Collections.Generic;
using System.Text;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// 字段元数据列表，用于构造字段定义
    /// </summary>
    public class DataFieldList : List<DataField>, IDataFieldCollection
    {
        /// <summary>
        /// 逗号 通用分隔字符
        /// </summary>
        public const string SPLIT_TEXT_COA = ",";

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DataFieldList()
        { 

        }

        /// <summary>
        /// 带名称列表的构造函数
        /// </summary>
        public DataFieldList(params DataField[] collection)
            :base(collection)
        {
            
        }

        /// <summary>
        /// 根据指定的 分隔字符  构造当前已有字段的名字 字符串
        /// </summary>
        public string FormatDataFiledsNameWithSplit(string splitText)
        {
            StringBuilder strBuilder = new StringBuilder();
            foreach (DataField v in this)
            {
                // A separator is added only once the builder already holds text. For example,
                // fields SID and SEQ with "," give "SID,SEQ", and an empty list gives an empty
                // string.
                if (strBuilder.Length > 0)
                {
                    strBuilder.Append(splitText);
                }
                strBuilder.Append(v.Name);
            }
            return strBuilder.ToString();

        }

        /// <summary>
        /// 根据指定的 逗号分隔字符  构造当前已有字段的名字 字符串
        /// </summary>
        public string FormatDataFiledsNameWithSplitCOA()
        {
            // Joins with a bare comma and no space, for example "SID,NAME,SEQ".
            return this.FormatDataFiledsNameWithSplit(SPLIT_TEXT_COA);
        }
    }
}
