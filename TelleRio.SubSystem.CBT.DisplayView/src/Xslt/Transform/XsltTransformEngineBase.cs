/*
 * Base for XSLT engines, where a subclass implements only the abstract reader-based Transform and
 * every other overload funnels into it. String overloads wrap the texts in StringReader objects,
 * and the Uri overload opens the files. Overloads that return a string capture the output in a
 * StringWriter. A null template or data string makes StringReader throw ArgumentNullException
 * before any transform starts. Overloads without arguments pass null, so implementations must
 * accept a null argument list.
 */
using System;

using System.IO;

using System.Xml.Xsl;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform
{
    /// <summary>
    /// XSLT转换引擎基类
    /// </summary>
    public abstract class XsltTransformEngineBase
    {
        /// <summary>
        /// 继承实现
        /// </summary>
        /// <param name="templateXmlReader">XSLT模板文件的XML文件流</param>
        /// <param name="dataXmlReader">XSLT数据文件的XML文件流</param>
        /// <param name="args">XSLT转换引擎参数列表</param>
        /// <param name="outputWriter">结果输出写出对象流</param>
        public abstract void Transform(TextReader templateXmlReader, TextReader dataXmlReader, XsltArgumentList args, TextWriter outputWriter);

        /// <summary>
        /// 采用指定的XSLT模板文件的XML文件与XSLT数据文件的文档对象，和指定的XSLT转换引擎参数列表，将XML文件格式转换为Html文件格式。并将结果作为字符串返回
        /// </summary>
        /// <param name="templateXml">XSLT模板的XML文本</param>
        /// <param name="dataXml">XSLT数据的XML文本</param>
        /// <returns>返回Html字符串内容</returns>
        public virtual string Transform(string templateXml, string dataXml)
        {
            // 直接调用指定模板XML文件、数据XML文件和参数列表的转换方法
            return Transform(templateXml, dataXml, null);
        }
        /// <summary>
        /// 采用指定的XSLT模板文件的XML文档与XSLT数据文件的XML文档，指定的XSLT转换引擎参数列表，将XML文件格式转换为Html文件格式。并将结果作为字符串返回
        /// </summary>
        /// <param name="templateXml">XSLT模板的XML文本</param>
        /// <param name="dataXml">XSLT数据的XML文本</param>
        /// <param name="args">XSLT转换引擎参数列表</param>
        /// <returns>返回Html字符串内容</returns>
        public virtual string Transform(string templateXml, string dataXml, XsltArgumentList args)
        {
            // 构造字符串文本流对象
            using (StringWriter sw = new StringWriter())
            {
                // 直接调用公开的文档对象转换方法，先将字符串参数转换为对应的字符流对象
                Transform(new StringReader(templateXml), new StringReader(dataXml), args, sw);

                // 返回转换结果
                return sw.ToString();
            }
        }

        /// <summary>
        /// 采用指定的XSLT模板文件的XML文件流与XSLT数据文件的文档对象，将XML文件格式转换为Html文件格式。并将结果写入到指定的写出器中
        /// </summary>
        /// <param name="templateXmlReader">XSLT模板文件的XML文件流</param>
        /// <param name="dataXmlReader">XSLT数据文件的XML文件流</param>
        /// <param name="outputWriter">结果输出写出对象流</param>
        public virtual void Transform(TextReader templateXmlReader, TextReader dataXmlReader, TextWriter outputWriter)
        {
            // Readers passed in are not disposed here; the caller keeps ownership of them and of
            // the writer.
            this.Transform(templateXmlReader, dataXmlReader, null, outputWriter);
        }

        /// <summary>
        /// 采用指定的XSLT模板文件的XML文件流与XSLT数据文件的文档对象，将XML文件格式转换为Html文件格式。并将结果写入到指定的写出器中
        /// </summary>
        /// <param name="templateXmlReader">XSLT模板文件的XML文件流</param>
        /// <param name="dataXmlReader">XSLT数据文件的XML文件流</param>
        /// <returns>输出结果</returns>
        public virtual string Transform(TextReader templateXmlReader, TextReader dataXmlReader, XsltArgumentList args)
        {
            // The writer collects everything the abstract overload writes, and its text is read
            // before the using block disposes it.
            using (StringWriter sw = new StringWriter())
            {
                this.Transform(templateXmlReader, dataXmlReader, args, sw);

                return sw.ToString();
            }
        }

        /// <summary>
        /// Each Uri's LocalPath, the local file system path of the Uri, is used as the file name, so both
        /// Uris must point to local files; File.OpenText reads them as UTF-8 text.
        /// </summary>
        public virtual string Transform(Uri templateXmlUri, Uri dataXmlUri, XsltArgumentList args)
        {
            // The nested using blocks close the template reader even if opening the data file
            // throws, and they close both readers after the transform returns or throws.
            using (TextReader templateXmlReader = File.OpenText(templateXmlUri.LocalPath))
            using (TextReader dataXmlReader = File.OpenText(dataXmlUri.LocalPath))
            {
                return Transform(templateXmlReader, dataXmlReader, args);
            }
        } 

        /// <summary>
        /// 构造函数，初始化一个XSLT转换引擎基类对象
        /// </summary>
        protected XsltTransformEngineBase()
        {
        }
    }
}
