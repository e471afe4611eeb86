using TelleRio.Infrastructure.DataType;

using TelleRio.Biz.Model.Resource;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;

namespace TelleRio.SubSystem.CBT.DisplayView.Html
{
    /// <summary>
    /// Html试卷试题应答展示视图类，提供试卷试题展示视图所对应的资源文件命名。
    /// </summary>
    public class HtmlPageReplyDisplayView
    {
        /// <summary>
        /// 资源族类型名称常量
        /// </summary>
        public const string RESOURCE_FAMILY_NAME = ".htm";

        /// <summary>
        /// 获取试卷试题展示视图所对应的资源文件命名对象
        /// </summary>
        /// <param name="pageSID">试卷试题页面SID</param>
        /// <returns>返回试卷试题展示视图所对应的资源文件命名对象</returns>
        public static ResourceNamingBase GetResourceFileNaming(string pageSID)
        {
            // 生成资源根目录下所需要的相应资源文件名（返回值）
            return new SIDResourceFileNaming(pageSID, RESOURCE_FAMILY_NAME);
        }

        /// <summary>
        /// 构造函数，初始化一个Html试卷试题展示视图对象
        /// </summary>
        public HtmlPageReplyDisplayView()
        {
        }
    }
}
