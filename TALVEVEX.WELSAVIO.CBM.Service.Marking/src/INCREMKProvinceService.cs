using TelleRio.Biz.DataField;
using TelleRio.Infrastructure;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking
{
    /// <summary>
    /// NCRE阅卷流程中的考试省份领域服务
    /// </summary>
    public interface INCREMKProvinceService
    {
        /// <summary>
        /// 获取省份信息
        /// </summary>
        IProvinceCollection GetProvinces();

        /// <summary>
        /// 获取指定代码的省份
        /// </summary>
        /// <param name="provinceCode">省份代码</param>
        Province GetProvinceByCode(string provinceCode);

        /// <summary>
        /// 获取指定代码的省份集合
        /// </summary>
        /// <param name="provinceCodes">省份代码集合</param>
        IProvinceCollection GetProvinceByCodes(params string[] provinceCodes);
    }
}
