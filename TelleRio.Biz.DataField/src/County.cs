/*
 * A county with a code, a multilingual name and a reference to its prefecture. All setters are
 * private, so the code and prefecture are fixed at construction. Name starts as an empty Language
 * that is filled through its indexer. The constructor does not add the county to the prefecture's
 * Countys list, so that link must be made separately.
 */
using TelleRio.Infrastructure.DataType;
using System;

namespace TelleRio.Biz.DataField
{
    /// <summary>
    /// 县(市、区)对象
    /// </summary>
    [System.Serializable]
    public sealed class County
    {
        private string _code;
        private Language _name;
        private Prefecture _prefecture;

        /// <summary>
        /// 代码
        /// </summary>
        public string Code
        {
            get { return _code; }
            private set { _code = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public Language Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        /// <summary>
        /// 上级地级市对象
        /// </summary>
        public Prefecture Prefecture
        {
            get { return _prefecture; }
            private set { _prefecture = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="code"></param>
        /// <param name="prefecture"></param>
        public County(string code, Prefecture prefecture)
        {
            this.Code = code;
            this.Prefecture = prefecture;
            this.Name = new Language();
        }
    }
}
