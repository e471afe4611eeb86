/*
 * Runs XSLT transforms through one shared Saxon processor. Each Transform call builds the data
 * document from its URI and compiles the stylesheet again from its URI. It then binds every
 * argument as a string parameter and serializes the result into the returned string.
 */
using System;
using System.IO;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform
{
    public class SaxonTransformEngine : XsltTransformEngineBase
    {
        /// <summary>
        /// Created on the first GetInstance call; the private constructor leaves that as the only
        /// way to get an instance.
        /// </summary>
        private static SaxonTransformEngine _instance = null;

        private Saxon.Api.Processor processor;

        public static SaxonTransformEngine GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SaxonTransformEngine();
            }
            return _instance;
        }

        private SaxonTransformEngine()
            : base()
        {
            this.processor = new Saxon.Api.Processor();
        }

        public override string Transform(Uri templateXmlUri, Uri dataXmlUri, XsltArgumentList args)
        {
            try
            {
                Saxon.Api.DocumentBuilder builder = processor.NewDocumentBuilder();
                // Using the data file's own URI as the base lets relative references in the data
                // resolve against that file's location.
                builder.BaseUri = dataXmlUri;
                Saxon.Api.XdmNode sourceDoc = builder.Build(dataXmlUri);

                Saxon.Api.XsltCompiler compiler = processor.NewXsltCompiler();
                // No compiled stylesheet is kept between calls, so every Transform compiles the
                // template again.
                Saxon.Api.XsltTransformer transformer = compiler.Compile(templateXmlUri).Load();
                transformer.InitialContextNode = sourceDoc;

                if (args != null)
                {
                    foreach (XsltArgument arg in args)
                    {
                        // Parameter names get an empty namespace, so the stylesheet must declare
                        // them without a prefix. Values go through Convert.ToString, so a null
                        // parameter arrives as an empty string.
                        transformer.SetParameter(new Saxon.Api.QName("", "", arg.Name), new Saxon.Api.XdmAtomicValue(Convert.ToString(arg.Parameter)));
                    }
                }

                using (StringWriter outputWriter = new StringWriter())
                {
                    Saxon.Api.Serializer outputSerializer = new Saxon.Api.Serializer();
                    outputSerializer.SetOutputWriter(outputWriter);
                    transformer.Run(outputSerializer);


                    return outputWriter.ToString();
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 以文本流给出模板与数据的转换：同上，但模板中的相对引用无基准路径可依
        /// </summary>
        public override void Transform(TextReader templateXmlReader, TextReader dataXmlReader, XsltArgumentList args, TextWriter outputWriter)
        {
            Saxon.Api.XdmNode sourceDoc = processor.NewDocumentBuilder().Build(System.Xml.XmlReader.Create(dataXmlReader));
            Saxon.Api.XsltTransformer transformer = processor.NewXsltCompiler().Compile(System.Xml.XmlReader.Create(templateXmlReader)).Load();
            transformer.InitialContextNode = sourceDoc;
            if (args != null)
            {
                foreach (XsltArgument arg in args)
                {
                    transformer.SetParameter(new Saxon.Api.QName("", "", arg.Name), new Saxon.Api.XdmAtomicValue(Convert.ToString(arg.Parameter)));
                }
            }
            Saxon.Api.Serializer outputSerializer = new Saxon.Api.Serializer();
            outputSerializer.SetOutputWriter(outputWriter);
            transformer.Run(outputSerializer);
        }
    }
}
