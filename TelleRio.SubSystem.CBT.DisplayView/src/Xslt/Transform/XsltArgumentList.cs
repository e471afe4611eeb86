/*
 * Lists XSLT parameters as a plain List of XsltArgument, built empty, from another sequence, or
 * from a dictionary of names to values. Dictionary entries become arguments with no namespace, in
 * the dictionary's enumeration order. AppendArguments returns the same list so calls can be
 * chained. Nothing checks names, so adding the same name twice keeps both entries.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform
{
    /// <summary>
    /// XSLT参数列表类，简单的XSLT参数的集合对象，表达XSLT转换过程中所使用的参数列表对象
    /// </summary>
    public class XsltArgumentList : List<XsltArgument>
    {
        /// <summary>
        /// 构造函数，初始化一个XSLT参数列表对象
        /// </summary>
        public XsltArgumentList()
            : base()
        {
            // 调用父类继承而来的空构造函数
        }

        /// <summary>
        /// 构造函数，初始化一个XSLT参数列表对象，由参数指定每个XSLT参数
        /// </summary>
        /// <param name="collection">标识XSLT参数的集合</param>
        public XsltArgumentList(IEnumerable<XsltArgument> collection)
            : base(collection)
        {
            // 调用父类继承而来的构造函数
        }

        /// <summary>
        /// 构造函数，初始化一个XSLT参数列表对象，由参数指定每个XSLT参数
        /// </summary>
        /// <param name="args">XSLT参数列表对象</param>
        public XsltArgumentList(IDictionary<string, object> args)
            : this()
        {
            // Each key becomes a name and each value is stored as is, while a null dictionary
            // throws NullReferenceException when the foreach starts. For {"PageFlag": "{'a':1}"}
            // the list gets one argument named "PageFlag" with a null namespace.
            this.AppendArguments(args);
        }

        /// <summary>
        /// 构造函数，初始化一个XSLT参数列表对象，由参数指定每个XSLT参数
        /// </summary>
        /// <param name="args">XSLT参数列表 </param>
        public XsltArgumentList(IDictionary<string, string> args)
            : this()
        {
            // The string overload behaves the same way and keeps null values, such as those
            // XsltPageReplyBlock produces for a missing collection.
            this.AppendArguments(args);
        }

        /// <summary>
        /// 添加一组XSLT参数到XSLT参数列表对象中
        /// </summary>
        /// <param name="args">XSLT参数列表</param>
        /// <returns>返回XSLT参数列表对象，这样可以连续添加多个XSLT参数</returns>
        public XsltArgumentList AppendArguments(IDictionary<string, string> args)
        {
            // 遍历每个参数
            foreach (KeyValuePair<string, string> arg in args)
            {
                // 往XSLT参数列表对象中添加指定的每个参数
                this.Add(new XsltArgument(arg.Key, arg.Value));
            }

            // 返回XSLT参数对象，以便于连续添加多个XSLT参数
            return this;
        }

        /// <summary>
        /// 添加一组XSLT参数到XSLT参数列表对象中
        /// </summary>
        /// <param name="args">XSLT参数列表</param>
        /// <returns>返回XSLT参数列表对象，这样可以连续添加多个XSLT参数</returns>
        public XsltArgumentList AppendArguments(IDictionary<string, object> args)
        {
            // 遍历每个参数
            foreach (KeyValuePair<string, object> arg in args)
            {
                // 往XSLT参数列表对象中添加指定的每个参数
                this.Add(new XsltArgument(arg.Key, arg.Value));
            }

            // 返回XSLT参数对象，以便于连续添加多个XSLT参数
            return this;
        }
    }
}
