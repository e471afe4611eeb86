/*
 * Commands of 015 WELSAVIO CBT Resource with 033's business metadata, and of 020 DisplayView:
 * biz-resource prints an assessment code's metadata entry and its resources (instruction,
 * requirement, instruction image); package-item-view renders one item of a paper package folder
 * (Items/<item SID>/ItemTemplate.xsl over its Item.xml) through 020's XSLT item view.
 */
using System;
using System.Drawing;
using System.IO;
using TALVEVEX.WELSAVIO.CBT.Model.TestingRun;
using TALVEVEX.WELSAVIO.CBT.Resource;
using TelleRio.Biz.Model.Item;
using TelleRio.SubSystem.CBT.DisplayView.Xslt;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Item;
using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;

namespace BackEnd
{
    internal static partial class Program
    {
        private static int BizResource(string[] args)
        {
            NCRETRAssessmentBizMetadata metadata = NCRETRBizMetadata.LoadFromXml(WELSAVIOEmbeddedResource.GetBizMetadataContent()).GetAssessmentBizMetadata(args[0]);
            Console.WriteLine(metadata == null ? "no metadata" : string.Format("metadata {0}: OptionNavTo={1} MarkOccasion={2}", metadata.Code, metadata.AssNavMetadata.OptionNavTo, metadata.AssSettingMetadata.MarkOccasion));
            Console.WriteLine(WELSAVIOEmbeddedResource.GetBizAssessmentInstruction(args[0]).Trim());
            Console.WriteLine(WELSAVIOEmbeddedResource.GetBizAssessmentRequirement(args[0]).Trim());
            using (Image image = WELSAVIOEmbeddedResource.GetBizAssessmentIR(args[0]))
                Console.WriteLine("IR_WELSAVIO_{0}.png {1}x{2}", args[0], image.Width, image.Height);
            return 0;
        }

        private static int PackageItemView(string[] args)
        {
            XsltDisplayViewContext.Current.DisplayViewFileProvider = new PaperPackageDisplayViewFiles(args[0]);
            XsltDisplayViewContext.Current.XsltTransformEngine = SaxonTransformEngine.GetInstance();
            Console.WriteLine(new XsltItemDisplayView(new Item { SID = args[1] }).GetControl());
            return 0;
        }

        /// <summary>
        /// The files of a paper package folder where the XSLT views look for them: Items/&lt;SID&gt;
        /// and Pages/&lt;SID&gt; (a page's include file reaches the items as ../../Items), output in
        /// DisplayViews.
        /// </summary>
        private class PaperPackageDisplayViewFiles : IXsltDisplayViewFileProvider
        {
            private readonly string dir;
            public PaperPackageDisplayViewFiles(string dir) { this.dir = dir; }
            public string GetItemTemplateFileDirPath(string itemSID) { return Path.Combine(dir, "Items", itemSID); }
            public string GetItemDataFileDirPath(string itemSID) { return Path.Combine(dir, "Items", itemSID); }
            public string GetPageTemplateFileDirPath(string pageSID) { return Path.Combine(dir, "Pages", pageSID); }
            public string GetPageTemplateIncludeFileDirPath(string pageSID) { return Path.Combine(dir, "Pages", pageSID); }
            public string GetPageDataFileDirPath(string pageSID) { return Path.Combine(dir, "Pages", pageSID); }
            public string GetTempDisplayViewFilePath(string name) { return Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "DisplayViews")).FullName, XsltDisplayViewContext.FormatDisplayViewFileName(name)); }
            public string GetTempAttrValDisplayViewFilePath(string name) { return Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "DisplayViews")).FullName, XsltDisplayViewContext.FormatAttrValDisplayViewFileName(name)); }
        }
    }
}
