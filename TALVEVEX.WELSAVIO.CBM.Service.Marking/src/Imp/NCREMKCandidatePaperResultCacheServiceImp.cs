/*
 * Caches candidate paper results in memory under two dictionaries that are filled and cleared
 * together. One is keyed by the result's own SID. The other is keyed by a composite of candidate,
 * testing and assessment SIDs, and holds a list per key because several results can share that
 * triple. AddMKCandidatePaperResults is the only way results enter, either directly or through the
 * constructor that takes a sequence. Both lookups use the dictionary indexer, so an unknown key
 * throws KeyNotFoundException instead of returning null.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 阅卷对象MKCandidatePaperResult的内存缓存实现.
    /// 
    /// 由于阅卷对象MKCandidatePaperResult的多层次性,
    /// 因此可以同时缓存MKCandidatePaperResult所包含的
    /// 其他阅卷对象.
    /// </summary>
    public class NCREMKCandidatePaperResultCacheServiceImp : INCREMKCandidatePaperResultService
    {
        // 索引一: MKCandidatePaperResult的SID
        Dictionary<string, NCREMKCandidatePaperResult> sid_mcpr_coll;
        // 索引二: (MKCandidateSID, MKTestingSID, MKAssessmentSID)
        Dictionary<string, List<NCREMKCandidatePaperResult>> tn_am_cd_mcprs_coll;

        /// <summary>
        /// Both indexes start empty; results arrive only through AddMKCandidatePaperResults.
        /// </summary>
        public NCREMKCandidatePaperResultCacheServiceImp( )
        {
            this.sid_mcpr_coll = new Dictionary<string, NCREMKCandidatePaperResult>( );
            this.tn_am_cd_mcprs_coll = new Dictionary<string, List<NCREMKCandidatePaperResult>>( );
        }
        public NCREMKCandidatePaperResultCacheServiceImp( IEnumerable<NCREMKCandidatePaperResult> markingCandidatePaperResults )
            : this( )
        {
            // Goes through the same add path as later calls, so a duplicate SID in the initial
            // sequence throws during construction.
            this.AddMKCandidatePaperResults( markingCandidatePaperResults );
        }

        /// <summary>
        /// Joins the digests of the three SIDs with underscores in candidate, testing, assessment
        /// order. For example, digests "a", "b" and "c" give "a_b_c". Callers must pass the SIDs in
        /// that order to hit the same key used when adding.
        /// </summary>
        public static string MakeKey( string candidateSID, string testingSID, string assessmentSID )
        {
            return string.Format( "{0}_{1}_{2}",
                Identifier.GetDigest( candidateSID ),
                Identifier.GetDigest( testingSID ),
                Identifier.GetDigest( assessmentSID ) );
        }

        /// <summary>
        /// Clears both indexes together so a result is never left in one and missing from the
        /// other.
        /// </summary>
        public void ClearMKCandidatePaperResults( )
        {
            this.sid_mcpr_coll.Clear( );
            this.tn_am_cd_mcprs_coll.Clear( );
        }
        /// <summary>
        /// Each result is indexed by SID and by its composite key. Dictionary.Add throws
        /// ArgumentException on a SID already cached. Items are processed one at a time, so results
        /// before the duplicate stay in both indexes, and the duplicate enters neither.
        /// </summary>
        public void AddMKCandidatePaperResults( IEnumerable<NCREMKCandidatePaperResult> markingCandidatePaperResults )
        {
            String key;
            foreach ( NCREMKCandidatePaperResult iter in markingCandidatePaperResults )
            {
                this.sid_mcpr_coll.Add( iter.SID, iter );

                // The composite key comes from the SIDs the result itself reports, so a later
                // lookup must pass the same three values.
                key = MakeKey( iter.GetMKCandidateSID( ), iter.GetMKTestingSID( ), iter.GetMKAssessmentSID( ) );
                // The list for a key is created on its first result, so every list in this index
                // holds at least one entry.
                if ( !this.tn_am_cd_mcprs_coll.ContainsKey( key ) )
                {
                    this.tn_am_cd_mcprs_coll.Add( key, new List<NCREMKCandidatePaperResult>( ) );
                }
                // Results sharing a key are appended in arrival order.
                this.tn_am_cd_mcprs_coll[key].Add( iter );
            }
        }

        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID( string mkCandidatePaperResultSID )
        {
            // The indexer throws KeyNotFoundException for a SID not in the cache.
            return this.sid_mcpr_coll[mkCandidatePaperResultSID];
        }

        public NCREMKCandidatePaperResult GetFirstMKCandidatePaperResult( string mkCandidateSID, string mkTestingSID,
            string mkAssessmentSID )
        {
            String key = MakeKey( mkCandidateSID, mkTestingSID, mkAssessmentSID );
            // Returns the earliest-added result for the triple. An unknown triple throws
            // KeyNotFoundException, while a known one always has element 0 because lists are only
            // created when adding.
            return this.tn_am_cd_mcprs_coll[key][0];
        }

        public void AddMKCandidatePaperResultsWithSimple( IEnumerable<NCREMKCandidatePaperResultSimple> mkCandidatePaperResults_simple )
        {
            throw new NotImplementedException( );
        }

        public void RemoveMKCandidatePaperResultsByMKTestingSID( string mkTestingSID )
        {
            throw new NotImplementedException( );
        }

        public void RemoveMKCandidatePaperResultsByMKAssessment( string mkTestingSID, string mkAssessmentSID )
        {
            throw new NotImplementedException( );
        }

        public void RemoveMKCandidatePaperResultsByMKCandidateSID( string mkCandidateSID, string mkTestingSID )
        {
            throw new NotImplementedException( );
        }

        public void RemoveMKCandidatePaperResultsByCandidateQuery( string candidateQuery, string mkTestingSID )
        {
            throw new NotImplementedException( );
        }

        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsByProvince( string mkTestingSID, string mkAssessmentSID, string provinceCode, INCREMKCandidateSource mkCandidateSource, INCREMKTestingSource mkTestingSource, INCREMKAssessmentSource mkAssessmentSource, INCREMKPaperSource mkPaperSource )
        {
            throw new NotImplementedException( );
        }

        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithUnitsByProvince( NCREMKTesting mkTesting, NCREMKAssessment mkAssessment, TelleRio.Biz.DataField.Province province, INCREMKCandidateSource mkCandidateSource = null, INCREMKTestingSource mkTestingSource = null, INCREMKAssessmentSource mkAssessmentSource = null, INCREMKPaperSource mkPaperSource = null, INCREMKUnitSource markingUnitSource = null )
        {
            throw new NotImplementedException( );
        }

        public void DeleteMKCandidatePaperResultsWithUnitsByAssessmentAndProvince( NCREMKTesting mkTesting, NCREMKAssessment mkAssessment, TelleRio.Biz.DataField.Province province )
        {
            throw new NotImplementedException( );
        }

        public void DeleteMKCandidatePaperResultsWithUnitsByTestCode( string testCode )
        {
            throw new NotImplementedException();
        }

        public void DeleteMKCandidatePaperResultsWithUnitsByMKCandidateSID( string mkCandidateSID, string mkAssessmentSID, string mkTestingSID )
        {
            throw new NotImplementedException( );
        }

        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithFullByMKCandidate( NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, bool option_WithUnits = true, bool option_WithUnitEntries = true, INCREMKCandidateSource mkCandidateSource = null, INCREMKTestingSource mkTestingSource = null, INCREMKAssessmentSource mkAssessmentSource = null, INCREMKPaperSource mkPaperSource = null, INCREMKUnitSource mkUnitSource = null )
        {
            throw new NotImplementedException( );
        }

        public INCREMKCandidatePaperResultCollection GetMKCandidatePaperResultsWithFullByMKCandidates( INCREMKCandidateCollection mkCandidates, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, bool option_WithUnits = true, bool option_WithUnitEntries = true, INCREMKCandidateSource mkCandidateSource = null, INCREMKTestingSource mkTestingSource = null, INCREMKAssessmentSource mkAssessmentSource = null, INCREMKPaperSource mkPaperSource = null, INCREMKUnitSource mkUnitSource = null )
        {
            throw new NotImplementedException( );
        }


        public INCREMKCandidateUnitResultCollection GetMKCandidateUnitResultsWithFullByMKCPRSID( string mkCandidatePaperResultSID, bool option_WithUnitEntries = true, INCREMKCandidatePaperResultSource mkCandidatePaperResultSource = null, INCREMKUnitSource mkUnitSource = null )
        {
            throw new NotImplementedException( );
        }

        public INCREMKCandidateUnitResultEntryCollection GetMKCandidateUnitResultEntriesWithFullByMKCURSID( string mkCandidateUnitResultSID, INCREMKCandidateUnitResultSource mkCandidateUnitResultSource = null )
        {
            throw new NotImplementedException( );
        }


        public bool ExistsMKCandidatePaperResultsByMKCandidateSID( string mkCandidateSID, string mkAssessmentSID, string mkTestingSID )
        {
            throw new NotImplementedException( );
        }
    }
}
