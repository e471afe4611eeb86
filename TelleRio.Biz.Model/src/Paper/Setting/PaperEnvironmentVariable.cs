/*
 * Stores paper run-time settings as name/value pairs in a list, found by a linear search on exact,
 * case-sensitive name equality with string ==. SetNameValue updates an existing pair in place or
 * appends a new one, so pairs keep the order in which their names were first set.
 * PageResourceBaseAddress is a typed wrapper over one such name.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Setting
{
    /// <summary>
    /// 试卷运行环境变量：按名称保存的值（同名只保留最后设置的值）。
    /// </summary>
    public class PaperEnvironmentVariable
    {
        /// <summary>
        /// 页面资源基地址的变量名
        /// </summary>
        public const string NAME_PAGE_RESOURCE_BASE_ADDRESS = "PageResourceBaseAddress";

        private List<StringPair> nameValues = new List<StringPair>();

        public IEnumerable<StringPair> GetNameValues()
        {
            // Returns the internal list itself rather than a copy, so later SetNameValue calls
            // show up in what the caller holds.
            return this.nameValues;
        }

        public string GetValue(string name)
        {
            StringPair pair = this.nameValues.Find(item => item.Name == name);
            return pair == null ? null : pair.Value;
        }

        public void SetNameValue(string name, string value)
        {
            StringPair pair = this.nameValues.Find(item => item.Name == name);
            if (pair == null)
            {
                this.nameValues.Add(new StringPair(name, value));
            }
            else
            {
                pair.Value = value;
            }
        }

        /// <summary>
        /// 页面资源基地址
        /// </summary>
        public string PageResourceBaseAddress
        {
            get { return this.GetValue(NAME_PAGE_RESOURCE_BASE_ADDRESS); }
            set { this.SetNameValue(NAME_PAGE_RESOURCE_BASE_ADDRESS, value); }
        }
    }
}
