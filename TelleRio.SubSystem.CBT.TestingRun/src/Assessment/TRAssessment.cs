/*
 * Represents one assessment in a testing run. It holds identity data, an effective time range, a
 * duration limit, settings, the testing it is attached to, and an ordered list of papers. Static
 * factories build instances from transfer objects, copy them from a template, or run paper
 * extraction. Extraction first copies everything except papers, then passes each paper through its
 * extractor and records the results by paper SID. The copy and extraction factories add papers
 * through AddPaper, which points each paper back at its new owner. GetAttrVals and SetAttrVals
 * move the SettingTipTimingRemain entry between the attribute string and Setting, so Setting must
 * not be null when either runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using TelleRio.SubSystem.CBT.Model.Assessment;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Attribute.Extends.Ext;
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.Exception;
using BizAssessment = TelleRio.Biz.Model.Assessment;
using BizPaper = TelleRio.Biz.Model.Paper;
using RunPaper = TelleRio.SubSystem.CBT.TestingRun.Paper;
using RunPaperExtract = TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using RunTesting = TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
	/// <summary>
	/// 表示测评作业内容。
	/// </summary>
    public class TRAssessment : CBTAssessmentBase
    {
        /// <summary>
        /// 构造测评作业内容。
        /// </summary>
        /// <param name="sid">系统识别号。</param>
        /// <param name="createTime">创建时间。</param>
        /// <param name="name">名称。</param>
        /// <param name="code">编码。</param>
        /// <param name="usingState">启用状态。</param>
        /// <param name="effectiveBeginTime">有效开始时间。</param>
        /// <param name="effectiveEndTime">有效结束时间。</param>
        /// <param name="timingMaxDuration">时长上限。</param>
        public TRAssessment(string sid, DateTime createTime, string name, string code, UsingStateValue usingState,
            DateTime effectiveBeginTime, DateTime effectiveEndTime, TimeValue timingMaxDuration)
        {
            SID = sid;
            CreateTime = createTime;
            Name = name;
            Code = code;
            UsingState = usingState;
            // The begin and end values are stored as given, with no check that begin precedes end.
            EffectiveTimeRange = new DateTimeRange(effectiveBeginTime, effectiveEndTime);
            TimingMaxDuration = timingMaxDuration;

            // Every instance starts with an empty paper list and an empty setting. This lets
            // AddPaper append at once and keeps the Setting asserts in GetAttrVals and SetAttrVals
            // from failing.
            Papers = new RunPaper.TRPaperList();
            this.Setting = TRAssessmentSetting.MakeWithEmpty();
        }

        /// <summary>
        /// 生成一个实例。
        /// </summary>
        /// <param name="assessmentSID">测评科目识别号。</param>
        /// <returns>一个实例</returns>
        public static TRAssessment MakeWithSID(string assessmentSID)
        {
            // Only the SID is meaningful here. The instance is Disabled, its name and code are
            // null, its times and duration are Empty, and it has no papers or testing.
            return new TRAssessment(assessmentSID, DateTimeValue.Empty, null, null, UsingStateValue.Disabled,
                DateTimeValue.Empty, DateTimeValue.Empty, TimeValue.Empty);
        }

        /// <summary>
        /// 从传递测评科目内容生成一个内容实例。
        /// </summary>
        /// <param name="transferAssessment">传递测评科目内容。</param>
        /// <param name="testing">考场</param>
        /// <returns>一个内容实例。</returns>
        public static TRAssessment FromTransferAssessment(BizAssessment.TransferAssessment transferAssessment, RunTesting.TRTesting testing)
        {
            // The create time is taken from the clock and the state is always Enabled. The
            // effective range and duration stay Empty, and the transfer's papers are not read
            // here.
            TRAssessment ret = new TRAssessment(transferAssessment.SID, MakeCreateTime(),
                transferAssessment.Name, transferAssessment.Code, UsingStateValue.Enabled,
                DateTimeValue.Empty, DateTimeValue.Empty, TimeValue.Empty);
            // SetAttrVals only moves SettingTipTimingRemain into Setting, so it must run after the
            // constructor has created Setting. The AttrVals property itself is left null by this
            // factory.
            ret.SetAttrVals(transferAssessment.AttrVals);
            ret.Testing = testing;
            return ret;
        }

        /// <summary>
        /// 从内容生成一个传递测评科目内容。
        /// 注：试卷属性需要单独处理。
        /// </summary>
        /// <param name="assessment">内容实例。</param>
        /// <returns>一个传递测评科目内容。</returns>
        public static BizAssessment.TransferAssessment ToTransferAssessment(TRAssessment assessment)
        {
            // Papers are not included. The attribute string comes from GetAttrVals, so it carries
            // the current Setting value, not just the stored AttrVals.
            return new BizAssessment.TransferAssessment(assessment.SID, assessment.Name, assessment.Code,
                assessment.GetAttrVals());
        }

        /// <summary>
        /// 从内容生成一个传递测评科目内容。
        /// </summary>
        /// <param name="assessment">内容实例。</param>
        /// <returns>一个传递测评科目内容。</returns>
        public static BizAssessment.TransferAssessment ToTransferAssessmentWithAll(TRAssessment assessment)
        {
            BizAssessment.TransferAssessment ret = new BizAssessment.TransferAssessment(assessment.SID, assessment.Name, assessment.Code,
                assessment.GetAttrVals());
            // Papers are converted one by one in list order and appended to the transfer object's
            // paper list.
            foreach (RunPaper.TRPaper paper in assessment.Papers)
            {
                ret.Papers.Add(RunPaper.TRPaper.ConvertToTransferPaper(paper));
            }
            return ret;
        }

        /// <summary>
        /// 从模版拷贝一个测评作业内容。
        /// </summary>
        /// <param name="assessment_src">模版。</param>
        /// <returns>副本。</returns>
        public static TRAssessment CopyFromTemplate(TRAssessment assessment_src)
        {
            // Of the values passed on, only TimingMaxDuration is cloned. AttrVals, Setting and
            // Testing are assigned directly from the template below.
            TRAssessment ret = new TRAssessment(assessment_src.SID,
                assessment_src.CreateTime, assessment_src.Name, assessment_src.Code, assessment_src.UsingState,
                assessment_src.EffectiveTimeRange.Begin, assessment_src.EffectiveTimeRange.End, assessment_src.TimingMaxDuration.Clone()
            );
            // The raw string is assigned rather than passed through SetAttrVals, so the template's
            // attributes are kept as they are.
            ret.AttrVals = assessment_src.AttrVals;
            ret.Setting = assessment_src.Setting;
            ret.Testing = assessment_src.Testing;

            // Each paper is copied through TRPaper.CopyFromTemplate and added with AddPaper, so
            // each copy's Assessment refers to the new instance and not to the template.
            foreach (RunPaper.TRPaper paper in assessment_src.GetTRPapers())
            {
                RunPaper.TRPaper trPaper = RunPaper.TRPaper.CopyFromTemplate(paper);
                ret.AddPaper(trPaper);
            }
            return ret;
        }

        /// <summary>
        /// 从模版拷贝除试卷外的测评作业内容。
        /// </summary>
        /// <param name="assessment_src">模版。</param>
        /// <returns>副本。</returns>
        public static TRAssessment CopyFromTemplateWithNonePapers(TRAssessment assessment_src)
        {
            // Both extraction methods use this as their base and then add the processed papers
            // themselves.
            TRAssessment ret = new TRAssessment(assessment_src.SID,
                assessment_src.CreateTime, assessment_src.Name, assessment_src.Code, assessment_src.UsingState,
                assessment_src.EffectiveTimeRange.Begin, assessment_src.EffectiveTimeRange.End, assessment_src.TimingMaxDuration.Clone()
            );
            ret.AttrVals = assessment_src.AttrVals;
            ret.Setting = assessment_src.Setting;
            ret.Testing = assessment_src.Testing;
            return ret;
        }

        /// <summary>
        /// 生成创建时间。
        /// </summary>
        /// <returns>当前时间。</returns>
        public static DateTime MakeCreateTime()
        {
            // Uses local time.
            return DateTime.Now;
        }

        /// <summary>
        /// 使测评作业内容采纳提取结果。
        /// </summary>
        /// <param name="trAssessment_src">测评作业内容模版。</param>
        /// <param name="trPaperExtractResults">提取结果集合。</param>
        /// <returns>采纳提取结果后的测评作业内容。</returns>
        public static TRAssessment ApplyAssessmentExtractResult(TRAssessment trAssessment_src, RunPaperExtract.ITRPaperExtractResultCollection trPaperExtractResults)
        {
            // The assert exists only in debug builds. In a release build a null template fails at
            // the first member access below.
            Debug.Assert(trAssessment_src != null);

            // With no extraction results, the call falls back to a plain copy with every paper
            // copied unchanged.
            if (trPaperExtractResults == null)
            {
                return CopyFromTemplate(trAssessment_src);
            }

            TRAssessment ret = TRAssessment.CopyFromTemplateWithNonePapers(trAssessment_src);
            // Each paper's result is looked up by that paper's SID. Whatever the lookup returns
            // for an SID with no entry is handed to ApplyPaperExtractResult unchanged.
            foreach (RunPaper.TRPaper paper in trAssessment_src.Papers)
            {
                RunPaper.TRPaper paperExtracted = RunPaper.TRPaper.ApplyPaperExtractResult(paper,
                    trPaperExtractResults.GetTRPaperExtractResultByPaperSID(paper.SID));
                ret.AddPaper(paperExtracted);
            }

            return ret;
        }

        /// <summary>
        /// 提取测评作业内容。
        /// </summary>
        /// <param name="trAssessment_src">测评作业内容模版。</param>
        /// <param name="trPaperExtractorCollection">提取器集合。</param>
        /// <param name="trPaperExtractResults">提取结果集合。</param>
        /// <returns>提取后的测评作业内容。</returns>
        public static TRAssessment ExtractAssessment(TRAssessment trAssessment_src,
            RunPaperExtract.ITRPaperExtractorCollection trPaperExtractorCollection,
            out RunPaperExtract.ITRPaperExtractResultCollection trPaperExtractResults)
        {
            // Unlike ApplyAssessmentExtractResult, this method checks both required arguments at
            // runtime and throws.
            if (trAssessment_src == null)
            {
                throw new ArgumentNullException("trAssessment_src");
            }
            if (trPaperExtractorCollection == null)
            {
                throw new ArgumentNullException("trPaperExtractorCollection");
            }

            TRAssessment assessment_extracted = TRAssessment.CopyFromTemplateWithNonePapers(trAssessment_src);
            RunPaperExtract.TRPaperExtractResultDictionary extractResults = new RunPaperExtract.TRPaperExtractResultDictionary();
            // For each source paper, an extractor is found by the source SID, the paper is
            // extracted, and the result is stored under the extracted paper's SID. For example, a
            // template with two papers yields a dictionary with two entries and an assessment with
            // two extracted papers.
            foreach (RunPaper.TRPaper paper_src in trAssessment_src.GetTRPapers())
            {
                RunPaperExtract.TRPaperExtractor extractor = trPaperExtractorCollection.GetTRPaperExtractorByTRPaperSID(paper_src.SID);
                RunPaperExtract.TRPaperExtractResult extractResult;
                RunPaper.TRPaper paperExtracted = RunPaper.TRPaper.ExtractPaper(paper_src, extractor, out extractResult);
                // Checked only in debug builds. A null result would still be saved into the
                // dictionary in a release build.
                Debug.Assert(extractResult != null);
                extractResults.SaveTRPaperExtractResult(paperExtracted.SID, extractResult);
                assessment_extracted.AddPaper(paperExtracted);
            }
            
            // The out collection is assigned only after every paper has been processed. If an
            // extraction throws, the exception reaches the caller with no partial result.
            trPaperExtractResults = extractResults;
            return assessment_extracted;
        }

        /// <summary>
        /// 系统识别号。不可变。
        /// </summary>
        public string SID
        {
            // Set only by this class or derived types, through the constructor.
            get;
            protected set;
        }

        /// <summary>
        /// 创建时间。可变。
        /// </summary>
        public DateTime CreateTime
        {
            get;
            protected set;
        }

        /// <summary>
        /// 名称。可变。
        /// </summary>
        public string Name
        {
            get;
            protected set;
        }

        /// <summary>
        /// 编码。可变。
        /// </summary>
        public string Code
        {
            get;
            protected set;
        }

        /// <summary>
        /// 属性集合。可变。
        /// </summary>
        public string AttrVals
        {
            // This holds the raw stored string. The SettingTipTimingRemain value the callers see
            // comes from Setting and is merged in by GetAttrVals.
            get;
            set;
        }

        /// <summary>
        /// 启用状态。可变。
        /// </summary>
        public UsingStateValue UsingState
        {
            get;
            set;
        }

        /// <summary>
        /// 试卷集合。可变。
        /// </summary>
        public RunPaper.TRPaperList Papers
        {
            // The list can be replaced only from inside the class. Adding through AddPaper keeps
            // each paper's Assessment back-reference in step.
            get;
            protected set;
        }

        /// <summary>
        /// 有效时间范围。可变。
        /// </summary>
        public DateTimeRange EffectiveTimeRange
        {
            get;
            protected set;
        }

        /// <summary>
        /// 时长上限。可变。
        /// </summary>
        public TimeValue TimingMaxDuration
        {
            get;
            protected set;
        }

        /// <summary>
        /// 设置集合。可变。
        /// </summary>
        public TRAssessmentSetting Setting
        {
            get;
            set;
        }

        /// <summary>
        /// 当前使用考场。可变。
        /// </summary>
        public RunTesting.TRTesting Testing
        {
            get;
            set;
        }

        #region // Overrides

        /// <summary>
        /// 重载方法。
        /// 获取系统识别号。
        /// </summary>
        /// <returns>系统识别号。</returns>
        public override string GetSID()
        {
            return this.SID;
        }

        /// <summary>
        /// 重载方法。
        /// 获取名称。
        /// </summary>
        /// <returns>名称。</returns>
        public override string GetName()
        {
            return this.Name;
        }

        #endregion

        #region // Papers

        /// <summary>
        /// 方法。
        /// 添加一个试卷。
        /// 
        /// 并设置试卷的测评作业内容。
        /// </summary>
        /// <param name="paper">一个试卷。</param>
        public void AddPaper(RunPaper.TRPaper paper)
        {
            // The paper object is added as is, not copied, and duplicates are not checked. A paper
            // added to two assessments ends up with Assessment pointing at the last one.
            this.Papers.Add(paper);
            paper.Assessment = this;
        }

        /// <summary>
        /// 添加若干个试卷。
        /// </summary>
        /// <param name="papers">若干个试卷。</param>
        public void AddPapers(IEnumerable<RunPaper.TRPaper> papers)
        {
            // A null sequence throws before any paper is added. Papers are then added in
            // enumeration order, each through AddPaper.
            if (papers == null)
            {
                throw new ArgumentNullException("papers");
            }
            foreach (RunPaper.TRPaper paper in papers)
            {
                this.AddPaper(paper);
            }
        }

        /// <summary>
        /// 获取试卷集合。
        /// </summary>
        /// <returns>试卷集合。</returns>
        public override BizPaper.IPaperCollection GetPapers()
        {
            // A new list is built on each call, holding the same paper objects. Changing that list
            // does not change Papers.
            BizPaper.PaperList ret = new BizPaper.PaperList();
            foreach (RunPaper.TRPaper tp in this.Papers)
            {
                ret.Add(tp);
            }
            return ret;
        }

        /// <summary>
        /// 获取CBT试卷集合。
        /// </summary>
        /// <returns>CBT试卷集合。</returns>
        public override ICBTPaperCollection GetCBTPapers()
        {
            // As in GetPapers, this returns a fresh list of the same paper objects.
            CBTPaperList ret = new CBTPaperList();
            foreach (RunPaper.TRPaper tp in this.Papers)
            {
                ret.Add(tp);
            }
            return ret;
        }

        /// <summary>
        /// 方法。
        /// 获取所有试卷。
        /// </summary>
        /// <returns>所有试卷。</returns>
        public RunPaper.ITRPaperCollection GetTRPapers()
        {
            // Unlike GetPapers, this returns the live list itself.
            return this.Papers;
        }

        /// <summary>
        /// 方法。
        /// 获取所有启用状态的试卷。
        /// </summary>
        /// <returns>所有启用状态的试卷。</returns>
        public RunPaper.ITRPaperCollection GetEnabledTRPapers()
        {
            // Builds a new list of only the Enabled papers, keeping their original order.
            RunPaper.TRPaperList ret = new RunPaper.TRPaperList();
            foreach (RunPaper.TRPaper paper in this.Papers)
            {
                if (paper.UsingState == UsingStateValue.Enabled)
                {
                    ret.Add(paper);
                }
            }
            return ret;
        }

        /// <summary>
        /// 是否存在启用状态的试卷。
        /// </summary>
        /// <returns>（是|否）存在启用状态的试卷。</returns>
        public bool ExistsEnabledTRPapers()
        {
            // Stops at the first Enabled paper. An empty list returns false.
            foreach (RunPaper.TRPaper paper in this.Papers)
            {
                if (paper.UsingState == UsingStateValue.Enabled)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取测试卷数量。
        /// </summary>
        /// <returns>测试卷数量。</returns>
        public int GetPaperCount()
        {
            return this.Papers.Count;
        }

        #endregion

        #region // Testings

        /// <summary>
        /// 是否存在考场。
        /// </summary>
        /// <returns>（是|否）存在考场。</returns>
        public bool ExistsTesting()
        {
            // Testing stays null for instances made by the constructor or MakeWithSID until it is
            // assigned.
            return this.Testing != null;
        }

        /// <summary>
        /// 方法。
        /// 获取考场系统识别号。
        /// 
        /// 方法可能返回null。
        /// </summary>
        /// <returns>考场系统识别号。如果未使用考场，返回null。</returns>
        public string GetTestingSID()
        {
            // Guards the SID access so that an assessment without a testing returns null instead
            // of throwing.
            return this.ExistsTesting() ? this.Testing.SID : null;
        }

        #endregion

        #region // Extends

        /// <summary>
        /// 方法。
        /// 获取描述。
        /// </summary>
        /// <returns>描述。</returns>
        public string GetDescription()
        {
            // This is just the name, which is null for an instance from MakeWithSID.
            return this.Name;
        }

        /// <summary>
        /// 方法。
        /// 读取属性值集合。
        /// 
        /// 注意：属性值不包括系统参数集。
        /// </summary>
        /// <returns>属性值集合。</returns>
        public ExtStringAttributeValueSet ReadExtAttrVals()
        {
            // The set is parsed fresh from AttrVals on each call, so edits to it do not reach
            // AttrVals.
            ExtStringAttributeValueSet ret = new ExtStringAttributeValueSet();
            ret.LoadFromString(this.AttrVals);
            return ret;
        }

        /// <summary>
        /// 方法。
        /// 是否已启用。
        /// </summary>
        /// <returns>（是|否）已启用。</returns>
        public bool IsEnabled()
        {
            return this.UsingState == UsingStateValue.Enabled;
        }

        /// <summary>
        /// 方法。
        /// 是否处于有效期间。
        /// </summary>
        /// <param name="value">时间。</param>
        /// <returns>（是|否）处于有效期间。</returns>
        public bool IsEffectived(DateTime value)
        {
            // How an Empty begin or end is treated is decided by CBTEffectiveTime.IsEffectived.
            return CBTEffectiveTime.IsEffectived(this.EffectiveTimeRange, value);
        }

        /// <summary>
        /// 方法。
        /// 判断系统识别号是否相等。
        /// </summary>
        /// <param name="assessmentSID">测评科目系统识别号。</param>
        /// <returns>（是|否）系统识别相等。</returns>
        public bool EqualsSID(string assessmentSID)
        {
            // The comparison rule, including any handling of null, belongs to Identifier.EqualSID.
            return Identifier.EqualSID(this.GetSID(), assessmentSID);
        }

        /// <summary>
        /// 方法。
        /// 获取属性值集。
        /// </summary>
        /// <returns>属性值集。</returns>
        public string GetAttrVals()
        {
            Debug.Assert(this.Setting != null);

            // The stored string is parsed and modified in a temporary set. AttrVals itself is not
            // changed by this call.
            ExtStringAttributeValueSet set = new ExtStringAttributeValueSet();
            set.LoadFromString(this.AttrVals);
            // The entry is replaced or added with the current Setting value. For example, stored
            // keys A and SettingTipTimingRemain=old give output with A and the current value.
            set.SetExtStringAttributeValue(new ExtStringAttributeValue("SettingTipTimingRemain", this.Setting.GetTipTimingRemainValueString()));
            return set.SaveToString();
        }

        /// <summary>
        /// 方法。
        /// 设置属性值集。
        /// </summary>
        /// <param name="attrVals">属性值集。</param>
        public void SetAttrVals(string attrVals)
        {
            Debug.Assert(this.Setting != null);

            // A null string leaves Setting as it was.
            if (attrVals == null)
            {
                return;
            }

            ExtStringAttributeValueSet set = new ExtStringAttributeValueSet();
            set.LoadFromString(attrVals);
            // Only this key is read. Every other key in the string is dropped, and AttrVals is not
            // updated.
            ExtStringAttributeValue sav = set.GetExtStringAttributeValue("SettingTipTimingRemain");
            if (sav != null)
            {
                // When the key is absent, the existing Setting value is kept.
                this.Setting.SetTipTimingRemainValueString(sav.ValueObject);
            }
        }

        #endregion
    }
}
