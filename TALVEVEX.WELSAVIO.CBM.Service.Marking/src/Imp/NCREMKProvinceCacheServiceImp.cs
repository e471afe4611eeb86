/*
 * Answers province lookups from one fixed, in-memory table of code-to-name pairs that the static
 * constructor fills before first use and that all instances share. Single-code and multi-code
 * lookups both go to that table, and the list query wraps it in a new ProvinceList. Nothing is
 * read from storage and no entry is added after start-up.
 */
using TelleRio.Biz.DataField;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKProvinceCacheServiceImp : INCREMKProvinceService
    {
        /// <summary>
        /// Static, so every instance reads the same collection; it is written only in the static
        /// constructor.
        /// </summary>
        private static readonly IProvinceCollection _provinceColl;

        /// <summary>
        /// Runs once, before the first instance or static member is used; every code is a
        /// two-character string and each appears only once.
        /// </summary>
        static NCREMKProvinceCacheServiceImp()
        {
            _provinceColl = new ProvinceDictionary();
            _provinceColl.AddProvince(Province.MakeWithZh("11", "北京"));
            _provinceColl.AddProvince(Province.MakeWithZh("12", "天津"));
            _provinceColl.AddProvince(Province.MakeWithZh("13", "河北"));
            _provinceColl.AddProvince(Province.MakeWithZh("14", "山西"));
            _provinceColl.AddProvince(Province.MakeWithZh("15", "内蒙古"));

            _provinceColl.AddProvince(Province.MakeWithZh("21", "辽宁"));
            _provinceColl.AddProvince(Province.MakeWithZh("22", "吉林"));
            _provinceColl.AddProvince(Province.MakeWithZh("23", "黑龙江"));

            _provinceColl.AddProvince(Province.MakeWithZh("31", "上海"));
            _provinceColl.AddProvince(Province.MakeWithZh("32", "江苏"));
            _provinceColl.AddProvince(Province.MakeWithZh("33", "浙江"));
            _provinceColl.AddProvince(Province.MakeWithZh("34", "安徽"));
            _provinceColl.AddProvince(Province.MakeWithZh("35", "福建"));
            _provinceColl.AddProvince(Province.MakeWithZh("36", "江西"));
            _provinceColl.AddProvince(Province.MakeWithZh("37", "山东"));

            _provinceColl.AddProvince(Province.MakeWithZh("41", "河南"));
            _provinceColl.AddProvince(Province.MakeWithZh("42", "湖北"));
            _provinceColl.AddProvince(Province.MakeWithZh("43", "湖南"));
            _provinceColl.AddProvince(Province.MakeWithZh("44", "广东"));
            _provinceColl.AddProvince(Province.MakeWithZh("45", "广西"));
            _provinceColl.AddProvince(Province.MakeWithZh("46", "海南"));

            _provinceColl.AddProvince(Province.MakeWithZh("50", "重庆"));
            _provinceColl.AddProvince(Province.MakeWithZh("51", "四川"));
            _provinceColl.AddProvince(Province.MakeWithZh("52", "贵州"));
            _provinceColl.AddProvince(Province.MakeWithZh("53", "云南"));
            _provinceColl.AddProvince(Province.MakeWithZh("54", "西藏"));

            _provinceColl.AddProvince(Province.MakeWithZh("61", "陕西"));
            _provinceColl.AddProvince(Province.MakeWithZh("62", "甘肃"));
            _provinceColl.AddProvince(Province.MakeWithZh("63", "青海"));
            _provinceColl.AddProvince(Province.MakeWithZh("64", "宁夏"));
            _provinceColl.AddProvince(Province.MakeWithZh("65", "新疆"));

            _provinceColl.AddProvince(Province.MakeWithZh("81", "总参"));
            _provinceColl.AddProvince(Province.MakeWithZh("82", "北京军区"));
            _provinceColl.AddProvince(Province.MakeWithZh("83", "兰州军区"));
        }

        public NCREMKProvinceCacheServiceImp()
        {
        }

        #region INCREMKProvinceService Members

        public IProvinceCollection GetProvinces()
        {
            // Wraps the shared table in a new ProvinceList on each call instead of handing out the
            // ProvinceDictionary itself.
            return new ProvinceList(_provinceColl);
        }

        public Province GetProvinceByCode(string provinceCode)
        {
            // For a code not in the table the result is whatever
            // ProvinceDictionary.GetProvinceByCode returns; nothing here checks it.
            return _provinceColl.GetProvinceByCode(provinceCode);
        }

        public IProvinceCollection GetProvinceByCodes(params string[] provinceCodes)
        {
            ProvinceList provinces = new ProvinceList();
            // Results follow argument order with one entry per code, so a repeated code gives
            // repeated entries and no codes gives an empty list.
            foreach (string provinceCode in provinceCodes)
            {
                provinces.Add(GetProvinceByCode(provinceCode));
            }
            return provinces;
        }

        #endregion
    }
}
