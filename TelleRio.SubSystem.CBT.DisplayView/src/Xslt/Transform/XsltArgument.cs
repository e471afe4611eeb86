/*
 * Holds one named parameter for an XSLT transform: a name, an optional namespace URI and a value
 * of any type. All three are fixed at construction because the setters are protected.
 * XsltArgumentList collects these objects, and the transform engine receives that list.
 */
using System;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform
{
    /// <summary>
    /// XSLT转换参数类
    /// </summary>
    public class XsltArgument
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// 参数命名空间的URI
        /// </summary>
        public string NamespaceUri { get; protected set; }

        /// <summary>
        /// 参数的值
        /// </summary>
        public object Parameter { get; protected set; }

        /// <summary>
        /// 构造函数，申明一个XSLT转换参数对象，指定参数的名称和值
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="namespaceUri">参数命名空间URI</param>
        /// <param name="parameter">参数值</param>
        public XsltArgument(String name, String namespaceUri, Object parameter)
        {
            // 初始化成员对象
            this.Name = name;
            // Null is allowed here, and the two-argument constructor always passes null; the value
            // object is stored as given, with no conversion.
            this.NamespaceUri = namespaceUri;
            this.Parameter = parameter;
        }
        /// <summary>
        /// 构造函数，申明一个XSLT转换参数对象，指定参数的名称和值
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="parameter">参数值</param>
        public XsltArgument(String name, Object parameter)
            : this(name, null, parameter)
        {
            // 直接调用三参构造函数
        }
    }
}
