/*
 * Holds the shared settings that the XSLT display code reads at call time. These are the item and
 * page view mappers, the transform engine, the link, file and reference resource providers, the
 * base resource path and the default reply serializer. The static constructor creates one instance
 * with every property unset, and callers must assign the ones they need before any factory or view
 * uses them. The constructor is private, so no other class can create a second instance, and
 * Current always holds this single object unless it is set to null.
 */
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Resource;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;

using TelleRio.SubSystem.CBT.Model.DisplayView.Environment;
using TelleRio.SubSystem.CBT.DisplayView.Html;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt
{
    /// <summary>
    /// XSLT展示视图数据上下文对象
    /// </summary>
    public class XsltDisplayViewContext
    {
        /// <summary>
        /// File extensions for generated templates, data files and output pages; names elsewhere
        /// are a title plus one of these. For example, FormatDisplayViewFileName(DISPLAY_VIEW_NAME)
        /// gives "TestingPageView.htm", and the page data file is "Page.xml".
        /// </summary>
        public const string FILE_TYPE_TEPMLATE = ".xsl";
        public const string FILE_TYPE_DATA = ".xml";
        public const string FILE_TYPE_DISPLAY_VIEW = ".htm";

        /// <summary>
        /// 定义开发者指定的展示视图名称常量
        /// </summary>
        /// <seealso cref="XsltDisplayViewContext.DISPLAY_VIEW_NAME"/>
        public const string DISPLAY_VIEW_NAME = "TestingPageView";

        /// <summary>
        /// 生成展示视图的文件名称
        /// </summary>
        /// <param name="displayViewName">展示视图名称</param>
        /// <returns>返回生成的文件名称</returns>
        public static string FormatDisplayViewFileName(string displayViewName) { return displayViewName + FILE_TYPE_DISPLAY_VIEW; }

        /// <summary>
        /// 定义属性值展示视图名称常量
        /// </summary>
        /// <seealso cref="XsltDisplayViewContext.DISPLAY_VIEW_NAME_ATTRVAL"/>
        public const string DISPLAY_VIEW_NAME_ATTRVAL = "AttrValView";

        /// <summary>
        /// 生成属性值展示视图的文件名称
        /// </summary>
        /// <param name="attrValDisplayViewName">属性值展示视图名称</param>
        /// <returns>返回生成的文件名称</returns>
        public static string FormatAttrValDisplayViewFileName(string attrValDisplayViewName) { return attrValDisplayViewName + FILE_TYPE_DISPLAY_VIEW; }


        /// <summary>
        /// 一个XsltDisplayViewContext静态实例对象，便于本领域内部各处进行随机存取
        /// </summary>
        public static XsltDisplayViewContext Current
        {
            // Every caller in the process reads the same static field, so a property set by one
            // part of the code is seen by all the others.
            get { return XsltDisplayViewContext._current; }
            // Setting null makes later reads such as Current.PageDisplayViewMapper throw
            // NullReferenceException.
            set { XsltDisplayViewContext._current = value; }
        }
        /// <summary>
        /// Filled by the static constructor before the first access to any static member of this
        /// class.
        /// </summary>
        private static XsltDisplayViewContext _current;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static XsltDisplayViewContext()
        {
            // 申明一个静态试题数据上下文对象
            XsltDisplayViewContext.Current = new XsltDisplayViewContext();
        }

        /// <summary>
        /// 试题视图映射对象
        /// </summary>
        public IItemDisplayViewMapper ItemDisplayViewMapper { get; set; }

        /// <summary>
        /// 页面视图映射对象
        /// </summary>
        public IPageDisplayViewMapper PageDisplayViewMapper { get; set; }

        /// <summary>
        /// XSLT转换引擎对象
        /// </summary>
        public XsltTransformEngineBase XsltTransformEngine { get; set; }

        /// <summary>
        /// 展示视图环境驱动器对象
        /// </summary>
        public IDisplayViewEnvironmentRedirector DisplayViewEnvironmentRedirector { get; set; }

        /// <summary>
        /// Html展示视图链接资源定位器对象
        /// </summary>
        public IHtmlDisplayViewLinkResourceProvider DisplayViewLinkResourceProvider { get; set; }

        /// <summary>
        /// XSLT展示视图文件定位器对象
        /// </summary>
        public IXsltDisplayViewFileProvider DisplayViewFileProvider { set; get; }

        /// <summary>
        /// XSLT展示视图引用资源定位器对象
        /// </summary>
        public IXsltDisplayViewReferenceResourceProvider DisplayViewReferenceResourceProvider { set; get; }


        /// <summary>
        /// 指定的展示视图基本资源路径
        /// </summary>
        public string DisplayBaseResourcePath { get; set; }

        /// <summary>
        /// 默认的试卷试题页面展示视图的试卷试题页面应答的序列化器对象
        /// </summary>
        public XsltPageReplyBlock.IPageDisplayViewReplySerializer DefaultPageDisplayViewReplySerializer { set; get; }

        /// <summary>
        /// 构造函数
        /// </summary>
        private XsltDisplayViewContext()
        {
        }
    }
}
