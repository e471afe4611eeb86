using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 试卷
    /// </summary>
    public class Paper
    {
        /// <summary>
        /// 试卷的唯一标识
        /// </summary>
        public string SID { get; set; }

        /// <summary>
        /// 试卷的名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 试卷的备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 试卷的样式配置。
        /// </summary>
        public string SettingXml { get; set; }

        /// <summary>
        /// 试卷的修改日期
        /// </summary>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// 试卷的创建日期
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 试卷的页数
        /// </summary>
        public int PageCount { get; set; }

        /// <summary>
        /// 试卷的章数
        /// </summary>
        public int SectionCount { get; set; }

        /// <summary>
        /// 区ID
        /// </summary>
        public string DomainSID { get; set; }

        /// <summary>
        /// 库的唯一标识
        /// </summary>
        public string LibSID { get; set; }

        /// <summary>
        /// 试卷的代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 试卷的密钥
        /// </summary>
        public string Decryptkey { get; set; }

        /// <summary>
        /// 生效时间
        /// </summary>
        public DateTime? EffectStartDate { get; set; }

        /// <summary>
        /// 失效时间
        /// </summary>
        public DateTime? EffectEndDate { get; set; }

        /// <summary>
        /// Cache for Setting; it is filled only on a read when SettingXml is non-null.
        /// </summary>
        private PaperSetting _setting = null;

        /// <summary>
        /// 试卷的页
        /// </summary>
        public virtual ICollection<Page> Pages { get; set; }

        /// <summary>
        /// 计分引用集合
        /// </summary>
        public virtual ICollection<Lead> Leads { get; set; }

        /// <summary>
        /// 计时线集合
        /// </summary>
        public virtual ICollection<TimingLine> TimingLines { get; set; }

        /// <summary>
        /// 资源集合
        /// </summary>
        public virtual ICollection<PaperResource> Resources { get; set; }

        /// <summary>
        /// 试题池集合
        /// </summary>
        public virtual ICollection<PaperItemPool> ItemPools { get; set; }

        /// <summary>
        /// 计时束集合
        /// </summary>
        public virtual ICollection<TimingBundle> TimingBundles { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <returns></returns>
        public Paper()
        {
            // Unlike the template, no SID is assigned here; it stays null until set.
            this.Pages = new HashSet<Page>();
            this.Leads = new HashSet<Lead>();
            this.TimingLines = new HashSet<TimingLine>();
            this.Resources = new HashSet<PaperResource>();
            // Item pools are not filled or cleared by applying a template.
            this.ItemPools = new HashSet<PaperItemPool>();
            this.TimingBundles = new HashSet<TimingBundle>();
        }

        /// <summary>
        /// 样式配置信息。
        /// </summary>
        public virtual PaperSetting Setting
        {
            get
            {
                // After the first successful parse, later direct writes to SettingXml are not
                // reflected by this getter.
                if (this._setting == null)
                {
                    // A null XML yields null and is parsed again on the next read.
                    if (this.SettingXml == null)
                        this._setting = null;
                    else
                        this._setting = PaperSetting.Deserialize(this.SettingXml);
                }

                return this._setting;
            }
            set
            {
                // Keeps SettingXml in step with the object; null clears it.
                this._setting = value;
                this.ReloadSettingXml();
            }
        }

        /// <summary>
        /// 将该实例的样式配置信息同步到XML中
        /// </summary>
        public void ReloadSettingXml()
        {
            // Call after changing the object returned by Setting, or SettingXml keeps the old
            // content.
            this.SettingXml = this._setting == null ? null : this._setting.Serialize();
        }
    }
}
