/*
 * Models a paper section sheet whose presentation can be configured, carrying a SID, a name, a
 * list of section structure references and a nested Setting object. Setting holds XML-attribute
 * fields for an access limit, the content using state, a content resource path and image and icon
 * resource names, with 0 reserved to mean unlimited access. The constructor creates the reference
 * list and a default Setting, and two sheets compare equal by SID.
 */
using System.Xml.Serialization;
using static TelleRio.Biz.DataField.UsingState;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;


namespace TelleRio.Biz.Model.Paper.SectionSheet.UI
{
    /// <summary>
    /// 可设置呈现方式的能力样卷节。
    /// </summary>
    public class UISectionSheet : SectionSheetBase
    {
        /// <summary>
        /// UISectionSheet 的设置。
        /// </summary>
        public class Setting
        {
            #region 常量

            /// <summary>
            /// Sentinel value that IsAccessTimesUnlimited compares access counts such as
            /// MaxAccessTimes against.
            /// </summary>
            public const int ACCESS_TIMES_UNLIMITED = 0;

            #endregion


            #region 属性

            /// <summary>
            /// 获取或设置最大访问次数。
            /// <para>0：表示不限次数。</para>
            /// </summary>
            [XmlAttribute]
            public int MaxAccessTimes;

            /// <summary>
            /// 获取或设置UI样卷节的内容使用状态。
            /// </summary>
            [XmlAttribute]
            public UsingStateValue ContentUsingState;

            /// <summary>
            /// 获取或设置UI样卷节的内容资源路径。
            /// </summary>
            [XmlAttribute]
            public string ContentResPath;

            /// <summary>
            /// 获取或设置UI样卷节的正常状态图片资源名称。
            /// </summary>
            [XmlAttribute]
            public string ImageResName_Normal;

            /// <summary>
            /// 获取或设置UI样卷节的选中状态图片资源名称。
            /// </summary>
            [XmlAttribute]
            public string ImageResName_Selected;

            /// <summary>
            /// 获取或设置UI样卷节的图标资源名称。
            /// </summary>
            [XmlAttribute]
            public string IconResName;

            #endregion


            #region 方法

            /// <summary>
            /// 判断是否表示不限次数。
            /// </summary>
            public static bool IsAccessTimesUnlimited(int accessTimes)
            {
                // Exact comparison with 0: for example, 0 gives true, while 3 or a negative value
                // gives false.
                return accessTimes.Equals(ACCESS_TIMES_UNLIMITED);
            }

            #endregion


            #region 创建

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor; here MaxAccessTimes stays 0,
            /// meaning unlimited, and the string fields stay null.
            /// </summary>
            public Setting()
            { }

            public Setting(
                int maxAccessTimes,
                UsingStateValue contentUsingState,
                string contentResPath
                )
                : base()
            {
                // The image and icon resource names are not set by this constructor and stay null.
                this.MaxAccessTimes = maxAccessTimes;
                this.ContentUsingState = contentUsingState;
                this.ContentResPath = contentResPath;
            }

            #endregion
        }


        #region 静态方法

        /// <summary>
        /// 生成唯一ID
        /// </summary>
        public static string MakeSID()
        {
            // The SID comes from SIDObject.NewSID; this method does not create a sheet.
            return SIDObject.NewSID();
        }
        /// <summary>
        /// 通过SID生成UISectionSheet实例。
        /// </summary>
        /// <param name="sid">样卷节的唯一ID。</param>
        public static UISectionSheet MakeWithSID(string sid)
        {
            // The name is left null, while SectionStructRefers and UISSSetting are still created
            // by the constructor.
            return new UISectionSheet(sid, null);
        }

        #endregion



        /// <summary>
        /// 构造方法。
        /// </summary>
        public UISectionSheet(string sid, string name)
        {
            this.SID = sid;
            this.Name = name;
            // Created here so that GetSectionStructRefers returns an empty list instead of null
            // for a new sheet; the protected setter means outside code works with this same
            // instance.
            this.SectionStructRefers = new SectionStructReferList();
            // A default Setting, so a new sheet starts with unlimited access until MaxAccessTimes
            // is changed.
            this.UISSSetting = new Setting();
        }

        /// <summary>
        /// 获取或设置全局唯一ID。
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// 获取或设置名称。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 获取或设置节构引用。
        /// </summary>
        public SectionStructReferList SectionStructRefers { get; protected set; }

        /// <summary>
        /// 获取或设置样卷节的呈现设置。
        /// </summary>
        public Setting UISSSetting { get; set; }



        #region 实现接口

        /// <summary>
        /// 获取样卷节的唯一ID。
        /// </summary>
        public override string GetSID() { return this.SID; }

        /// <summary>
        /// 获取样卷节的名称。
        /// </summary>
        public override string GetName() { return this.Name; }

        /// <summary>
        /// 获取样卷节中的节引用。
        /// </summary>
        public override ISectionStructReferCollection GetSectionStructRefers() { return SectionStructRefers; }

        #endregion





        #region 重写

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            UISectionSheet s = obj as UISectionSheet;
            // The as-cast gives null both for null and for objects that are not UISectionSheet, so
            // those return false; otherwise equality rests on the other sheet's SID through the
            // base EqualsSID.
            return s != null && this.EqualsSID(s.GetSID());
        }

        #endregion
    }
}
