/*
 * Two IProvinceCollection implementations with different lookup rules. ProvinceList keeps
 * insertion order, allows duplicate codes and finds a province by linear search.
 * ProvinceDictionary is keyed by province code and allows each code once.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 省份列表集合类
    /// </summary>
    public class ProvinceList : List<Province>, IProvinceCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProvinceList()
            : base()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="collection"></param>
        public ProvinceList(IEnumerable<Province> collection)
            : base(collection)
        {
        }

        #region IProvinceCollection 成员

        public void AddProvince(Province province)
        {
            Add(province);
        }

        public int GetProvinceCount()
        {
            return Count;
        }

        public Province GetProvinceByCode(string provinceCode)
        {
            // Scans in order and returns the first province whose code matches, so the earlier of
            // two duplicates wins; returns null when none matches.
            return this.Find(item =>
            {
                return item.EqualsCode(provinceCode);
            });
        }

        #endregion
    }

    /// <summary>
    /// 省份字典集合类
    /// </summary>
    public class ProvinceDictionary : Dictionary<string, Province>, IProvinceCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProvinceDictionary()
            : base()
        {
            
        }

        #region IProvinceCollection 成员

        public void AddProvince(Province province)
        {
            // Keyed by Code: a second province with the same code throws ArgumentException, and a
            // null code throws ArgumentNullException.
            Add(province.Code, province);
        }

        public int GetProvinceCount()
        {
            return Count;
        }

        public Province GetProvinceByCode(string provinceCode)
        {
            // An unknown code throws KeyNotFoundException, whereas ProvinceList returns null.
            return this[provinceCode];
        }

        #endregion
        
        #region IEnumerable 成员

        public IEnumerator<Province> GetEnumerator()
        {
            // Satisfies IEnumerable<Province> by enumerating Values, so enumerating through
            // IProvinceCollection yields provinces rather than key/value pairs; Dictionary does
            // not guarantee the order.
            return this.Values.GetEnumerator();
        }

        #endregion
    }
}
