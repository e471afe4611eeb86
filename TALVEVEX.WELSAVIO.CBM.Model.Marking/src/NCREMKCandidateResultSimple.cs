/*
 * Builds flat, public-field copies of candidate results for transfer by walking the full graph
 * from candidate result to paper results, unit results and answer entries. MakeFromFull copies
 * level by level, and three flags cut the walk short: without paper results only the three SIDs
 * are kept, without unit results the papers stay bare, and without entries the units stay bare. A
 * lower flag matters only when every flag above it is on. The entry class has its own one-to-one
 * copier for use when entries are copied on their own.
 */
using System.Collections.Generic;
using System.Linq;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKCandidateResultSimple
    {
        public string MKCandidateSID;

        public string MKTestingSID;

        public string MKExamSID;

        public List<NCREMKCandidatePaperResultSimple> MKCandidatePaperResults;

        #region from NCREMKCandidateResult to NCREMKCandidateResultSimple
        public static NCREMKCandidateResultSimple MakeFromFull(NCREMKCandidateResult mkCandidateResult,
            bool option_WithMKCPRs = true, bool option_WithMKCURs = true, bool option_WithMKCUREs = true)
        {
            // The SID getters return null when the candidate, testing or exam is unset, so the
            // copy carries null SIDs instead of failing.
            var result = new NCREMKCandidateResultSimple(mkCandidateResult.GetMKCandidateSID(), mkCandidateResult.GetMKTestingSID(), mkCandidateResult.GetMKExamSID());
            // MKCPR
            if ( ! option_WithMKCPRs)
            {
                // The paper list is already empty rather than null, because the three-SID
                // constructor chains to the default one.
                return result;
            }
            foreach (var mkCPR in mkCandidateResult.MKCandidatePaperResults)
            {
                // Copies the paper-level fields and bundles the seven TR SIDs into a new
                // NCREMKTRContext; that constructor takes seven strings by position, so the order
                // here must match its parameter order.
                var mkCPRSimple = new NCREMKCandidatePaperResultSimple(mkCPR.SID, 
                    mkCPR.GetMKCandidateSID(), mkCPR.GetMKTestingSID(), mkCPR.GetMKAssessmentSID(), mkCPR.GetMKPaperSID(),
                    mkCPR.TopicNo,
                    mkCPR.Dlcs,
                    mkCPR.Jssj,
                    mkCPR.Emfs,
                    mkCPR.AssessmentCode, mkCPR.ProvinceCode,
                    new NCREMKTRContext(mkCPR.GetTRSessionSID(), mkCPR.GetTRApplyAssessmentSID(), mkCPR.GetTRApplyAssessmentPaperSID(), mkCPR.GetTRPaperSID(), mkCPR.GetTRAssessmentSID(), mkCPR.GetTRTestingSID(), mkCPR.GetTRExamSID()));
                result.MKCandidatePaperResults.Add(mkCPRSimple);
                // MKCUR
                if ( ! option_WithMKCURs)
                {
                    continue;
                }
                // The counter restarts at 0 for each paper and is pre-incremented, so units are
                // numbered in the enumeration order of MKCandidateUnitResults; for example, a
                // paper with three unit results gives them orders 1, 2 and 3, whatever their SIDs.
                var order = 0;
                foreach (var mkCUR in mkCPR.MKCandidateUnitResults)
                {
                    var mkCURSimple = new NCREMKCandidateUnitResultSimple(mkCUR.SID, 
                        mkCUR.GetMKUnitSID(),
                        ++order,
                        mkCUR.Score, 
                        mkCUR.Details, mkCUR.Parameters, mkCUR.XfBundle, mkCUR.AnswerState, mkCUR.ErrorCode);
                    mkCPRSimple.MKCandidateUnitResults.Add(mkCURSimple);
                    // MKCURE
                    if ( ! option_WithMKCUREs)
                    {
                        continue;
                    }
                    foreach (var mkCURE in mkCUR.MKCandidateUnitResultEntries)
                    {
                        // Copies the same nine fields, in the same order, as
                        // NCREMKCandidateUnitResultEntrySimple.MakeFromFull, so a field added to
                        // one mapping has to be added to the other.
                        var mkCUREsimple = new NCREMKCandidateUnitResultEntrySimple(mkCURE.SID,
                            mkCURE.PageResponse,
                            mkCURE.Item, mkCURE.SubItem, mkCURE.Interaction,
                            mkCURE.AnswerContent, mkCURE.AnswerDisplay, mkCURE.AnswerParameters, mkCURE.AnswerStats);
                        mkCURSimple.MKCandidateUnitResultEntries.Add(mkCUREsimple);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies MakeFromFull with the same flags to each result and keeps the input order; an
        /// empty list gives an empty list.
        /// </summary>
        public static NCREMKCandidateResultSimpleList MakeFromFulls(NCREMKCandidateResultList mkCandidateResults,
            bool option_WithMKCPRs = true, bool option_WithMKCURs = true, bool option_WithMKCUREs = true)
        {
            var results = new NCREMKCandidateResultSimpleList();
            foreach (var mkCandidateResult in mkCandidateResults)
            {
                results.Add(MakeFromFull(mkCandidateResult, option_WithMKCPRs, option_WithMKCURs, option_WithMKCUREs));
            }
            return results;
        }
        #endregion

        #region additional methods
        /// <summary>
        /// Creating the list here lets MakeFromFull add paper results without a null check.
        /// </summary>
        public NCREMKCandidateResultSimple()
        {
            MKCandidatePaperResults = new List<NCREMKCandidatePaperResultSimple>();
        }

        public NCREMKCandidateResultSimple(string mkCandidateSID, string mkTestingSID, string mkExamSID)
            : this()
        {
            MKCandidateSID = mkCandidateSID;
            MKTestingSID = mkTestingSID;
            MKExamSID = mkExamSID;
        }
        #endregion

        #region MKCandidatePaperResults operation
        /// <summary>
        /// Compares with Identifier.EqualSID rather than the plain string.Equals used by the list
        /// collections; returns null when no paper result matches.
        /// </summary>
        public NCREMKCandidatePaperResultSimple GetMKCandidatePaperResultBySID(string mkcprSID)
        {
            return MKCandidatePaperResults.Find(item => TelleRio.Infrastructure.DataType.Identifier.EqualSID(item.SID, mkcprSID));
        }
        #endregion
    }

    public class NCREMKCandidateResultSimpleList : List<NCREMKCandidateResultSimple>
    {
        public NCREMKCandidateResultSimpleList()
        {
        }
    }

    /// <summary>
    /// Transfer copy of one answer entry: nine string fields, with no validation, filled by
    /// position through the long constructor.
    /// </summary>
    public class NCREMKCandidateUnitResultEntrySimple
    {
        public string SID;

        public string PageResponse;

        public string Item;

        public string SubItem;

        public string Interaction;

        public string AnswerContent;

        public string AnswerDisplay;

        public string AnswerParameters;

        public string AnswerStats;

        #region from NCREMKCandidateUnitResultEntry to NCREMKCandidateUnitResultEntrySimple
        public static NCREMKCandidateUnitResultEntrySimple MakeFromFull(NCREMKCandidateUnitResultEntry mkCandidateUnitResultEntry)
        {
            var simple = new NCREMKCandidateUnitResultEntrySimple(mkCandidateUnitResultEntry.SID, 
                mkCandidateUnitResultEntry.PageResponse,
                mkCandidateUnitResultEntry.Item, mkCandidateUnitResultEntry.SubItem, mkCandidateUnitResultEntry.Interaction,
                mkCandidateUnitResultEntry.AnswerContent, mkCandidateUnitResultEntry.AnswerDisplay, mkCandidateUnitResultEntry.AnswerParameters, mkCandidateUnitResultEntry.AnswerStats);
            return simple;
        }

        /// <summary>
        /// Makes one copy per entry in input order; an empty list yields an empty list.
        /// </summary>
        public static NCREMKCandidateUnitResultEntrySimpleList MakeFromFulls(NCREMKCandidateUnitResultEntryList mkCandidateUnitResultEntrys)
        {
            var simples = new NCREMKCandidateUnitResultEntrySimpleList();
            foreach (var mkCandidateUnitResultEntry in mkCandidateUnitResultEntrys)
            {
                simples.Add(MakeFromFull(mkCandidateUnitResultEntry));
            }
            return simples;
        }
        #endregion

        #region additional methods
        public NCREMKCandidateUnitResultEntrySimple()
        {
        }

        /// <summary>
        /// All nine parameters are strings bound by position, so swapped arguments still compile;
        /// call sites must keep to the parameter order.
        /// </summary>
        public NCREMKCandidateUnitResultEntrySimple(string sid, 
            string pageResponse, string item, string subItem, string interaction, string answerContent, string answerDisplay, string answerParameters, string answerStats)
        {
            SID = sid;
            PageResponse = pageResponse;
            Item = item;
            SubItem = subItem;
            Interaction = interaction;
            AnswerContent = answerContent;
            AnswerDisplay = answerDisplay;
            AnswerParameters = answerParameters;
            AnswerStats = answerStats;
        }
        #endregion

        #region Item operation
        /// <summary>
        /// Matches on the Item field only, through Identifier.EqualSID; it is virtual, so
        /// subclasses may replace the comparison.
        /// </summary>
        public virtual bool EqualsItemSID(string itemSID)
        {
            return TelleRio.Infrastructure.DataType.Identifier.EqualSID(Item, itemSID);
        }
        #endregion
    }

    public class NCREMKCandidateUnitResultEntrySimpleList : List<NCREMKCandidateUnitResultEntrySimple>
    {
        public NCREMKCandidateUnitResultEntrySimpleList()
        {
        }
    }
}
