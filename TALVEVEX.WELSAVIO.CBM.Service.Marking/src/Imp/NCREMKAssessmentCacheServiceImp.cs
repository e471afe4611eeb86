/*
 * Keeps an in-memory, two-level lookup of marking assessments. The outer registry is keyed by
 * testing SID and the inner one by assessment SID. Only the constructors fill it, each seeding a
 * single testing with one or more assessments. The lookup methods then read it back, either by
 * scanning every testing for an assessment SID or by taking one testing's registry whole. The
 * optional testing-source arguments are accepted but never read.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// <CacheKey,Object>
    /// <TRTestingSID,MAP<TRAssessmentSID,MarkingAssessment>>
    /// </summary>
    public class NCREMKAssessmentCacheServiceImp : INCREMKAssessmentService
    {
        /// <summary>
        /// Outer key is the testing SID and inner key is the assessment SID; no method in this
        /// class adds entries after construction.
        /// </summary>
        Registry<Registry<NCREMKAssessment>> mkAssessments;

        public NCREMKAssessmentCacheServiceImp( )
        {
            this.mkAssessments = new Registry<Registry<NCREMKAssessment>>( );
        }
        /// <summary>
        /// Registers a new, empty inner registry for the testing, then reads that same registry
        /// back to add the assessment under its own SID.
        /// </summary>
        public NCREMKAssessmentCacheServiceImp( string mkTestingSID, NCREMKAssessment mkAssessment )
            : this( )
        {
            this.mkAssessments.Regist( mkTestingSID, new Registry<NCREMKAssessment>( ) );
            this.mkAssessments.GetRegistObj( mkTestingSID ).Regist( mkAssessment.SID, mkAssessment );
        }
        /// <summary>
        /// The testing's SID becomes the outer key.
        /// </summary>
        public NCREMKAssessmentCacheServiceImp( NCREMKTesting mkTesting, NCREMKAssessment mkAssessment )
            : this( mkTesting.SID, mkAssessment )
        {
        }
        
        /// <summary>
        /// Each assessment is registered under its own SID, so an empty sequence leaves the testing
        /// with an empty inner registry.
        /// </summary>
        public NCREMKAssessmentCacheServiceImp( NCREMKTesting mkTesting, IEnumerable<NCREMKAssessment> mkAssessments )
            : this( )
        {
            this.mkAssessments.Regist( mkTesting.SID, new Registry<NCREMKAssessment>( ) );
            foreach ( NCREMKAssessment iter in mkAssessments )
            {
                this.mkAssessments.GetRegistObj( mkTesting.SID ).Regist( iter.SID, iter );
            }
        }

        #region INCREMKAssessmentService 成员

        /// <summary>
        /// Checks each testing's registry in enumeration order and returns the first hit. If two
        /// testings hold the same assessment SID, the one enumerated first wins. Returns null when
        /// no testing matches.
        /// </summary>
        public NCREMKAssessment GetMKAssessmentsBySID( string mkAssessmentSID,
            INCREMKTestingSource mkTestingSource = null )
        {
            NCREMKAssessment rs;

            foreach ( Registry<NCREMKAssessment> iter_trTestingSID in this.mkAssessments.EnumRegistObjs( ) )
            {
                rs = iter_trTestingSID.GetRegistObj( mkAssessmentSID );
                if ( rs != null )
                {
                    return rs;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a new list filled from the testing's registry. An unknown testing SID gives an
        /// empty list, not null.
        /// </summary>
        public List<NCREMKAssessment> GetMKAssessmentsByMKTestingSID( string mkTestingSID,
            INCREMKTestingSource mkTestingSource = null )
        {
            List<NCREMKAssessment> coll = new List<NCREMKAssessment>( );

            Registry<NCREMKAssessment> rs = this.mkAssessments.GetRegistObj( mkTestingSID );
            if ( rs == null )
            {
                return coll;
            }

            foreach ( NCREMKAssessment iter in rs.EnumRegistObjs( ) )
            {
                coll.Add( iter );
            }
            return coll;
        }

        public List<NCREMKAssessment> GetMKAssessmentsByManualExistState( string mkTestingSID,
            bool manualExistState, INCREMKTestingSource mkTestingSource = null )
        {
            throw new NotImplementedException();
        }


        public NCREMKAssessment GetMKAssessmentsByTRAssessmentSID( string trAssessmentSID,
            INCREMKTestingSource mkTestingSource = null )
        {
            // The TR assessment SID is looked up as an ordinary assessment SID key, so both
            // lookups share one search.
            return this.GetMKAssessmentsBySID( trAssessmentSID, mkTestingSource );
        }

        #endregion
    }
}
