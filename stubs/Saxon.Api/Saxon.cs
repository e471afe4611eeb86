// Stand-in for Saxon.Api (Saxon-HE for .NET): the members 001 and 020 call, handed on to
// System.Xml.Xsl.XslCompiledTransform, so stylesheets are run as XSLT 1.0.
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Saxon.Api
{
    public class Processor
    {
        public DocumentBuilder NewDocumentBuilder() { return new DocumentBuilder(); }

        public XsltCompiler NewXsltCompiler() { return new XsltCompiler(); }
    }

    public class XdmValue { }

    public class XdmAtomicValue : XdmValue
    {
        public XdmAtomicValue(string value) { Value = value; }

        internal string Value { get; private set; }
    }

    public class XdmNode : XdmValue
    {
        internal XdmNode(IXPathNavigable document) { Document = document; }

        internal IXPathNavigable Document { get; private set; }
    }

    public class QName
    {
        public QName(string prefix, string uri, string local)
        {
            Prefix = prefix;
            Uri = uri;
            LocalName = local;
        }

        public string Prefix { get; private set; }
        public string Uri { get; private set; }
        public string LocalName { get; private set; }
    }

    public class DocumentBuilder
    {
        /// <summary>
        /// Stored but never read in this stub; Saxon's DocumentBuilder uses it as the base URI of
        /// the documents it builds.
        /// </summary>
        public Uri BaseUri { get; set; }

        public XdmNode Build(XmlReader reader)
        {
            return new XdmNode(new XPathDocument(reader, XmlSpace.Preserve));
        }

        public XdmNode Build(Uri uri)
        {
            using (XmlReader reader = XmlReader.Create(uri.AbsoluteUri, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
            {
                return Build(reader);
            }
        }
    }

    public class XsltCompiler
    {
        private static readonly XsltSettings settings = new XsltSettings(true, false);

        /// <summary>
        /// Also never read here, so a stylesheet compiled from a reader resolves relative includes
        /// against the reader's own base URI; Saxon's compiler applies this one.
        /// </summary>
        public Uri BaseUri { get; set; }

        public XsltExecutable Compile(XmlReader reader)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(reader, settings, new XmlUrlResolver());
            return new XsltExecutable(transform);
        }

        public XsltExecutable Compile(Uri uri)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            // Relative xsl:include/xsl:import hrefs resolve against the stylesheet's own location.
            transform.Load(uri.AbsoluteUri, settings, new XmlUrlResolver());
            return new XsltExecutable(transform);
        }
    }

    public class XsltExecutable
    {
        private readonly XslCompiledTransform transform;

        internal XsltExecutable(XslCompiledTransform transform) { this.transform = transform; }

        public XsltTransformer Load() { return new XsltTransformer(transform); }
    }

    public class XsltTransformer
    {
        private readonly XslCompiledTransform transform;
        private readonly XsltArgumentList arguments = new XsltArgumentList();

        internal XsltTransformer(XslCompiledTransform transform) { this.transform = transform; }

        public XdmNode InitialContextNode { get; set; }

        public void SetParameter(QName name, XdmValue value)
        {
            arguments.RemoveParam(name.LocalName, name.Uri ?? string.Empty);
            XdmAtomicValue atomic = value as XdmAtomicValue;
            arguments.AddParam(name.LocalName, name.Uri ?? string.Empty, atomic != null ? (object)atomic.Value : ((XdmNode)value).Document.CreateNavigator());
        }

        public void Run(Serializer destination)
        {
            if (InitialContextNode == null)
            {
                throw new InvalidOperationException("InitialContextNode is not set");
            }
            XmlWriterSettings outputSettings = transform.OutputSettings.Clone();
            if (outputSettings.Encoding is UTF8Encoding)
            {
                outputSettings.Encoding = new UTF8Encoding(false);
            }
            destination.Write(outputSettings, writer => transform.Transform(InitialContextNode.Document, arguments, writer));
        }
    }

    public class Serializer
    {
        private Stream outputStream;
        private string outputFile;
        private TextWriter outputWriter;

        public void SetOutputStream(Stream stream) { outputStream = stream; }

        public void SetOutputFile(string fileName) { outputFile = fileName; }

        public void SetOutputWriter(TextWriter writer) { outputWriter = writer; }

        internal void Write(XmlWriterSettings settings, Action<XmlWriter> transform)
        {
            settings.CloseOutput = outputFile != null;
            using (XmlWriter writer = outputWriter != null ? XmlWriter.Create(outputWriter, settings)
                : outputStream != null ? XmlWriter.Create(outputStream, settings)
                : XmlWriter.Create(new FileStream(outputFile, FileMode.Create, FileAccess.Write), settings))
            {
                transform(writer);
            }
        }
    }
}
