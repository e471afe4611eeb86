/*
 * Serializable prefecture-level region with a code, a multilingual name, its counties and a link
 * back to its province. The only constructor starts with an empty Language and an empty county
 * list, so names and counties are filled afterwards through the Name and Countys objects.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.DataField
{
    #region 地级行政区域

    /// <summary>
    /// 地级行政区域
    /// </summary>
    [Serializable]
    public sealed class Prefecture
    {
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// 名称
        /// </summary>
        public Language Name
        {
            get;
            private set;
        }

        public string DefaultName
        {
            get
            {
                // Reads the Zh entry of Name, which the constructor never sets, so the result
                // depends on a caller filling Name first.
                return Name[LanguageFamily.Zh.Code];
            }
        }

        /// <summary>
        /// 下级市辖区、县级市、县级区域
        /// </summary>
        public List<County> Countys
        {
            // The setter is private, but the list itself stays mutable, so any caller can add or
            // remove counties.
            get;
            private set;
        }

        /// <summary>
        /// 父级行政区域
        /// </summary>
        public Province Province
        {
            get;
            private set;
        }

        #region 构造函数

        /// <summary>
        /// 父省级行政区域
        /// </summary>
        public Prefecture(string code, Province province)
        {
            Code = code;
            Name = new Language();
            Countys = new List<County>();
            Province = province;
        }

        #endregion
    }
    #endregion
}
