/*
 * Renders a single item on its own. The item's SID chooses, through the file provider in
 * XsltDisplayViewContext.Current, the directories of its template and data files, whose names are
 * the same for every item. GetControl runs these through the shared engine with no parameters and
 * returns the output text. Page rendering also uses this class, reading only the item's data file
 * text to merge into the page data.
 */
using System;
using System.Xml.XPath;
using System.IO;

using Saxon.Api;

using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.DisplayView;

using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.DisplayView.Item;
using TelleRio.SubSystem.CBT.Model.DisplayView.Page;
using TelleRio.SubSystem.CBT.Model.DisplayView.Environment;

using TelleRio.SubSystem.CBT.DisplayView.Xslt.Transform;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Item
{
    using Item = TelleRio.Biz.Model.Item.Item;

    public class XsltItemDisplayView : IItemDisplayView
    {
        /// <summary>
        /// The template constants come from XsltItemTemplateContent, so both classes name the same
        /// file.
        /// </summary>
        public const string FILE_TITLE_TEMPLATE = XsltItemTemplateContent.FILE_TITLE;
        public const string FILE_NAME_TEMPLATE = XsltItemTemplateContent.FILE_NAME;

        public const string FILE_TITLE_DATA = "Item";
        public const string FILE_NAME_DATA = "Item.xml";

        public const string FILE_NAME_SUFFIX_CRYP = "_cryp";

        private ItemDisplayViewFamily _viewFamily;
        private Item _item;
        private IDisplayViewProvider _viewProvider;
        private DisplayViewDataContext viewDataContext;

        #region DisplayView operations

        /// <summary>
        /// The item is ignored: every item's template is called ItemTemplate.xsl, and only the
        /// directory differs.
        /// </summary>
        public static string GetTemplateFileName(Item item)
        {
            return FILE_NAME_TEMPLATE;
        }

        public static string GetDataFileName(Item item)
        {
            return FILE_NAME_DATA;
        }

        public XsltItemDisplayView()
            : base()
        {
        }

        /// <summary>
        /// Used when only file paths or contents are needed; family and provider stay null.
        /// </summary>
        public XsltItemDisplayView(Item item)
            : this()
        {
            this.Item = item;
        }

        protected XsltTransformEngineBase GetXsltTransformEngine()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.XsltTransformEngine != null);
            return XsltDisplayViewContext.Current.XsltTransformEngine;
        }

        protected IXsltDisplayViewFileProvider GetValidDisplayViewFileProvider()
        {
            System.Diagnostics.Debug.Assert(XsltDisplayViewContext.Current.DisplayViewFileProvider != null);
            return XsltDisplayViewContext.Current.DisplayViewFileProvider;
        }


        /// <summary>
        /// Reads Item.SID, so Item must be set first. For example, a provider directory D gives D
        /// combined with ItemTemplate.xsl.
        /// </summary>
        public string GetTemplateFilePath()
        {
            return Path.Combine(GetValidDisplayViewFileProvider().GetItemTemplateFileDirPath(Item.SID), GetTemplateFileName(Item));
        }

        public string GetDataFilePath()
        {
            return Path.Combine(GetValidDisplayViewFileProvider().GetItemDataFileDirPath(Item.SID), GetDataFileName(Item));
        }

        public string LoadTemplateFileContent()
        {
            return FileHelper.ReadText(this.GetTemplateFilePath());
        }

        /// <summary>
        /// Returns the raw XML text, which XsltPageDisplayView adds to the page data as is.
        /// </summary>
        public string LoadDataFileContent()
        {
            return FileHelper.ReadText(this.GetDataFilePath());
        }

        #endregion

        #region IItemDisplayView Members

        public ItemDisplayViewFamily ItemDisplayViewFamily
        {
            get
            {
                return _viewFamily;
            }
            set
            {
                _viewFamily = value;
            }
        }

        public Item Item
        {
            get
            {
                return _item;
            }
            set
            {
                _item = value;
            }
        }

        public IDisplayViewProvider ViewProvider
        {
            get
            {
                return _viewProvider;
            }
            set
            {
                _viewProvider = value;
            }
        }

        public DisplayViewDataContext ViewDataContext
        {
            get
            {
                return viewDataContext;
            }
            set
            {
                this.viewDataContext = value;
            }
        }

        /// <summary>
        /// Unlike the page view, this returns the transformed text itself rather than a file path.
        /// A null Item gives an empty string; otherwise both files are loaded from disk by URI, and
        /// the empty argument list passes no parameters.
        /// </summary>
        public object GetControl()
        {
            if (this.Item == null)
            {
                return string.Empty;
            }

            return this.GetXsltTransformEngine().Transform(new Uri(this.GetTemplateFilePath()), new Uri(this.GetDataFilePath()), new XsltArgumentList());
        }

        #endregion

        
    }
}
