/*
 * Represents one sub-question and renders it to HTML. It takes an XSLT shell from its Family, or
 * from an embedded resource chosen by FamilyCode when Family is null. ItemTemplateGenerator turns
 * that shell into a full stylesheet, which Saxon runs over the XML that SubItemSerializer produces
 * from the object. ResetPlainText stores the plain-text form of that HTML in PlainText, and Clone
 * copies the object by serializing and deserializing it. FamilyCode must be one of the handled
 * codes before ToHtml, ResetPlainText or GetTemplate is called, or GetTemplate throws.
 */
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Item.SubItemAssets;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Biz.Model.Item.SubItemFamilys.ChoiceSubItems;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using Saxon.Api;
using System.Xml;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 小题
    /// </summary>
    public class SubItem : Attribute.IAttributeValsOwner
    {
        private int seq;
        /// <summary>
        /// 小题序号
        /// </summary>
        public int Seq { get => seq; set => seq = value; }

        private string itemSID;
        /// <summary>
        /// 小题通用编号,仅用在小题题干包含前端交互元素的情形下。
        /// </summary>
        public string ItemSID { get => itemSID; set => itemSID = value; }

        private string body;
        /// <summary>
        /// 题干Html，格式为[小题交互选项视图是替代结果令牌'{SID}'] + [小题交互选项设置区的Html]
        /// 注意！当出现题干Html和交互选项设置区的Html中都包含Body内容的时候，会导致最终生成xsl转换失败！这需要在编辑题型的code中加以避免！
        ///  <br/>
        /// 当前并不存储完整的'&lt;div&gt;...&lt;/div&gt;', 因为不需要让编辑人员在题干编辑区重新制定选项视图的外围'&lt;div&gt;...&lt;/div&gt;'，
        /// 而且，当需要让他们编辑一个完整div时，还需要在这个div外围包裹另一个div，这样样式会有所不同，
        /// 所以，综合考虑(将div作为item视图的统一包裹元素（在自动生成其item的xsl时包裹它），使编辑人员不用感知和编辑div)下，
        /// 选择小题选项区的div内容，而不是包裹它的div:
        /// <div class="base option id-RA_{Seq}" style="border: none;">{小题选项区全部内容}</div>
        /// </summary>
        public string Body { get => body; set => body = value; }

        private string tip;
        /// <summary>
        /// 做题提示,显示在样例（不往提交服务器）
        /// </summary>
        public string Tip { get => tip; set => tip = value; }
        private string memo;
        /// <summary>
        /// 备忘录
        /// </summary>
        public string Memo { get => memo; set => memo = value; }
        private string sid;
        /// <summary>
        /// 小题标识
        /// </summary>
        public string SID { get => sid; set => sid = value; }
        private string familyCode;
        /// <summary>
        /// 小题的族
        /// </summary>
        public string FamilyCode { get => familyCode; set => familyCode = value; }
        private string plainText;
        /// <summary>
        /// 小题的puretext（不含视图，含格式化的******标记）
        /// </summary>
        public string PlainText { get => plainText; set => plainText = value; }
        private int itemViewSeq;
        /// <summary>
        /// 小题视图显示顺序号（显示属性，默认为1）
        /// </summary>
        public int ItemViewSeq { get => itemViewSeq; set => itemViewSeq = value; }


        private Item item;
        /// <summary>
        /// 所属题目
        /// </summary>
        public virtual Item Item { get => item; set => item = value; }

        private ICollection<Interaction> interactions;
        /// <summary>
        /// 小题交互
        /// </summary>
        public virtual ICollection<Interaction> Interactions { get => interactions; set => interactions = value; }

        private SubItemFamily family;
        /// <summary>
        /// 小题的族
        /// </summary>
        public virtual SubItemFamily Family { get => family; set => family = value; }

        private ICollection<AttributeVal> attributeVals;
        /// <summary>
        /// 小题的属性
        /// </summary>
        public virtual ICollection<AttributeVal> AttributeVals { get => attributeVals; set => attributeVals = value; }

        private ICollection<ItemMark> mark;
        /// <summary>
        /// 小题的标记
        /// </summary>
        public virtual ICollection<ItemMark> Mark { get => mark; set => mark = value; }

        /// <summary>
        /// Each new instance gets a fresh GUID-based SID, a view sequence of 1, and empty
        /// collections. A sub-question built this way can be serialized at once without null checks
        /// on these members, unless a setter later replaces them.
        /// </summary>
        public SubItem()
        {
            this.SID = Identifier.Format(Guid.NewGuid());
            this.ItemViewSeq = 1;
            this.Attributes = new AttributeList();
            this.Interactions = new HashSet<Interaction>();
            this.AttributeVals = new HashSet<AttributeVal>();
            this.Mark = new HashSet<ItemMark>();
        }

        private AttributeList attributes;
        /// <summary>
        /// (拓展方及其关联的)属性列表
        /// </summary>
        public AttributeList Attributes { get => attributes; protected set => attributes = value; }

        /// <summary>
        /// Runs the full ToHtml rendering, so it needs a handled FamilyCode and a template that
        /// compiles, and then strips the markup. No setter here updates PlainText, so call this
        /// again after Body or other serialized data change.
        /// </summary>
        public void ResetPlainText()
        {
            string plainHtml = this.ToHtml();
            this.PlainText = plainHtml == null ? null : plainHtml.ToHtmlPlainText();
        }


        /// <summary>
        /// 根据子型号获得小题模板。
        /// 模板分两种，一种导出物，一种其他模板片段。
        /// </summary>
        /// <returns></returns>
        public string GetTemplate()
        {
            string templateShell = null;

            // A Family's own TemplateShell takes precedence, and the embedded resource is read
            // only when Family is null.
            if (this.Family != null)
            {
                //模板片段
                templateShell = this.Family.TemplateShell;
            }
            else
            {
                templateShell = GetSubItemTemplateShellXslByFamilyCode(this.FamilyCode);
            }

            //生成完整模板
            switch (this.FamilyCode)
            {
                // The generator is picked by FamilyCode, not by Family, so FamilyCode must be set
                // even when Family is. Only codes 02 and 06 also pass Body, and any other code
                // reaches the default and throws NotImplementedException. Example: FamilyCode 03
                // with no Family loads EssayItemShell.xsl, then passes that text with SID to
                // GenEssaySubItemTemplate.
                case "01":
                    return ItemTemplateGenerator.GenChoiceSubItemTemplate(templateShell, this.SID);
                case "02":
                    return ItemTemplateGenerator.GenClozeSubItemTemplate(templateShell, this.Body, this.SID);
                case "03":
                    return ItemTemplateGenerator.GenEssaySubItemTemplate(templateShell, this.SID);
                case "04":
                    return ItemTemplateGenerator.GenDiagramSubItemTemplate(templateShell, this.SID);
                case "06":
                    return ItemTemplateGenerator.GenGapMatchSubItemTemplate(templateShell, this.Body, this.SID);
                case "05":
                    return ItemTemplateGenerator.GenFileOperationSubItemTemplate(templateShell, this.SID);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// 根据小题族编号获得小题模板shell的xsl，中部区域模板为空值。
        /// </summary>
        /// <param name="subItemFamilyCode"></param>
        /// <returns></returns>
        private static string GetSubItemTemplateShellXslByFamilyCode(string subItemFamilyCode)
        {
            string filename = null;
            switch (subItemFamilyCode)
            {
                case "01":
                    filename = "ChoiceItemShell";
                    break;
                case "02":
                    filename = "ClozeItemShell";
                    break;
                case "03":
                    filename = "EssayItemShell";
                    break;
                case "04":
                    filename = "DiagramItemShell";
                    break;
                case "06":
                    filename = "GapMatchItemShell";
                    break;
                case "05":
                    filename = "FileOperationsItemShell";
                    break;
            }

            // A code not listed above leaves filename null, so the method returns null without
            // loading the assembly or reading any resource.
            if (filename != null)
            {
                string xsl = null;
                // The resource name is the assembly's simple name plus the folder path. For
                // example, code "02" gives
                // "TelleRio.Biz.Model.Item.SubItemTemplates.ClozeItemShell.xsl". The file is
                // read again on every call.
                var type = Assembly.Load("TelleRio.Biz.Model");

                using (var stream = type.GetManifestResourceStream(type.GetName().Name + ".Item.SubItemTemplates." + filename + ".xsl"))
                using (var sr = new StreamReader(stream))
                {
                    // The whole shell is read as text and returned unchanged;
                    // ItemTemplateGenerator fills in the middle region afterwards.
                    xsl = sr.ReadToEnd();
                }

                return xsl;
            }

            return null;
        }

        /// <summary>
        /// 将模板和本对象，转换为html文本
        /// </summary>
        /// <returns></returns>
        public string ToHtml()
        {
            SubItemSerializer itemSerializer = new SubItemSerializer();
            // The sub-question becomes the XML source document that the generated stylesheet
            // transforms.
            string itemXml = itemSerializer.Serialize(this, null, null);

            // Both readers get a fixed localhost base URI, and their XmlResolver is set to null so
            // no external DTD or entity referenced by the XML or the stylesheet is fetched.
            XmlTextReader xtmlSourceReader = new XmlTextReader("http://localhost/baseuri.xml", new StringReader(itemXml));
            xtmlSourceReader.XmlResolver = null;
            XmlTextReader xtmlTransferReader = new XmlTextReader("http://localhost/baseuri.xsl", new StringReader(this.GetTemplate()));
            xtmlTransferReader.XmlResolver = null;

            // A new Saxon Processor is created and the stylesheet compiled on every call, so each
            // render pays the full compile cost.
            Processor processor = new Processor();

            DocumentBuilder sourceCmptDoc = processor.NewDocumentBuilder();
            XdmNode source = sourceCmptDoc.Build(xtmlSourceReader);

            XsltCompiler transfercmp = processor.NewXsltCompiler();
            XsltExecutable exp = transfercmp.Compile(xtmlTransferReader);

            XsltTransformer transformer = exp.Load();
            // The built document node of the serialized sub-question is the context node, so the
            // stylesheet's paths are evaluated against the SubItemSerializer output.
            transformer.InitialContextNode = source;

            Serializer serializer = new Serializer();
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.SetOutputStream(ms);
                transformer.Run(serializer);

                // The transform leaves the stream at its end, so without rewinding ReadToEnd would
                // return an empty string.
                ms.Position = 0;
                StreamReader sr = new StreamReader(ms);

                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// 获得契约标识
        /// </summary>
        /// <returns></returns>
        public string GetContractSID()
        {
            // Returns the same value as SID, so assigning SID also changes this contract identity.
            return this.SID;
        }

        /// <summary>
        /// 克隆自己
        /// </summary>
        /// <returns></returns>
        public virtual SubItem Clone()
        {
            // The copy is rebuilt from XML, so it holds only what SubItemSerializer writes and
            // reads back, as new objects rather than references shared with this instance.
            SubItemSerializer itemSerializer = new SubItemSerializer();
            string itemXml = itemSerializer.Serialize(this, null, null);
            return itemSerializer.DeSerialize(itemXml);
        }
    }
}
