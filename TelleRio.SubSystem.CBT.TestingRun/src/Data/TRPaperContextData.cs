/*
 * Holds the identifiers and raw content strings that describe where an exam run currently stands:
 * the assessment, paper and page, the applied assessment and its paper, plus the paper's timing
 * text and UI section-sheet text. Every property is a plain get/set over a private field with no
 * validation, so any value, including null, is stored as given. The full constructor fills all
 * seven values in one step, and the parameterless one leaves them null for later assignment.
 */
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;

namespace TelleRio.SubSystem.CBT.TestingRun.Data
{
    /// <summary>
    /// 考试试卷上下文数据
    /// </summary>
    public class TRPaperContextData
    {
        /// <summary>
        /// Backing fields are written only through the properties, even by the constructor, so a
        /// check added to a setter also covers construction.
        /// </summary>
        private string _CurrentAssessmentSID;
        private string _CurrentPaperSID;
        private string _CurrentPageSID;
        private string _CurrentPaperTimingContent;
        private string _CurrentPaperUISectionSheetSettingContent;
        private string _CurrentApplyAssessmentSID;
        private string _CurrentApplyAssessmentPaperSID;

        /// <summary>
        /// 当前测评
        /// </summary>
        public string CurrentAssessmentSID {
            get { return _CurrentAssessmentSID; }
            set { _CurrentAssessmentSID = value; }
        }

        /// <summary>
        /// 当前试卷
        /// </summary>
        public string CurrentPaperSID {
            get { return _CurrentPaperSID; }
            set { _CurrentPaperSID = value; }
        }

        /// <summary>
        /// 当前页面
        /// </summary>
        public string CurrentPageSID {
            get { return _CurrentPageSID; }
            set { _CurrentPageSID = value; }
        }

        /// <summary>
        /// 当前试卷定时内容
        /// </summary>
        public string CurrentPaperTimingContent
        {
            get { return _CurrentPaperTimingContent; }
            set { _CurrentPaperTimingContent = value; }
        }

        /// <summary>
        /// 当前试卷UI区块表内容
        /// </summary>
        public string CurrentPaperUISectionSheetSettingContent {
            get { return _CurrentPaperUISectionSheetSettingContent; }
            set { _CurrentPaperUISectionSheetSettingContent = value; }
        }

        /// <summary>
        /// 当前申请测评SID
        /// </summary>
        public string CurrentApplyAssessmentSID {
            get { return _CurrentApplyAssessmentSID; }
            set { _CurrentApplyAssessmentSID = value; }
        }

        /// <summary>
        /// 当前申请测评试卷SID
        /// </summary>
        public string CurrentApplyAssessmentPaperSID {
            get { return _CurrentApplyAssessmentPaperSID; }
            set { _CurrentApplyAssessmentPaperSID = value; }
        }

        /// <summary>
        /// Leaves all seven values null, so ExistsCurrentPaperTimingContent returns false until
        /// timing content is assigned.
        /// </summary>
        public TRPaperContextData()
        {
            
        }

        /// <summary>
        /// Arguments map one-to-one, in order, onto the seven properties; since all are strings,
        /// passing them in the wrong order compiles and silently swaps identifiers.
        /// </summary>
        public TRPaperContextData(
            string currentAssessmentSID,
            string currentPaperSID,
            string currentPageSID,
            string currentPaperTimingContent,
            string currentPaperUISectionSheetSettingContent,
            string currentApplyAssessmentSID,
            string currentApplyAssessmentPaperSID)
        {
            this.CurrentAssessmentSID = currentAssessmentSID;
            this.CurrentPaperSID = currentPaperSID;
            this.CurrentPageSID = currentPageSID;
            this.CurrentPaperTimingContent = currentPaperTimingContent;
            this.CurrentPaperUISectionSheetSettingContent = currentPaperUISectionSheetSettingContent;
            this.CurrentApplyAssessmentSID = currentApplyAssessmentSID;
            this.CurrentApplyAssessmentPaperSID = currentApplyAssessmentPaperSID;
        }

        /// <summary>
        /// 是否存在当前试卷定时内容
        /// </summary>
        /// <returns></returns>
        public bool ExistsCurrentPaperTimingContent()
        {
            // Null and the empty string both count as absent, so "" gives false, while a
            // whitespace-only string such as " " gives true.
            return !string.IsNullOrEmpty(this.CurrentPaperTimingContent);
        }
    }
}
