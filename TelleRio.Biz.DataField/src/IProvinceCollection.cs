using System.Collections.Generic;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 省份集合接口
    /// </summary>
    public interface IProvinceCollection : IEnumerable<Province>
    {
        /// <summary>
        /// 添加省份
        /// </summary>
        /// <param name="province"></param>
        void AddProvince(Province province);
        /// <summary>
        /// 获取省份个数
        /// </summary>
        /// <returns></returns>
        int GetProvinceCount();
        /// <summary>
        /// 通过指定的省份代码查获相应的省份
        /// </summary>
        /// <param name="provinceCode"></param>
        /// <returns></returns>
        Province GetProvinceByCode(string provinceCode);
    }
}
