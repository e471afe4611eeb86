/*
 * Holds where an assessment run currently stands, as paper, section and page SIDs, together with a
 * list of per-paper stat context data. The properties are plain get/set storage with no checks, so
 * any string, including null, is accepted.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Data
{
    public class TRAssessmentStatContextData
    {
        private string _currentPaperSID;
        public string CurrentPaperSID
        {
            get
            {
                return _currentPaperSID;
            }
            set
            {
                _currentPaperSID = value;
            }
        }

        private string _currentSectionSID;
        public string CurrentSectionSID
        {
            get
            {
                return _currentSectionSID;
            }
            set
            {
                _currentSectionSID = value;
            }
        }

        private string _currentPageSID;
        public string CurrentPageSID
        {
            get
            {
                return _currentPageSID;
            }
            set
            {
                _currentPageSID = value;
            }
        }

        private List<TRPaperStatContextData> _paperStatContextDatas;
        public List<TRPaperStatContextData> PaperStatContextDatas
        {
            get
            {
                return _paperStatContextDatas;
            }
            set
            {
                _paperStatContextDatas = value;
            }
        }

        /// <summary>
        /// Leaves every field null, including PaperStatContextDatas, so a caller must assign the
        /// list before adding to it.
        /// </summary>
        public TRAssessmentStatContextData()
        {
        }

        public TRAssessmentStatContextData(string currentPaperSID, string currentSectionSID, string currentPageSID)
        {
            this.CurrentPaperSID = currentPaperSID;
            this.CurrentSectionSID = currentSectionSID;
            this.CurrentPageSID = currentPageSID;
            // Starting with an empty list lets callers add paper entries at once, while the three
            // SIDs are stored exactly as given.
            this.PaperStatContextDatas = new List<TRPaperStatContextData>();
        }
    }
}
