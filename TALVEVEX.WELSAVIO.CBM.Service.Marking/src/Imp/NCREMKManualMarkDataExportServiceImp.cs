/*
 * Exports manual-mark data entries for candidate paper results through an output DAO. For each
 * paper result, LoadDataEntriesFromModel loads the assessment, candidate and paper from the
 * injected services and builds one entry per unit result. SaveManualMarkDataEntriesToFile then
 * inserts those entries through the DAO. Both export methods fetch one DAO and use it for both
 * file handling and inserts. ExportManualMarkDataToFile always calls CreateDataFile first, while
 * the append variant calls it only when ExistsDataFile is false.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Transactions;
using TelleRio.Infrastructure.DataType;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKManualMarkDataExportServiceImp
        : INCREMKManualMarkDataExportService
    {
        /// <summary>
        /// The factory supplies the output DAO, and the three services are used only to look up the
        /// models that entries are built from.
        /// </summary>
        public NCREMKManualMarkDataExportServiceImp( INCRECBMMKDAOFactory outputCBMMarkingDAOFactory,
            INCREMKCandidateService mkCandidateService, INCREMKAssessmentService mkAssessmentService,
            INCREMKPaperService mkPaperService )
        {
            this.outputCBMMarkingDAOFactory = outputCBMMarkingDAOFactory;
            this.mkCandidateService = mkCandidateService;
            this.mkAssessmentService = mkAssessmentService;
            this.mkPaperService = mkPaperService;
        }

        protected INCRECBMMKManualMarkDataEntryDAO GetNCRECBMMarkingManualMarkDataEntryDAO( )
        {
            // A DAO is taken from the factory per call, so each export method calls this once and
            // passes the same DAO down.
            return outputCBMMarkingDAOFactory.GetCBMMarkingManualMarkDataEntryDAO( );
        }

        protected bool ExistsManualMarkDataFile( INCRECBMMKManualMarkDataEntryDAO mkManualMarkDataEntryDAO )
        {
            return mkManualMarkDataEntryDAO.ExistsDataFile( );
        }

        protected void CreateManualMarkDataFile( INCRECBMMKManualMarkDataEntryDAO mkManualMarkDataEntryDAO )
        {
            mkManualMarkDataEntryDAO.CreateDataFile( );
        }

        protected void SaveManualMarkDataEntriesToFile( IEnumerable<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> dataEntries,
            INCRECBMMKManualMarkDataEntryDAO mkManualMarkDataEntryDAO )
        {
            // Entries are inserted one by one in order, so a failure partway leaves the earlier
            // ones inserted.
            foreach ( WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY iter in dataEntries )
            {
                mkManualMarkDataEntryDAO.InsertMarkingManualMarkDataEntry( iter );
            }
        }

        protected List<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> LoadDataEntriesFromModel(
            NCREMKTesting mkTesting,
            NCREMKCandidatePaperResult mkCandidatePaperResult )
        {
            // One entry per unit result is collected here and returned for the caller to save.
            List<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> coll = new List<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY>( );

            //加载测试科目
            NCREMKAssessment loadedMKAssessment = LoadAssessmentByAssessmentSID( mkTesting.SID,
                mkCandidatePaperResult.GetMKAssessmentSID( ) );
            // The assessment and candidate are loaded before the paper check, so they are looked
            // up even for results with no paper. These asserts run only in debug builds, so a null
            // lookup in release fails at its first use below.
            Debug.Assert( loadedMKAssessment != null );

            //加载测试选手
            NCREMKCandidate loadedMKCandidate = LoadMKCandidateByTRCandidateSID( mkTesting.GetTRTestingSID( ),
                mkCandidatePaperResult.GetMKCandidateSID( ) );
            // Uses the testing's TR testing SID, while the assessment and paper lookups are given
            // mkTesting.SID.
            Debug.Assert( loadedMKCandidate != null );

            //如果不存在试卷
            //则不需要导出试卷的题目数据
            if ( !mkCandidatePaperResult.ExistsPaper( ) )
            {
                // A result without a paper yields an empty list and so writes no rows.
                return coll;
            }

            //加载试卷,
            //导出试卷内题目的数据
            NCREMKPaper loadedMarkingPaper = LoadMarkingPaperByPaperSID( mkTesting.SID,
                    mkCandidatePaperResult.GetMKPaperSID( ) );
            Debug.Assert( loadedMarkingPaper != null );

            foreach ( NCREMKCandidateUnitResult unitResult in mkCandidatePaperResult.MKCandidateUnitResults )
            {
                //一个题目内往往会放置多道小题目.
                //这些小题目只共享同一份主观题数据.
                //因此,不应该对这样一组小题目全部导出数据,
                //而应该只导出第一小题的数据.
                NCREMKUnit rawUnit = loadedMarkingPaper.MKUnits.GetMKUnitBySID( unitResult.GetMKUnitSID( ) );
                // The unit is found in the loaded paper's units by the SID the unit result
                // reports.
                Debug.Assert( rawUnit != null );
                NCREMKItem item = rawUnit.MKItems[0];
                Debug.Assert( item != null );
                NCREMKUnitIntfParams intfParams = rawUnit.GetIntfParams( );
                WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY dataEntry
                    = new WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY( );
                dataEntry.KMH = loadedMKAssessment.Code;
                dataEntry.ZKZH = loadedMKCandidate.TestCode;
                // The unit's interface code and its interface parameters' TaoHao fill INCODE and
                // TAOH.
                dataEntry.INCODE = rawUnit.IntfCode;
                // Takes the second '|'-separated field of ZGTParams. For example, "x|7|y" gives
                // "7", and a value without a '|' throws IndexOutOfRangeException.
                dataEntry.TIH = rawUnit.ZGTParams.Split( new char[] { '|' } )[1];
                dataEntry.TAOH = intfParams.TaoHao;
                // EMFS comes from the paper result, so every entry built for one result carries
                // the same value.
                dataEntry.EMFS = mkCandidatePaperResult.Emfs;
                // ZDZT is the unit result's answer state as an integer.
                dataEntry.ZDZT = unitResult.GetAnswerStateIntValue( );
                // FS starts as NaN; this export does not fill in a score.
                dataEntry.FS = float.NaN;

                coll.Add( dataEntry );
            }

            return coll;
        }

        protected NCREMKCandidate LoadMKCandidateByTRCandidateSID( string trTestingSID, string trCandidateSID )
        {
            // Delegates to the candidate service with the TR testing SID and TR candidate SID.
            return mkCandidateService.GetMKCandidateByTRCandidateSID( trTestingSID, trCandidateSID );
        }

        protected NCREMKAssessment LoadAssessmentByAssessmentSID( string testingSID, string assessmentSID )
        {
            // testingSID is not passed on; the assessment service searches by assessment SID alone
            // with a null source.
            return mkAssessmentService.GetMKAssessmentsBySID( assessmentSID, null );
        }

        protected NCREMKPaper LoadMarkingPaperByPaperSID( string testingSID, string paperSID )
        {
            // The paper SID is passed to the paper service as a TR paper SID, together with the
            // testing SID.
            return mkPaperService.GetMKPaperWithUnitsByTRPaperSID( testingSID, paperSID );
        }

        #region INCREMKManualMarkDataExportService 成员

        public void ExportManualMarkDataToFile( NCREMKTesting mkTesting, INCREMKCandidatePaperResultCollection mkCandidatePaperResults )
        {
            // One DAO instance handles both file creation and every insert in this export.
            INCRECBMMKManualMarkDataEntryDAO dao = GetNCRECBMMarkingManualMarkDataEntryDAO( );

            // CreateDataFile is called unconditionally, before any entry is built.
            CreateManualMarkDataFile( dao );

            foreach ( NCREMKCandidatePaperResult iter in mkCandidatePaperResults )
            {
                IEnumerable<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> dataEntries
                    = LoadDataEntriesFromModel( mkTesting, iter );

                // Each paper result's entries are written as soon as they are built, not gathered
                // across results first.
                SaveManualMarkDataEntriesToFile( dataEntries, dao );
            }
        }

        #endregion

        #region INCREMKManualMarkDataExportService 成员


        public void ExportManualMarkDataToFileWithAppend( NCREMKTesting mkTesting,
            INCREMKCandidatePaperResultCollection mkCandidatePaperResults )
        {
            INCRECBMMKManualMarkDataEntryDAO dao = GetNCRECBMMarkingManualMarkDataEntryDAO( );

            // The file is created only when ExistsDataFile reports it missing; otherwise new
            // entries are inserted into the existing file.
            if ( !ExistsManualMarkDataFile( dao ) )
            {
                CreateManualMarkDataFile( dao );
            }

            foreach ( NCREMKCandidatePaperResult iter in mkCandidatePaperResults )
            {
                IEnumerable<WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY> dataEntries
                    = LoadDataEntriesFromModel( mkTesting, iter );
                SaveManualMarkDataEntriesToFile( dataEntries, dao );
            }
        }

        #endregion

        /// <summary>
        /// Source of the output DAO; the three service fields below supply the models read during
        /// export.
        /// </summary>
        private INCRECBMMKDAOFactory outputCBMMarkingDAOFactory;
        private INCREMKCandidateService mkCandidateService;
        private INCREMKAssessmentService mkAssessmentService;
        private INCREMKPaperService mkPaperService;
    }
}
