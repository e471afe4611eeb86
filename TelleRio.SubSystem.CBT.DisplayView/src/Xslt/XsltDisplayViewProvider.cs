/*
 * Creates display view objects by reflection from a view name, and wraps a name into a
 * DisplayViewPath. MakeDisplayView needs a view name that Type.GetType can resolve, which for
 * types outside the calling assembly and mscorlib means an assembly-qualified name. Otherwise
 * GetType returns null and the Assembly access throws NullReferenceException. A single provider
 * instance is created on first request and reused.
 */
using System;
using System.Reflection;

using TelleRio.SubSystem.CBT.Model.DisplayView;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt
{
    /// <summary>
    /// XSLT展示视图提供器，依据展示视图路径构造相应的展示视图对象
    /// </summary>
    public class XsltDisplayViewProvider : IDisplayViewProvider
    {
        /// <summary>
        /// 获取XSLT展示视图提供器的唯一实例对象。
        /// </summary>
        /// <returns>返回XSLT展示视图提供器的唯一实例对象。</returns>
        public static XsltDisplayViewProvider GetInstance()
        {
            // The private constructor leaves this method as the only way for other classes to get
            // an instance.
            if (_instance == null)
            {
                _instance = new XsltDisplayViewProvider();
            }
            return _instance;
        }
        private static XsltDisplayViewProvider _instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        private XsltDisplayViewProvider()
        {
        }

        /// <summary>
        /// 依据展示视图路径，构造相应的展示视图对象
        /// </summary>
        /// <param name="viewPath">展示视图路径</param>
        /// <returns>返回展示视图对象</returns>
        public IDisplayView MakeDisplayView(DisplayViewPath viewPath)
        {
            // 获取视图类型所在程序集的全名
            string assemblyName = Type.GetType(viewPath.ViewName).Assembly.FullName;
            // 加载程序集并创建视图实例
            object view = Assembly.Load(assemblyName).CreateInstance(viewPath.ViewName, false);
            // The cast throws InvalidCastException when the created object does not implement
            // IDisplayView.
            return (IDisplayView)view;
        }

        /// <summary>
        /// 依据展示视图名称，获取展示视图路径
        /// </summary>
        /// <param name="viewName">展示视图名称</param>
        /// <returns>返回展示视图路径</returns>
        public DisplayViewPath GetDisplayViewPath(string viewName)
        {
            // The path carries the name unchanged, with an empty second part; MakeDisplayView
            // reads only ViewName.
            return new DisplayViewPath(viewName, string.Empty);
        }
    }
}
