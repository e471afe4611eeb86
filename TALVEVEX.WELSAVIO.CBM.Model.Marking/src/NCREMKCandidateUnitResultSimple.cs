/*
 * Makes compact copies of candidate unit results. MakeFromFull takes the unit SID from the full
 * result's unit, copies the scalar fields and sets CandidateUnitSeq to 0. It copies the entries
 * only when asked and only when there are any. MakeFromFulls applies this to each result of a
 * collection, in order.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Mark.Answer;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateUnitResultSimple
    {
        public string SID;
        public string MKUnitSID;
        public int CandidateUnitSeq;
        public float Score;
        public string Details;
        public string Parameters;
        public int XfBundle;
        public MarkAnswerState.StateValue AnswerState;
        /// <summary>
        /// 0 by default, and overwritten by the full constructor.
        /// </summary>
        public int MarkErrorCode = 0;

        public List<NCREMKCandidateUnitResultEntrySimple> MKCandidateUnitResultEntries;

        // return NCREMKCandidateUnitResultSimple
        public static NCREMKCandidateUnitResultSimple MakeFromFull(NCREMKCandidateUnitResult mkCandidateUnitResult,
            bool option_WithEntries = true)
        {
            // The result passed in must not be null. CandidateUnitSeq is always 0 on this path.
            NCREMKCandidateUnitResultSimple mkCandidateUnitResultSimple =
                new NCREMKCandidateUnitResultSimple(
                  mkCandidateUnitResult.SID,
                  mkCandidateUnitResult.GetMKUnitSID(),
                  0,
                  mkCandidateUnitResult.Score,
                  mkCandidateUnitResult.Details,
                  mkCandidateUnitResult.Parameters,
                  mkCandidateUnitResult.XfBundle,
                  mkCandidateUnitResult.AnswerState,
                  mkCandidateUnitResult.ErrorCode);
            // If the option is off, or the entry list is null or empty,
            // MKCandidateUnitResultEntries stays the empty list created by the constructor rather
            // than becoming null.
            if (option_WithEntries &&
                mkCandidateUnitResult.MKCandidateUnitResultEntries != null &&
                mkCandidateUnitResult.MKCandidateUnitResultEntries.Count > 0)
            {
                mkCandidateUnitResultSimple.MKCandidateUnitResultEntries =
                    NCREMKCandidateUnitResultEntrySimple.MakeFromFulls(
                    mkCandidateUnitResult.MKCandidateUnitResultEntries);
            }
            return mkCandidateUnitResultSimple;
        }
        // return NCREMKCandidateUnitResultSimpleList
        public static NCREMKCandidateUnitResultSimpleList MakeFromFulls(INCREMKCandidateUnitResultCollection mkCandidateUnitResults,
             bool option_WithEntries = true)
        {
            NCREMKCandidateUnitResultSimpleList list = new NCREMKCandidateUnitResultSimpleList();
            // Casts each element to NCREMKCandidateUnitResult. An empty collection gives an empty
            // list.
            foreach (NCREMKCandidateUnitResult mkCandidateUnitResult in mkCandidateUnitResults)
            {
                list.Add(MakeFromFull(mkCandidateUnitResult, option_WithEntries));
            }
            return list;
        }
        public NCREMKCandidateUnitResultSimple()
        {
            // Starts empty so that the entry list is not null after construction.
            this.MKCandidateUnitResultEntries = new List<NCREMKCandidateUnitResultEntrySimple>();
        }
        public NCREMKCandidateUnitResultSimple(string sid, string mkUnitSID, int candidateUnitSeq,
            float score, string details, string parameters, int xfBundle, MarkAnswerState.StateValue answerState, int markErrorCode)
            : this()
        {
            this.SID = sid;
            this.MKUnitSID = mkUnitSID;
            this.CandidateUnitSeq = candidateUnitSeq;
            this.Score = score;
            this.Details = details;
            this.Parameters = parameters;
            this.XfBundle = xfBundle;
            this.AnswerState = answerState;
            this.MarkErrorCode = markErrorCode;
        }
    }

    public class NCREMKCandidateUnitResultSimpleList : List<NCREMKCandidateUnitResultSimple>
    {
        public NCREMKCandidateUnitResultSimpleList()
        {

        }
    }
}
