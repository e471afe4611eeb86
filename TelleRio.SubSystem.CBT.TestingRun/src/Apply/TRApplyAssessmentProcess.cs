/*
 * Holds a TRApplyAssessment together with four SID strings: the paper, the page, the section and
 * the apply-assessment paper. Every SID uses null as its empty value, taken from the static
 * Empty*SID fields. MakeEmpty, the Clear methods and the Exists checks all rely on those fields,
 * so they agree on what "not set" means. The SIDs are independent of each other. Clearing one
 * leaves the others as they were, and the Exists checks look at one SID each.
 */
using TelleRio.Infrastructure.DataType;

using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Session;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    /// <summary>
    /// Plain mutable holder. Every property has a public setter, so the SIDs can be changed one at
    /// a time, and nothing ties a page to its paper or a section to its page.
    /// </summary>
    public class TRApplyAssessmentProcess
    {
        #region · 构造方法 ·

        /// <summary>
        /// -
        /// </summary>
        /// <param name="applyAssessment"></param>
        /// <param name="paperSID">试卷 **SID</param>
        /// <param name="pageSID">试卷卷节 **SID</param>
        /// <param name="sectionSID">卷节隶属题 **SID</param>
        /// <param name="applyAssessmentPaperSID">测试应用评估试卷 **SID</param>
        public TRApplyAssessmentProcess( TRApplyAssessment applyAssessment, string paperSID, string pageSID, string sectionSID, string applyAssessmentPaperSID )
        {
            // Arguments are stored as given. Null for any SID means that level is unset, and a
            // null applyAssessment is accepted; ExistsApplyAssessment later reports it as false.
            this.ApplyAssessment = applyAssessment;
            this.PaperSID = paperSID;
            this.PageSID = pageSID;
            this.SectionSID = sectionSID;
            this.ApplyAssessmentPaperSID = applyAssessmentPaperSID;
        }

        #endregion

        #region · 用作空值的 SID ·

        /// <summary>
        /// These four fields define the empty value for each SID, and all are null. The Clear
        /// methods write them and the Exists methods compare against them, so changing one here
        /// moves both sides together.
        /// </summary>
        public static readonly string EmptyPaperSID = null;

        public static readonly string EmptyPageSID = null;

        public static readonly string EmptySectionSID = null;

        public static readonly string EmptyApplyAssessmentPaperSID = null;

        #endregion

        /// <summary>
        /// Builds a process whose four SIDs all hold their empty value, so only the apply
        /// assessment is set.
        /// </summary>
        public static TRApplyAssessmentProcess MakeEmpty( TRApplyAssessment applyAssessment )
        {
            return new TRApplyAssessmentProcess( applyAssessment, EmptyPaperSID, EmptyPageSID, EmptySectionSID, EmptyApplyAssessmentPaperSID );
        }

        #region · 属性 ·

        #region · PaperSID ·

        /// <summary>
        /// 试卷 **SID；
        /// </summary>
        private string                  _paperSID;

        /// <summary>
        /// 试卷 **SID；
        /// </summary>
        public string                   PaperSID
        {
            get{ return _paperSID; }
            set{ _paperSID = value; }
        }

        #endregion

        #region · PageSID ·

        /// <summary>
        /// 试卷卷节 **SID；
        /// </summary>
        private string                  _pageSID;

        /// <summary>
        /// 试卷卷节 **SID；
        /// </summary>
        public string                   PageSID
        {
            get{ return _pageSID; }
            set{ _pageSID = value; }
        }

        #endregion

        #region · SectionSID ·

        /// <summary>
        /// 卷节隶属题 **SID；
        /// </summary>
        private string                  _sectionSID;

        /// <summary>
        /// 卷节隶属题 **SID；
        /// </summary>
        public string                   SectionSID
        {
            get{ return _sectionSID; }
            set{ _sectionSID = value; }
        }

        #endregion

        #region · ApplyAssessmentPaperSID ·

        /// <summary>
        /// 测试应用评估试卷 **SID；
        /// </summary>
        private string                  _applyAssessmentPaperSID;

        /// <summary>
        /// 测试应用评估试卷 **SID；
        /// </summary>
        public string                   ApplyAssessmentPaperSID
        {
            get{ return _applyAssessmentPaperSID; }
            set{ _applyAssessmentPaperSID = value; }
        }

        #endregion

        #region · ApplyAssessment ·

        /// <summary>
        /// 测试应用评估；
        /// </summary>
        private TRApplyAssessment       _applyAssessment;

        /// <summary>
        /// 测试应用评估；
        /// </summary>
        public TRApplyAssessment        ApplyAssessment
        {
            get{ return _applyAssessment; }
            set{ _applyAssessment = value; }
        }

        #endregion

        #endregion

        #region · 相关操作 ·

        #region · 置空 ·

        /// <summary>
        /// 将“试卷 **SID”清空；
        /// </summary>
        public void ClearPaper()
        {
            // Resets only the paper SID. The page, section and apply-assessment-paper SIDs keep
            // their values; to clear those too, call ClearPage, ClearSection and
            // ClearApplyAssessmentPaper as well.
            this.PaperSID = EmptyPaperSID;
        }

        /// <summary>
        /// 将“试卷卷节 **SID”清空；
        /// </summary>
        public void ClearPage()
        {
            this.PageSID = EmptyPageSID;
        }

        /// <summary>
        /// 将“卷节隶属题 **SID”清空；
        /// </summary>
        public void ClearSection()
        {
            this.SectionSID = EmptySectionSID;
        }

        /// <summary>
        /// 将“测试应用评估试卷 **SID”清空；
        /// </summary>
        public void ClearApplyAssessmentPaper()
        {
            this.ApplyAssessmentPaperSID = EmptyApplyAssessmentPaperSID;
        }

        #endregion

        #region · 是否为 null/存在/非空 ·

        /// <summary>
        /// 是否存在 测试应用评估；
        /// </summary>
        /// <returns></returns>
        public bool ExistsApplyAssessment()
        {
            // A plain null test on the reference, unlike the SID checks below, which go through
            // Identifier.EqualSID.
            return ( this.ApplyAssessment != null );
        }

        /// <summary>
        /// 是否存在 试卷 **SID；
        /// </summary>
        /// <returns></returns>
        public bool ExistsPaper()
        {
            // True when Identifier.EqualSID says the paper SID differs from EmptyPaperSID (null).
            // ExistsPage, ExistsSection and ExistsApplyAssessmentPaper apply the same test to
            // their own SID.
            return ( ! Identifier.EqualSID( this.PaperSID, EmptyPaperSID ) );
        }

        /// <summary>
        /// 是否存在 试卷卷节 **SID；
        /// </summary>
        /// <returns></returns>
        public bool ExistsPage()
        {
            return ( ! Identifier.EqualSID( this.PageSID, EmptyPageSID ) ); ;
        }

        /// <summary>
        /// 是否存在 卷节隶属题 **SID；
        /// </summary>
        /// <returns></returns>
        public bool ExistsSection()
        {
            return ( !Identifier.EqualSID( this.SectionSID, EmptySectionSID ) ); ;
        }

        /// <summary>
        /// 是否存在 测试应用评估试卷 **SID；
        /// </summary>
        /// <returns></returns>
        public bool ExistsApplyAssessmentPaper()
        {
            return ( ! Identifier.EqualSID( this.ApplyAssessmentPaperSID, EmptyApplyAssessmentPaperSID ) ); ;
        }

        #endregion

        #region · 用指定值来判断 ·

        /// <summary>
        /// 判断与指定的考卷的 **SID 是否相等；
        /// </summary>
        /// <param name="paper">The SID of specified paper</param>
        /// <returns></returns>
        public bool EqualsPaper( string paper )
        {
            // Compares through Identifier.EqualSID rather than plain string equality, so it
            // follows whatever matching rules that helper applies to SIDs.
            return Identifier.EqualSID( this.PaperSID, paper );
        }

        #endregion

        #endregion
    }
}
