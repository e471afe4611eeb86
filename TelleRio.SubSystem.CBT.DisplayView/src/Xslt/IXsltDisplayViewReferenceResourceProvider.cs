using TelleRio.SubSystem.CBT.DisplayView.Xslt.Resource;
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt
{
    /// <summary>
    /// Xslt异地请求引用资源提供者接口
    /// Descriptions:为单个试卷文档提供异地请求引用资源，即页面的引用【URL请求】
    /// </summary>
    public interface IXsltDisplayViewReferenceResourceProvider
    {
        /// <summary>
        /// 获取页面异地请求引用资源列表【CSS,JavaScript文件】
        /// Descriptions: 获取页面异地请求引用资源列表,该列表获取有未格式化的“页面CSS列表【CSS文件 + CSS文件Importance列表】”和“页面JavaScript文件不重复列表”组成；
        /// </summary>
        /// <param name="page">页面</param>
        /// <returns>页面异地请求引用资源列表【CSS,JavaScript文件】</returns>
        List<XsltDisplayViewReferenceResource> GetPageReferenceResources(String page);

        /// <summary>
        /// 获取页面mxGraph项目序号
        /// </summary>
        /// <param name="page">页面</param>
        /// <returns>页面mxGraph项目序号</returns>
        XsltDisplayViewReferenceResource GetPageMxGraphIndex(String page);
    }
}
