/*
 * Serializable country with a code and a multilingual name keyed by language code. The
 * three-argument constructor fills the Zh and En entries, and DefaultName reads the Zh entry back.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.DataField
{
    #region 国家

    /// <summary>
    /// 国家
    /// </summary>
    [Serializable]
    public sealed class Country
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

        #region 构造函数

        /// <summary>
        /// Leaves Code null and Name as a fresh Language; both setters are private, so only this
        /// type can set them afterwards.
        /// </summary>
        public Country()
        {
            Name = new Language();
        }

        public Country(string code, string name, string nameEN)
        {
            Code = code;
            Name = new Language();
            Name[LanguageFamily.Zh.Code] = name;
            Name[LanguageFamily.En.Code] = nameEN;
        }

        #endregion

        public string DefaultName
        {
            get
            {
                return Name[LanguageFamily.Zh.Code];
            }
        }
    }

    #endregion
}
