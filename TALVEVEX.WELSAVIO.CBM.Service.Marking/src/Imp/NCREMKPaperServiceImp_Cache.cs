/*
 * Caches marking papers in memory as a registry of registries. The outer key is the testing SID
 * and the inner key is the paper's own SID. Only the constructors fill it. Lookups by paper SID
 * use the inner key, while lookups by TR paper SID scan cached papers and test each with
 * EqualsTRPaperSID, since TR paper SIDs are not keys. The WithUnits lookup returns the same cached
 * object as the plain lookup, so its units are whatever that paper already holds.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 用于阅卷考试试卷业务的缓存实现.
    /// 
    /// <CacheKey,Object>
    /// <"TRTestingSID",MAP<"TRPaperSID",MarkingPaper>>
    /// </summary>
    public class NCREMKPaperServiceImp_Cache : INCREMKPaperService, INCREMKPaperSource
    {
        /// <summary>
        /// Outer key is the testing SID and inner key is the paper SID; no method in this class
        /// adds entries after construction.
        /// </summary>
        Registry<Registry<NCREMKPaper>> markingPapers;

        public NCREMKPaperServiceImp_Cache( )
        {
            this.markingPapers = new Registry<Registry<NCREMKPaper>>( );
        }
        public NCREMKPaperServiceImp_Cache( string trTestingSID, IEnumerable<NCREMKPaper> markingPapers )
            : this( )
        {
            // Registers an empty inner registry first, so a testing with no papers still counts as
            // known and returns empty results rather than null.
            this.markingPapers.Regist( trTestingSID, new Registry<NCREMKPaper>( ) );
            foreach ( NCREMKPaper iter in markingPapers )
            {
                // Each paper is keyed by its own SID, not by its TR paper SID.
                this.markingPapers.GetRegistObj( trTestingSID ).Regist( iter.SID, iter );
            }
        }
        public NCREMKPaperServiceImp_Cache( NCREMKTesting markingTesting, IEnumerable<NCREMKPaper> markingPapers )
            : this( markingTesting.SID, markingPapers )
        {
        }

        public NCREMKPaper GetFirstMKPaperByTRPaperSID( string trPaperSID )
        {
            throw new NotImplementedException( );
        }
        /// <summary>
        /// Returns null for an unknown testing SID, and null when no cached paper matches the
        /// TR paper SID.
        /// </summary>
        public NCREMKPaper GetMKPaperByTRPaperSID( string trTestingSID, string trPaperSID )
        {
            Registry<NCREMKPaper> papers = this.markingPapers.GetRegistObj( trTestingSID );
            if ( papers == null )
            {
                return null;
            }
            // A linear scan over that testing's papers; the first paper in enumeration order that
            // matches is returned.
            foreach ( NCREMKPaper iter in papers.EnumRegistObjs( ) )
            {
                if ( iter.EqualsTRPaperSID( trPaperSID ) )
                {
                    return iter;
                }
            }
            return null;
        }

        public List<NCREMKPaper> GetMKPapersByTRTesting( string trTestingSID )
        {
            Registry<NCREMKPaper> papers = this.markingPapers.GetRegistObj( trTestingSID );
            if ( papers == null )
            {
                // An unknown testing SID returns null here, not an empty list.
                return null;
            }
            return papers.GetRegistObjs( );
        }


        /// <summary>
        /// Same scan as GetMKPaperByTRPaperSID; nothing extra is loaded, and units come from the
        /// cached paper as stored.
        /// </summary>
        public NCREMKPaper GetMKPaperWithUnitsByTRPaperSID( string trTestingSID, string trPaperSID )
        {
            Registry<NCREMKPaper> papers = this.markingPapers.GetRegistObj( trTestingSID );
            if ( papers == null )
            {
                return null;
            }
            foreach ( NCREMKPaper iter in papers.EnumRegistObjs( ) )
            {
                if ( iter.EqualsTRPaperSID( trPaperSID ) )
                {
                    return iter;
                }
            }
            return null;
        }

        public INCREMKUnitCollection GetMKUnitsByTRPaperSID( string trTestingSID, string trPaperSID )
        {
            // Goes through the WithUnits lookup, so an unknown testing or an unmatched paper both
            // give null.
            NCREMKPaper markingPaper = this.GetMKPaperWithUnitsByTRPaperSID( trTestingSID, trPaperSID );

            if ( markingPaper == null )
            {
                return null;
            }
            else
            {
                // Returns the cached paper's own MKUnits.
                return markingPaper.MKUnits;
            }
        }

        public void SaveMKPaper( NCREMKPaper mkPaper )
        {
            throw new NotImplementedException( );
        }

        public void AddMKPaperUnits( NCREMKPaper mkPaper, INCREMKUnitCollection mkUnits )
        {
            throw new NotImplementedException( );
        }

        public void DeleteMKPaperUnitsByTRPaperSID( string trTestingSID, string trPaperSID )
        {
            throw new NotImplementedException( );
        }
        public void DeleteMKPaperUnitsByMKPaperSID( string mkPaperSID )
        {
            throw new NotImplementedException( );
        }

        public void DeleteMKPaperBySID( string mkPaperSID )
        {
            throw new NotImplementedException( );
        }


        public NCREMKPaper GetMKPaperBySID( string mkPaperSID )
        {
            // Checks every testing's registry by key and returns the paper from the first one that
            // holds the SID; null if none does.
            foreach ( Registry<NCREMKPaper> iter in this.markingPapers.EnumRegistObjs( ) )
            {
                if ( iter.Exists( mkPaperSID ) )
                {
                    return iter.GetRegistObj( mkPaperSID );
                }
            }
            return null;
        }
        public NCREMKPaper GetMKPaperByTRPaperSID( string trPaperSID )
        {
            // Scans every cached paper across all testings, so the first match in enumeration
            // order wins and a miss visits every paper.
            foreach ( Registry<NCREMKPaper> iter_trTestingSID in this.markingPapers.EnumRegistObjs( ) )
            {
                foreach ( NCREMKPaper iter_mkPaper in iter_trTestingSID.EnumRegistObjs( ) )
                {
                    if ( iter_mkPaper.EqualsTRPaperSID( trPaperSID ) )
                    {
                        return iter_mkPaper;
                    }
                }
            }
            return null;
        }
    }
}
