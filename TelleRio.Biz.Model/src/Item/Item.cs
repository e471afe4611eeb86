/*
 * Represents an item built from sub-items that each hold interactions, with marking entries,
 * resources and attribute values. The constructor gives every item a new SID and empty
 * collections. When a family code is given, it may also seed one preset sub-item. The template is
 * built from an XSL shell, taken from the loaded Family or else read from an embedded resource
 * chosen by FamilyCode, together with SID and SubCount. The lookup methods scan SubItems and then
 * each sub-item's Interactions in enumeration order, or scan Mark entries for a mark standard
 * whose capture points include an interaction SID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// With [Serializable], every field value must itself be serializable when a formatter that
    /// honors the attribute is used, including whatever object is stored in AttributeSetTag.
    /// </summary>
    [Serializable]
    public class Item : IAttributeValsOwner
    {
        /// <summary>
        /// Leaves no collection null except TestSyllabusUsingHistory, and leaves FamilyCode null,
        /// so GetTemplate on such an item finds no shell unless Family is set.
        /// </summary>
        public Item()
        {
            this.SID = Identifier.Format(Guid.NewGuid());
            this.SubCount = 0;
            this.AttributeVals = new HashSet<AttributeVal>();
            this.SubItems = new HashSet<SubItem>();
            this.Resources = new HashSet<ItemResource>();
            this.Mark = new HashSet<ItemMark>();
            this.AttributeSet = new AttributeSetInfo();
            this.Lib = new LibInfo();
            this.Creator = new UserInfo();
            this.Modifier = new UserInfo();
            this.Attributes = new AttributeList();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so SID and SubItems already exist before
        /// a preset sub-item is added.
        /// </summary>
        public Item(string familyCode)
            : this()
        {
            if (familyCode == null)
            {
                throw new ArgumentNullException("familyCode");
            }

            this.FamilyCode = familyCode;

            SubItem subItem = null;
            // Only codes listed in ForbidNewSubFamliyCodes get a preset sub-item with Seq 1 and a
            // back-reference to this item; any other code starts with no sub-items and SubCount 0.
            if (ItemFamilyCodes.ForbidNewSubFamliyCodes.Contains(FamilyCode))
            {
                // 子题数量不能改变的题型，初始化一个大题
                subItem = new SubItem {Item = this, Seq = 1};
            }

            if (subItem != null)
            {
                // The sub-item's family code can differ from the item's: these four item codes all
                // map to sub code "01" with one choice interaction.
                if (FamilyCode == "01"
                    || FamilyCode == "07"
                    || FamilyCode == "08"
                    || FamilyCode == "10")
                {
                    // 选择题
                    subItem.FamilyCode = "01";
                    // MaxChoices is 2 only for "08"; for example, "07" yields 1.
                    var choiceInteraction = new ChoiceInteraction
                    {
                        Body = string.Empty,
                        MaxChoices = FamilyCode == "08" ? 2 : 1,
                        Seq = 1
                    };

                    // 判断题类型
                    if (FamilyCode == "10")
                    {
                        // For "10", random sorting is switched off and two fixed simple choices
                        // are added, both passed false as the second argument.
                        choiceInteraction.AllowRandomSort = false;
                        choiceInteraction.AddSimpleChoice(
                            new ChoiceInteraction.SimpleChoice {Body = "正确"}, false);
                        choiceInteraction.AddSimpleChoice(
                            new ChoiceInteraction.SimpleChoice {Body = "错误"}, false);
                    }

                    subItem.Interactions.Add(choiceInteraction);
                }
                else if (FamilyCode == "12")
                {
                    // Item code "12" maps to sub code "06" and gets one gap-match interaction with
                    // empty blockquote and gap text.
                    subItem.FamilyCode = "06";
                    var gapMatchInteraction = new GapMatchInteraction
                    {
                        Blockquote = string.Empty,
                        GapTextXml = string.Empty,
                        Seq = 1
                    };
                    subItem.Interactions.Add(gapMatchInteraction);
                }
                else if (FamilyCode == "11")
                {
                    // Item code "11" maps to sub code "05", with no interaction added.
                    subItem.FamilyCode = "05";
                }
                else
                {
                    // Any other code in the forbid list maps to sub code "02", with no interaction
                    // added.
                    subItem.FamilyCode = "02";
                }

                this.SubItems.Add(subItem);
            }

            // SubCount is assigned only in the constructors, so sub-items added later leave it
            // unchanged; GetTemplate reads SubCount, not SubItems.Count.
            this.SubCount = this.SubItems.Count;
        }

        /// <summary>
        /// 题目的备注。如果为null，则出题人没有对该道题目设置任何备注；否则为出题人填写的备注信息
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 题型分类
        /// </summary>
        public string FamilyCode { get; set; }

        /// <summary>
        /// 题型名称
        /// </summary>
        public string FamilyName
        {
            get
            {
                // Null whenever Family has not been set, even if FamilyCode has a value.
                return Family == null ? null : Family.Name;
            }
        }

        /// <summary>
        /// 标识符
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// 题目编码，用于实现跨系统交互
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 最近修改时间
        /// </summary>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// 题目正文
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 是否已设置模板
        /// </summary>
        public bool HasTemplate
        {
            // Each read runs the whole of GetTemplate, which may load an embedded resource and
            // generate the template, so this property is not cheap.
            get
            {
                // 只要能获取模板就是认为设置了模板
                return GetTemplate() != null;
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 纯文本信息。用于全文索引
        /// </summary>
        public string PlainText { get; set; }

        /// <summary>
        /// 小题数目
        /// </summary>
        public int SubCount { get; set; }

        /// <summary>
        /// 题目总分
        /// </summary>
        public decimal FullMarks { get; set; }

        /// <summary>
        /// 题目帮助，主要用于画面考生考试的话，提供帮助信息
        /// </summary>
        public string Help { get; set; }

        public string DomainSID { get; set; }

        /// <summary>
        /// Holds the serialized template configuration. Changes to an object obtained from
        /// GetTemplateConfig are kept only once it is passed back to SetTemplateConfig, which
        /// replaces this string.
        /// </summary>
        public string TemplateConfigXml { get; set; }
        /// <summary>
        /// Untyped slot read back through GetAttributeSetTagByType, which casts it to the requested
        /// type.
        /// </summary>
        public object AttributeSetTag;

        public LibInfo Lib { get; set; }

        public UserInfo Creator { get; set; }

        public UserInfo Modifier { get; set; }

        /// <summary>
        /// 获取题目的模板配置对象
        /// </summary>
        /// <returns></returns>
        public ItemTemplateConfig GetTemplateConfig()
        {
            // A null string means no custom configuration, and null is returned without
            // deserializing.
            if (TemplateConfigXml == null) return null;
            return ItemTemplateConfig.Deserialize(TemplateConfigXml);
        }

        /// <summary>
        /// 设置题目的模板配置内容。传null则清除自定义配置。
        /// </summary>
        /// <param name="templateConfig"></param>
        public void SetTemplateConfig(ItemTemplateConfig templateConfig)
        {
            // Passing null clears the stored configuration, so GetTemplateConfig then returns
            // null.
            TemplateConfigXml = templateConfig == null ? null : templateConfig.Serialize();
        }

        /// <summary>
        /// 获取题目的模板
        /// </summary>
        /// <param name="viewSeq">视图序号，默认为1</param>
        /// <returns></returns>
        public string GetTemplate(int viewSeq = 1)
        {
            // A loaded Family takes precedence; the FamilyCode lookup is used only when Family is
            // null. A null shell is still passed on to the generator.
            string itemTemplateShell = null;
            if (Family != null)
            {
                itemTemplateShell = Family.TemplateShell;
            }
            else
            {
                itemTemplateShell = GetItemTemplateShellXslByFamilyCode(this.FamilyCode);    
            }
            
            // SID is already a string, so ToString throws NullReferenceException if SID has been
            // set to null.
            return ItemTemplateGenerator.GenItemTemplate(itemTemplateShell,SID.ToString(), SubCount, viewSeq);
        }

        /// <summary>
        /// Maps a family code to an embedded XSL resource name, for example "03" to
        /// "TelleRio.Biz.Model.Item.ItemTemplates.ClozeItemShell.xsl". Code "12", which the
        /// constructor can seed, and any unlisted or null code return null.
        /// </summary>
        private static string GetItemTemplateShellXslByFamilyCode(string itemFamilyCode)
        {
            string templateShell = null;
            switch (itemFamilyCode)
            {
                case "01":
                case "07":
                case "08":
                case "10":
                    templateShell = "ChoiceItemShell";
                    break;


                case "02":
                case "03":
                    templateShell = "ClozeItemShell";
                    break;


                case "04":
                    templateShell = "ReadingItemShell";
                    break;


                case "05":
                    templateShell = "EssayItemShell";
                    break;


                case "06":
                    templateShell = "DocEditItemShell";
                    break;

                case "11":
                    templateShell = "FileOperationsItemShell";
                    break;

                case "09":
                    templateShell = "CompositeItemShell";
                    break;

            }
            if(templateShell!=null)
            {
                string item = null;
                // The assembly is loaded by name on every call. If the resource name is not found,
                // GetManifestResourceStream returns null and the StreamReader constructor throws
                // ArgumentNullException.
                using (
                    Stream templateShellRead = Assembly.Load("TelleRio.Biz.Model").GetManifestResourceStream( "TelleRio.Biz.Model.Item.ItemTemplates." + templateShell + ".xsl"))
                {
                    using (StreamReader strReader = new StreamReader(templateShellRead))
                    {
                        item = strReader.ReadToEnd();
                    }
                }
                return item;
            }
            else
            {
                return null;
            }
            
        }

        /// <summary>
        /// 根据题型等信息，表达题目的唯一性
        /// </summary>
        /// <returns></returns>
        public string GetContractSID()
        {
            // Returns SID unchanged; the family code plays no part in the result.
            return SID;
        }

        /// <summary>
        /// 根据Interaction的SID查找Interaction
        /// </summary>
        /// <param name="interactionSID"></param>
        /// <returns></returns>
        public Interaction GetInteractionByInteractionSID(string interactionSID)
        {
            // Returns the first match in enumeration order. Because string.Equals treats two nulls
            // as equal, a null argument matches an interaction whose SID is null.
            foreach (SubItem subItem in this.SubItems)
            {
                foreach (Interaction interaction in subItem.Interactions)
                {
                    if (string.Equals(interaction.SID, interactionSID))
                    {
                        return interaction;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 根据interactionSID获取所属SubItem
        /// </summary>
        /// <param name="interactionSID"></param>
        /// <returns></returns>
        public SubItem GetSubItemByInteractionSID(string interactionSID)
        {
            // Same scan as GetInteractionByInteractionSID, but it returns the owning sub-item
            // instead of the interaction.
            foreach (SubItem subItem in this.SubItems)
            {
                foreach (Interaction interaction in subItem.Interactions)
                {
                    if (string.Equals(interaction.SID, interactionSID))
                    {
                        return subItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 根据interactionSID获取所属SubItem的序号
        /// </summary>
        /// <param name="interactionSID"></param>
        /// <returns></returns>
        public int GetSubItemSeqByInteractionSID(string interactionSID)
        {
            SubItem subItem = GetSubItemByInteractionSID(interactionSID);
            // int.MinValue marks "not found", because a real Seq, such as the 1 given by the
            // constructor, can be a small number.
            return subItem != null ? subItem.Seq : int.MinValue;
        }

        /// <summary>
        /// 获取题项
        /// </summary>
        /// <returns></returns>
        public List<T> GetInteractionsByType<T>() where T : Interaction
        {
            List<T> interactions = new List<T>();
            foreach (SubItem subItem in this.SubItems)
            {
                foreach (Interaction interaction in subItem.Interactions)
                {
                    // A null entry fails the is test and is skipped; T is constrained to a class,
                    // so the as cast cannot fail after the check.
                    if (interaction is T)
                    {
                        interactions.Add(interaction as T);
                    }
                }
            }
            return interactions;
        }
        /// <summary>
        /// 获取题项
        /// </summary>
        /// <returns></returns>
        public List<Interaction> GetInteractions()
        {
            // Every non-null interaction passes the type test for Interaction, so this collects
            // all of them in sub-item order.
            return GetInteractionsByType<Interaction>();
        }

        /// <summary>
        /// 获取题项SID
        /// </summary>
        /// <returns></returns>
        public IdentifierList GetInteractionSIDs()
        {
            // Collects every interaction SID in sub-item order, with no filtering applied here.
            var sids = new IdentifierList();
            foreach (SubItem subItem in this.SubItems)
            {
                foreach (Interaction interaction in subItem.Interactions)
                {
                    sids.Add(interaction.SID);
                }
            }
            return sids;
        }

        public MarkStandardBase GetMarkStandardByInteractionSID(string interactionSID)
        {
            // For each mark entry, its own MarkStandard is checked before its
            // UnionMarkStandardList, and the first standard whose capture points contain the SID
            // wins.
            foreach (ItemMark itemMark in this.Mark)
            {
                if (itemMark.MarkStandard!=null && itemMark.MarkStandard.GetCapturePointSIDs().ContainsSID(interactionSID))
                {
                    return itemMark.MarkStandard;
                }
                if (itemMark.UnionMarkStandardList != null)
                {
                    foreach (MarkStandardBase markStandardBase in itemMark.UnionMarkStandardList)
                    {
                        // Entries of the union list are not null-checked, unlike MarkStandard
                        // above.
                        if (markStandardBase.GetCapturePointSIDs().ContainsSID(interactionSID))
                        {
                            return markStandardBase;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取扩展属性集值的Tag
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetAttributeSetTagByType<T>()
        {
            // An incompatible stored object throws InvalidCastException, and a null tag with a
            // value-type T throws NullReferenceException on unboxing.
            return (T) AttributeSetTag;
        }

        #region from database

        public virtual ItemFamily Family { get; set; }

        public virtual ICollection<SubItem> SubItems { get; set; }
        public virtual ICollection<AttributeVal> AttributeVals { get; set; }
        public virtual ICollection<ItemResource> Resources { get; set; }
        public virtual ICollection<ItemMark> Mark { get; set; }
        public virtual ICollection<TestSyllabusUsingHistory> TestSyllabusUsingHistory { get; set; }

        #endregion

        #region 扩展属性

        /// <summary>
        /// 扩展属性集
        /// </summary>
        public AttributeSetInfo AttributeSet { get; set; }

        /// <summary>
        /// Backing field for Attributes. With a protected setter, outside code can change only the
        /// list instance created in the constructor, not replace it.
        /// </summary>
        private AttributeList _attributes;
        /// <summary>
        /// 扩展属性集
        /// </summary>
        public AttributeList Attributes
        {
            get { return _attributes; }
            protected set { _attributes = value; }
        }

        #endregion


        #region 解析类别

        public  int ViewCount
        {
            // Returns 0 when Family is not loaded, so it gives no count from FamilyCode alone.
            get { return Family == null ? 0 : Family.ViewCount; }
        }
        #endregion
    }
}
