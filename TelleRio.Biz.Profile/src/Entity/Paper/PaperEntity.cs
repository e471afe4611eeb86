/*
 * Maps paper-related model objects to XML-serializable profile entities and back. Each entity
 * class pairs a From method with a To method. The From method copies a model object's fields and
 * converts its children through each child entity's own From method. The To method rebuilds the
 * model object the same way in reverse. PFPaper, PFPaperItem and PFPaperDisplayView also offer
 * Serialize and Deserialize, which pass the whole entity tree to ProfileSerializer as XML.
 * Converting a paper back needs an item source, and converting a display view needs family
 * collections, because the child conversions that rebuild the item pool and the item and page
 * views use them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Diagnostics;
using TelleRio.Biz.Profile.Entity.Item;
using TelleRio.Biz.Profile.Entity.Paper.Page;
using TelleRio.Biz.Profile.Entity.Paper.Struct;
using TelleRio.Biz.Profile.Entity.Paper.Item;
using TelleRio.Biz.Profile.Entity.Paper.Timeline;
using TelleRio.Biz.Profile.Entity.Paper.Timing;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Biz.Profile.Entity.Paper.SectionSheet.UI;
using TelleRio.Biz.Profile.Entity.Paper.DisplayView;
using TelleRio.Biz.Profile.Entity.Attribute;

namespace TelleRio.Biz.Profile.Entity.Paper {
    /// <summary>
    /// Root entity for a whole paper. The five identity and validity fields are written as XML
    /// attributes, and the item pool and attribute values are written as child elements.
    /// </summary>
    [XmlRoot]
    [XmlType("Paper")]
    public class PFPaper {
        #region 属性

        [XmlAttribute]
        public string SID;
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string Code;
        [XmlAttribute]
        public DateTime EffectiveBeginTime;
        [XmlAttribute]
        public DateTime EffectiveEndTime;

        #endregion


        #region 构造器

        public PFPaper() {
        }

        /// <summary>
        /// Chains to the parameterless constructor, which leaves ItemPool and AttrValues at their
        /// field initializers: an empty pool and an empty list.
        /// </summary>
        public PFPaper(string sid, string name, string code, 
            DateTime effectiveBeginTime, DateTime effectiveEndTime)
            :this() {
            SID = sid;
            Name = name;
            Code = code;
            EffectiveBeginTime = effectiveBeginTime;
            EffectiveEndTime = effectiveEndTime;
        }

        #endregion


        #region 引用

        /// <summary>
        /// Starts as an empty pool, so a newly built entity has one before FromPaper replaces it.
        /// </summary>
        [XmlElement]
        public PFItemPool ItemPool = new PFItemPool();

        [XmlArray]
        public List<PFAttributeValueEntry> AttrValues = new List<PFAttributeValueEntry>();

        #endregion


        #region 序列化与反序列化

        /// <summary>
        /// Passes the five scalar fields to the constructor, then converts the item pool. Each
        /// attribute value entry is converted and appended in the order EnumAttributeValueEntries
        /// yields them.
        /// </summary>
        public static PFPaper FromPaper(Model.Paper.TransferPaper paper) {
            PFPaper pfPaper = new PFPaper(paper.SID, paper.Name, paper.Code, 
                paper.EffectiveBeginTime, paper.EffectiveEndTime);

            pfPaper.ItemPool = PFItemPool.FromItemPool(paper.ItemPool);
            foreach (var item in paper.AttrValues.EnumAttributeValueEntries()) {
                pfPaper.AttrValues.Add(PFAttributeValueEntry.FromAttributeValueEntry(item));
            }

            return pfPaper;
        }

        /// <summary>
        /// Reverse of FromPaper, and the item source is passed only to the item pool conversion.
        /// Each stored attribute entry is handed to SetAttributeValueEntry in list order, so how
        /// repeated attributes end up depends on that method.
        /// </summary>
        public static Model.Paper.TransferPaper ToPaper(PFPaper pfPaper, Model.Item.Source.IItemSource itemSource) {
            Model.Paper.TransferPaper paper = new Model.Paper.TransferPaper(pfPaper.SID, pfPaper.Name, pfPaper.Code, 
                pfPaper.EffectiveBeginTime, pfPaper.EffectiveEndTime);

            paper.ItemPool = PFItemPool.ToItemPool(pfPaper.ItemPool, itemSource);
            foreach (var item in pfPaper.AttrValues) {
                paper.AttrValues.SetAttributeValueEntry(PFAttributeValueEntry.ToAttributeValueEntry(item));
            }

            return paper;
        }

        /// <summary>
        /// Only parses XML text into the entity tree; call ToPaper afterwards to get the model
        /// paper.
        /// </summary>
        public static PFPaper Deserialize(string text) {
            return Biz.Profile.ProfileSerializer.DeserializeXml<PFPaper>(text);
        }

        public static string Serialize(PFPaper obj) {
            return Biz.Profile.ProfileSerializer.SerializeXml<PFPaper>(obj);
        }

        #endregion
    }
}
namespace TelleRio.Biz.Profile.Entity.Paper.Item {
    /// <summary>
    /// Holds only a list of item families, and unlike PFPaper it needs no item source to convert
    /// back.
    /// </summary>
    [XmlType("PaperItem")]
    public class PFPaperItem {
        #region 引用

        [XmlArray]
        public List<PFItemFamily> ItemFamilies = new List<PFItemFamily>();

        #endregion


        #region 序列化与反序列化

        public static PFPaperItem FromPaperItem(Model.Paper.Item.PaperItem paperItem) {
            PFPaperItem pfPaperItem = new PFPaperItem();

            foreach (var itemFamily in paperItem.ItemFamilies) {
                pfPaperItem.ItemFamilies.Add(PFItemFamily.FromItemFamily(itemFamily));
            }

            return pfPaperItem;
        }

        /// <summary>
        /// Registers each converted family with the model's ItemFamilies through Regist, in stored
        /// order.
        /// </summary>
        public static Model.Paper.Item.PaperItem ToPaperItem(PFPaperItem pfPaperItem) {
            Model.Paper.Item.PaperItem paperItem = new Model.Paper.Item.PaperItem();

            foreach (PFItemFamily pfItemFamily in pfPaperItem.ItemFamilies) {
                paperItem.ItemFamilies.Regist(PFItemFamily.ToItemFamily(pfItemFamily));
            }

            return paperItem;
        }

        public static PFPaperItem Deserialize(string text) {
            return Biz.Profile.ProfileSerializer.DeserializeXml<PFPaperItem>(text);
        }

        public static string Serialize(PFPaperItem obj) {
            return Biz.Profile.ProfileSerializer.SerializeXml<PFPaperItem>(obj);
        }

        #endregion
    }

    /// <summary>
    /// Stores a selector as its family code plus the selector's own string form, so it can be
    /// rebuilt without knowing the concrete selector type.
    /// </summary>
    [XmlType("ItemSetSelector")]
    public class PFItemSetSelector {
        #region 属性

        [XmlElement]
        public string FamilyCode;
        [XmlElement]
        public string Content;

        #endregion


        #region 构造器

        public PFItemSetSelector() {
        }

        public PFItemSetSelector(string familyCode, string content) {
            this.FamilyCode = familyCode;
            this.Content = content;
        }

        #endregion


        #region 序列化与反序列化

        /// <summary>
        /// The family code is read from GetFamily(), so the selector must have a family. The
        /// Debug.Assert checks for null input only in debug builds.
        /// </summary>
        public static PFItemSetSelector FromItemSetSelector(Biz.Model.Paper.Item.IItemSetSelector itemSetSelector) {
            Debug.Assert(itemSetSelector != null);

            return new PFItemSetSelector(itemSetSelector.GetFamily().Code, itemSetSelector.SaveToString());
        }

        /// <summary>
        /// Both stored strings go to ItemSetSelectorFactory.MakeFromString, which takes the family
        /// code together with the content. A selector saved by FromItemSetSelector round-trips
        /// through its SaveToString output and this call.
        /// </summary>
        public static Biz.Model.Paper.Item.IItemSetSelector ToItemSetSelector(PFItemSetSelector pfItemSetSelector) {
            return Biz.Model.Paper.Item.ItemSetSelectorFactory.MakeFromString(
                pfItemSetSelector.FamilyCode, pfItemSetSelector.Content);
        }

        #endregion
    }
}
namespace TelleRio.Biz.Profile.Entity.Paper.SectionSheet.UI {
    /// <summary>
    /// Section sheet entity: SID and Name as elements, plus a list of section struct refers that
    /// are each converted through PFSectionStructReferBase.
    /// </summary>
    [XmlType("PFUISectionSheet")]
    public class PFUISectionSheet {
        #region 属性

        [XmlElement]
        public string SID;
        [XmlElement]
        public string Name;

        #endregion


        #region 构造器

        public PFUISectionSheet() {
        }

        public PFUISectionSheet(string sid, string name) {
            this.SID = sid;
            this.Name = name;
        }

        #endregion


        #region 引用

        [XmlArray]
        public List<PFSectionStructReferBase> SectionStructRefers = new List<PFSectionStructReferBase>();

        #endregion


        #region 序列化与反序列化

        /// <summary>
        /// Each refer from GetSectionStructRefers is cast to SectionStructReferBase before
        /// conversion, so an element of any other type makes the cast throw InvalidCastException.
        /// Refers are added in enumeration order.
        /// </summary>
        public static PFUISectionSheet FromUISectionSheet(Biz.Model.Paper.SectionSheet.UI.UISectionSheet uiSectionSheet) {
            Debug.Assert(uiSectionSheet != null);

            PFUISectionSheet pfUISectionSheet = new PFUISectionSheet(uiSectionSheet.SID, uiSectionSheet.Name);

            foreach (var sectionStructRefer in uiSectionSheet.GetSectionStructRefers()) {
                pfUISectionSheet.SectionStructRefers.Add(
                    PFSectionStructReferBase.FromSectionStructRefer((Biz.Model.Paper.Struct.Section.Refer.SectionStructReferBase)sectionStructRefer));
            }

            return pfUISectionSheet;
        }

        /// <summary>
        /// Builds the sheet from SID and Name, then adds each converted refer in stored order
        /// through AddSectionStructRefer.
        /// </summary>
        public static Biz.Model.Paper.SectionSheet.UI.UISectionSheet ToUISectionSheet(PFUISectionSheet pfUISectionSheet) {
            Debug.Assert(pfUISectionSheet != null);

            Biz.Model.Paper.SectionSheet.UI.UISectionSheet uiSectionSheet = 
                new Biz.Model.Paper.SectionSheet.UI.UISectionSheet(pfUISectionSheet.SID, pfUISectionSheet.Name);

            foreach (var pfSectionStructRefer in pfUISectionSheet.SectionStructRefers) {
                uiSectionSheet.SectionStructRefers.AddSectionStructRefer(
                    PFSectionStructReferBase.ToSectionStructRefer(pfSectionStructRefer));
            }

            return uiSectionSheet;
        }

        #endregion
    }
}
namespace TelleRio.Biz.Profile.Entity.Paper.DisplayView {
    /// <summary>
    /// Holds the three parts of a paper's display view: a general setting, an item view and a page
    /// view, each with its own entity converter.
    /// </summary>
    [XmlType("PaperDisplayView")]
    public class PFPaperDisplayView {
        #region 属性

        [XmlElement]
        public PFDisplayViewSettingBase DisplayViewSetting;
        [XmlElement]
        public PFPaperItemDisplayView ItemDisplayView;
        [XmlElement]
        public PFPaperPageDisplayView PageDisplayView;

        #endregion


        #region 构造器

        public PFPaperDisplayView() {
        }

        public PFPaperDisplayView(PFDisplayViewSettingBase displayViewSetting,
            PFPaperItemDisplayView itemDisplayView, PFPaperPageDisplayView pageDisplayView) {
            this.DisplayViewSetting = displayViewSetting;
            this.ItemDisplayView = itemDisplayView;
            this.PageDisplayView = pageDisplayView;
        }

        #endregion


        #region 序列化与反序列化

        /// <summary>
        /// Converts all three parts at once. None of them is checked for null here, so a null part
        /// is passed straight to its converter.
        /// </summary>
        public static PFPaperDisplayView FromPaperDisplayView(Biz.Model.Paper.DisplayView.PaperDisplayView paperDisplayView) {
            Debug.Assert(paperDisplayView != null);

            return new PFPaperDisplayView(
                PFDisplayViewSettingBase.FromDisplayViewSetting(paperDisplayView.DisplayViewSetting),
                PFPaperItemDisplayView.FromPaperItemDisplayView(paperDisplayView.ItemDisplayView),
                PFPaperPageDisplayView.FromPaperPageDisplayView(paperDisplayView.PageDisplayView));
        }

        /// <summary>
        /// The four collections are split between the two views. Item families and item display
        /// view families go to the item view conversion, and page families and page display view
        /// families go to the page view conversion; the setting needs neither.
        /// </summary>
        public static Biz.Model.Paper.DisplayView.PaperDisplayView ToPaperDisplayView(
            PFPaperDisplayView pfPaperDisplayView,
            Model.Item.ItemFamily.ItemFamilyCollection itemFamilies, 
            Model.Paper.DisplayView.ItemDisplayViewFamily.ItemDisplayViewFamilyCollection itemDisplayViewFamilies,
            Model.Paper.Page.PageFamily.PageFamilyCollection pageFamilies, 
            Model.Paper.DisplayView.PageDisplayViewFamily.PageDisplayViewFamilyCollection pageDisplayViewFamilies) {
            Debug.Assert(pfPaperDisplayView != null);

            return new Biz.Model.Paper.DisplayView.PaperDisplayView(
                PFDisplayViewSettingBase.ToDisplayViewSetting(pfPaperDisplayView.DisplayViewSetting),
                PFPaperItemDisplayView.ToPaperItemDisplayView(
                    pfPaperDisplayView.ItemDisplayView,
                    itemFamilies,
                    itemDisplayViewFamilies),
                PFPaperPageDisplayView.ToPaperPageDisplayView(
                    pfPaperDisplayView.PageDisplayView,
                    pageFamilies,
                    pageDisplayViewFamilies));
        }

        public static PFPaperDisplayView Deserialize(string text) {
            return Biz.Profile.ProfileSerializer.DeserializeXml<PFPaperDisplayView>(text);
        }

        public static string Serialize(PFPaperDisplayView obj) {
            return Biz.Profile.ProfileSerializer.SerializeXml<PFPaperDisplayView>(obj);
        }

        #endregion
    }
}
