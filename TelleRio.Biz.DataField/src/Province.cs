/*
 * A province with a code, a multilingual name, an AR Language value and a list of prefectures. The
 * constructor gives every property a non-null empty value, so callers can fill Name, AR and
 * Prefectures without null checks. All setters are private, so these references are replaced only
 * inside this class. Static helpers build a province from a code alone or from a code plus a
 * Chinese name. GetCountys flattens the counties of every prefecture into one list.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 省份实体对象
    /// </summary>
    [System.Serializable]
    public sealed class Province
    {
        private string _code;
        private Language _name;
        private Language _ar;
        private List<Prefecture> _prefectures;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code"></param>
        public Province(string code)
        {
            Code = code;
            Name = new Language();
            AR = new Language();
            Prefectures = new List<Prefecture>();
        }

        /// <summary>
        /// 省份代码
        /// </summary>
        public string Code
        {
            get { return _code; }
            private set { _code = value; }
        }
        /// <summary>
        /// 省份名称
        /// </summary>
        public Language Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public string DefaultName
        {
            get
            {
                // The Chinese entry of Name serves as the default display name.
                return Name[LanguageFamily.Zh.Code];
            }
        }
        /// <summary>
        /// 版本对象
        /// </summary>
        public Language AR
        {
            get { return _ar; }
            private set { _ar = value; }
        }
        /// <summary>
        /// 地级市对象集合
        /// </summary>
        public List<Prefecture> Prefectures
        {
            get { return _prefectures; }
            private set { _prefectures = value; }
        }

        public static Province MakeWithZh(string code, string name)
        {
            // The object initializer runs after the constructor, so it replaces the empty Name
            // with one holding only the Chinese name; AR and Prefectures stay empty.
            return new Province(code)
            {
                Name = new Language(new Language.LanguageItem(LanguageFamily.Zh.Code, name))
            };
        }
        public static string GetNameWithZh(Province province)
        {
            // Returns null for a null province or a null Name instead of throwing.
            if (province == null || province.Name == null)
            {
                return null;
            }
            return province.Name[LanguageFamily.Zh.Code];
        }

        public static Province MakeWithCode(string code)
        {
            return new Province(code);
        }

        public bool EqualsCode(string provinceCode)
        {
            // Ordinal, case-sensitive comparison; two null codes compare equal.
            return string.Equals(Code, provinceCode);
        }

        /// <summary>
        /// 获取改省下的所有县
        /// </summary>
        /// <returns></returns>
        public List<County> GetCountys()
        {
            // Builds a new list on each call, ordered by prefecture and then by county order
            // within it; prefectures with 3 and 2 counties give 5, and a province with no
            // prefectures gives an empty list.
            List<County> counties = new List<County>();
            foreach (var item in this.Prefectures)
            {
                counties.AddRange(item.Countys);
            }
            return counties;
        }
    }
}
