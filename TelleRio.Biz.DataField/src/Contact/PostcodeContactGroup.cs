/*
 * Abstract base for postcode contact groups. It stores a name given at construction and returns it
 * from GetName. Subclasses supply the rest of BaseContactGroup, and Name stays settable after
 * construction.
 */
namespace TelleRio.Biz.DataField.Contact
{
    /// <summary>
    /// 邮编联系人组
    /// </summary>
    public abstract class PostcodeContactGroup : BaseContactGroup
    {
        private string _name;

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name"></param>
        public PostcodeContactGroup(string name)
        {
            Name = name;
        }

        #region PostcodeContactGroup成员

        public override string GetName()
        {
            return Name;
        }

        #endregion
    }
}
