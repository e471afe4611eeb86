/*
 * Records one candidate's result for one marking unit: score, details, parameters, XfBundle,
 * answer state, error code, and a list of entries built from page response entries. It points down
 * to its NCREMKUnit and up to the NCREMKCandidatePaperResult that holds it, and it reaches the
 * candidate through that parent. No constructor sets the parent link; it must be assigned
 * afterwards for GetMKCandidate to return a candidate.
 * NCREMKCandidateUnitResultSimple.MakeFromFull copies this class into a compact form.
 */
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateUnitResult
    {
        private string _sid;
        private NCREMKUnit _mkUnit;
        private float _score;
        private string __details;
        private string _parameters;
        private int _xfBundle;
        private MarkAnswerState.StateValue _answerState;
        private int _errorCode;
        private NCREMKCandidateUnitResultEntryList _mkCandidateUnitResultEntries;
        /// <summary>
        /// Back reference to the owning paper result; null until assigned.
        /// </summary>
        private NCREMKCandidatePaperResult _mkCandidatePaperResult;
        // Constructors
        public NCREMKCandidateUnitResult()
        {
        }
        /// <summary>
        /// Leaves Details null. The parameterless constructor, by contrast, also leaves the entry
        /// list null.
        /// </summary>
        public NCREMKCandidateUnitResult(string sid, NCREMKUnit mkUnit,
            float score, string parameters, int xfBundle, MarkAnswerState.StateValue answerState, int errorCode)
        {
            this.SID = sid;
            this.MKUnit = mkUnit;
            this.Score = score;
            this.Parameters = parameters;
            this.XfBundle = xfBundle;
            this.AnswerState = answerState;
            this.ErrorCode = errorCode;
            // Every constructor with arguments starts a fresh empty entry list, which
            // AddMarkingCandidateUnitResultEntries relies on.
            this.MKCandidateUnitResultEntries = new NCREMKCandidateUnitResultEntryList();
        }
        public NCREMKCandidateUnitResult(string sid, NCREMKUnit mkUnit,
            float score, string parameters, int xfBundle, MarkAnswerState.StateValue answerState, int errorCode, string details)
        {
            this.SID = sid;
            this.MKUnit = mkUnit;
            this.Score = score;
            this.Parameters = parameters;
            this.XfBundle = xfBundle;
            this.AnswerState = answerState;
            this.ErrorCode = errorCode;
            this.MKCandidateUnitResultEntries = new NCREMKCandidateUnitResultEntryList();

            // Only this overload sets Details.
            this.Details = details;
        }
        /// <summary>
        /// Parameters stays null with this overload.
        /// </summary>
        public NCREMKCandidateUnitResult(string sid, NCREMKUnit mkUnit,
            float score, int xfBundle, MarkAnswerState.StateValue answerState, int errorCode)
        {
            this.SID = sid;
            this.MKUnit = mkUnit;
            this.Score = score;
            this.XfBundle = xfBundle;
            this.AnswerState = answerState;
            this.ErrorCode = errorCode;
            this.MKCandidateUnitResultEntries = new NCREMKCandidateUnitResultEntryList();
        }
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }
        // Public Propertyies
        public string SID
        {
            get
            {
                return _sid;
            }
            set
            {
                _sid = value;
            }
        }
        public NCREMKUnit MKUnit
        {
            get
            {
                return _mkUnit;
            }
            set
            {
                _mkUnit = value;
            }
        }

        public float Score
        {
            get
            {
                return _score;
            }
            set
            {
                _score = value;
            }
        }
        /// <summary>
        /// Virtual, so a subclass can override how details are stored or produced.
        /// </summary>
        public virtual string Details
        {
            get
            {
                return __details;
            }
            set
            {
                __details = value;
            }
        }
        public string Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
        public int XfBundle
        {
            get
            {
                return _xfBundle;
            }
            set
            {
                _xfBundle = value;
            }
        }
        public MarkAnswerState.StateValue AnswerState
        {
            get
            {
                return _answerState;
            }
            set
            {
                this._answerState = value;
            }
        }
        public int ErrorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                this._errorCode = value;
            }
        }
        public NCREMKCandidateUnitResultEntryList MKCandidateUnitResultEntries
        {
            get
            {
                return _mkCandidateUnitResultEntries;
            }
            set
            {
                this._mkCandidateUnitResultEntries = value;
            }
        }
        public NCREMKCandidatePaperResult MKCandidatePaperResult
        {
            get
            {
                return _mkCandidatePaperResult;
            }
            set
            {
                this._mkCandidatePaperResult = value;
            }
        }
        // Public Methods
        public bool EqualsSID(string markingCandidateUnitResultSID)
        {
            return Identifier.EqualSID(this.SID, markingCandidateUnitResultSID);
        }
        public string GetMKUnitSID()
        {
            // Null when no unit is attached; otherwise the unit's SID.
            return this.MKUnit != null ? this.MKUnit.SID : null;
        }
        public NCREMKCandidate GetMKCandidate()
        {
            // Goes through the parent paper result, and is null when that link has not been set.
            return this.MKCandidatePaperResult != null ?
                this.MKCandidatePaperResult.MKCandidate : null;
        }

        public int GetAnswerStateIntValue()
        {
            // Converts the state through MarkAnswerState.ConvertToInteger rather than casting it.
            return MarkAnswerState.ConvertToInteger(this.AnswerState);
        }
        public void AddMarkingCandidateUnitResultEntries(IPageResponseEntryCollection pageResponseEntries)
        {
            // The foreach casts each element to PageResponseEntry, so an element of another type
            // throws InvalidCastException. Entries are appended after any already present, and
            // each one is built with this result as its owner. A null argument throws, and so does
            // a null entry list.
            foreach (PageResponseEntry responseEntry in pageResponseEntries)
            {
                MKCandidateUnitResultEntries.Add(
              NCREMKCandidateUnitResultEntry.MakeFromPageResponseEntry(this, responseEntry));
            }
        }
    }
}
