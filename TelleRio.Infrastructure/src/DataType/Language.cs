/*
 * Holds a text in several languages, keyed by language code, and matches codes ignoring case both
 * in LanguageFamily equality and in the Language dictionary. LanguageFamily has a private
 * constructor, so only its two static instances exist. Language is filled from LanguageItem pairs,
 * and each code's text is then read or overwritten through its indexer.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 语种
    /// </summary>
    [Serializable]
    public sealed class LanguageFamily
    {
        /// <summary>
        /// 中文
        /// </summary>
        public static readonly LanguageFamily Zh = new LanguageFamily("zh-CN");

        /// <summary>
        /// 英文
        /// </summary>
        public static readonly LanguageFamily En = new LanguageFamily("en-US");

        private LanguageFamily(string code)
        {
            this.Code = code;
        }

        /// <summary>
        /// 语种代码（即文件与 Language 中使用的键）
        /// </summary>
        public string Code { get; private set; }

        public override bool Equals(object obj)
        {
            LanguageFamily other = obj as LanguageFamily;
            return other != null && string.Equals(this.Code, other.Code, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Lowercasing keeps the hash consistent with the case-insensitive Equals, so "EN-US" and
        /// "en-US" hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Code.ToLowerInvariant().GetHashCode();
        }
    }

    /// <summary>
    /// 多语种文本：按语种代码存取
    /// </summary>
    [Serializable]
    public class Language
    {
        /// <summary>
        /// 一个语种的文本
        /// </summary>
        [Serializable]
        public class LanguageItem
        {
            public LanguageItem(string code, string name)
            {
                this.Code = code;
                this.Name = name;
            }

            public string Code { get; private set; }

            public string Name { get; private set; }
        }

        /// <summary>
        /// The OrdinalIgnoreCase comparer makes "EN-US" and "en-us" the same key, so either one
        /// reads the English text.
        /// </summary>
        private readonly Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Language(params LanguageItem[] items)
        {
            foreach (LanguageItem item in items)
            {
                // Goes through the indexer, so a later item with the same code replaces an earlier
                // one.
                this[item.Code] = item.Name;
            }
        }

        /// <summary>
        /// 指定语种代码的文本；未设置时为 null，赋值时覆盖原有文本
        /// </summary>
        public string this[string code]
        {
            get
            {
                string name;
                // A null code throws ArgumentNullException from the dictionary rather than
                // returning null.
                return names.TryGetValue(code, out name) ? name : null;
            }
            set { names[code] = value; }
        }
    }
}
