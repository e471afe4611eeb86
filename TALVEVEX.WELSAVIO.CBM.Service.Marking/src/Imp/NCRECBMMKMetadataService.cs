/*
 * Builds and copies marking metadata between databases that are reached through DAO factories. One
 * method rebuilds the unit structure of an existing marking paper from a paper package on disk.
 * The other two empty the destination's metadata tables and refill them from a source, either in
 * full or narrowed to one testing, assessment and paper. Each of the three public methods runs its
 * deletes and writes inside one TransactionScope, so they commit together or not at all. The class
 * keeps no state; each call takes its factories as arguments.
 */
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Model;
using TelleRio.Infrastructure.DataType;
using System.Data;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCRECBMMKMetadataService
    {
        public NCRECBMMKMetadataService()
        { }

        /// <summary>
        /// Uses only the destination factory; the new units come from the package directory at
        /// dirPath_paperPackage, not from another database. The marking paper for trPaperSID must
        /// already exist there, or the method throws before opening a transaction.
        /// </summary>
        public void GenerateAndSaveMarkUnitsByTRPaperSID(string trPaperSID, string dirPath_paperPackage, INCRECBMMKDAOFactory cbmMKDAOFactory_dest)
        {
            NCREMKPaperServiceImp mkPaperService = new NCREMKPaperServiceImp(cbmMKDAOFactory_dest);
            // Only the one paper returned here has its units deleted and rebuilt; no other marking
            // paper is touched.
            NCREMKPaper mkPaper = mkPaperService.GetFirstMKPaperByTRPaperSID(trPaperSID);
            if (mkPaper == null)
            {
                // Units can be generated only for a marking paper that already exists in the
                // destination database.
                throw new System.ArgumentNullException("mkPaper");
            }//End if
            // Uses read-committed isolation, while the transfer methods below use the factory's
            // default scope.
            using (TransactionScope ts = TransactionScopeFactory.MakeReadCommitted())
            {
                //删除原先的【除结构生成器匹配数据】的所有记录（包括：PAPER|UNIT|UNIT_XMYQ|UNIT_STANDARD|ITEM|ITEM_STANDARD）
                mkPaperService.DeleteMKPaperUnitsByMKPaperSID(mkPaper.SID);

                // The paper package is loaded from the file system after the delete; the delete is
                // rolled back if loading or generation fails.
                TRPaper paper = TRPaper.LoadFromFSDirectory(dirPath_paperPackage);
                // The loaded package is attached to the marking paper because GenerateMarkingUnits
                // receives only mkPaper and reads the structure from it.
                mkPaper.TRPaper = paper;
                NCREMKUnitsGenerateServiceImp mkUnitsGenService = new NCREMKUnitsGenerateServiceImp();
                INCREMKUnitCollection mkUnits = mkUnitsGenService.GenerateMarkingUnits(mkPaper);
                // The generated units are saved against the same paper whose old units were
                // deleted above, inside the same scope.
                mkPaperService.AddMKPaperUnits(mkPaper, mkUnits);
                // Complete is the last step, so an exception in loading, generating or saving
                // leaves the scope uncompleted and the delete is undone when the scope is
                // disposed.
                ts.Complete();
            }
        }

        /// <summary>
        /// Replaces the full contents of the seven metadata tables in the destination with the full
        /// contents of the same tables in the source. The source factory is only read and the
        /// destination factory is only written.
        /// </summary>
        public void TransferMarkMetadataByAll(INCRECBMMKDAOFactory cbmMKDAOFactory_src, INCRECBMMKDAOFactory cbmMKDAOFactory_dest)
        {
            // All the deletes and imports run in one transaction; without Complete, the
            // destination keeps its old data.
            using (TransactionScope ts = TransactionScopeFactory.MakeDefault())
            {
                // Every metadata table in the destination is emptied before import, so the copy
                // replaces rather than merges.
                cbmMKDAOFactory_dest.GetCBMMarkingExamDAO().DeleteMKExamRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingTestingDAO().DeleteMKTestingRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingAssessmentDAO().DeleteMKAssessmentRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingPaperDAO().DeleteMKPaperRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingUnitDAO().DeleteMKUnitRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingItemDAO().DeleteMKItemRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingItemStandardDAO().DeleteMKItemStandardRecords();

                // Holds the row count of the latest import, which the assert after that import
                // checks; each later import overwrites it.
                int recordsAffected = 0;
                // Imports run from exam down to item standard, so parent rows exist before the
                // child rows that refer to them.
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingExamDAO().ExportMKExamRecords())
                {
                    // Each reader is disposed by its using block before the next table is
                    // exported, so at most one source reader is open at a time.
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingExamDAO().ImportMKExamRecords(reader);
                    // Each table is expected to be non-empty in the source; this is checked only
                    // in debug builds.
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingTestingDAO().ExportMKTestingRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingTestingDAO().ImportMKTestingRecords(reader);
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingAssessmentDAO().ExportMKAssessmentRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingAssessmentDAO().ImportMKAssessmentRecords(reader);
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }

                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingPaperDAO().ExportMKPaperRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingPaperDAO().ImportMKPaperRecords(reader);
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingUnitDAO().ExportMKUnitRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingUnitDAO().ImportMKUnitRecords(reader);
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingItemDAO().ExportMKItemRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingItemDAO().ImportMKItemRecords(reader);
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingItemStandardDAO().ExportMKItemStandardRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingItemStandardDAO().ImportMKItemStandardRecords(reader);
                    System.Diagnostics.Debug.Assert(recordsAffected > 0);
                }
                // Reached only when all seven imports returned without throwing; only then is the
                // replace committed.
                ts.Complete();
            }
        }

        /// <summary>
        /// Works like TransferMarkMetadataByAll, but the source exports are filtered by the given
        /// SIDs. The destination is still emptied in full, so afterwards it holds every exam record
        /// plus only the rows selected for this testing, assessment and paper.
        /// </summary>
        public void TransferMarkMetadataByTRPaperSID(INCRECBMMKDAOFactory cbmMKDAOFactory_src, INCRECBMMKDAOFactory cbmMKDAOFactory_dest, string trTestingSID, string trAssessmentSID, string trPaperSID)
        {
            // All the deletes and imports run in one transaction; without Complete, the
            // destination keeps its old data.
            using (TransactionScope ts = TransactionScopeFactory.MakeDefault())
            {
                // The deletes take no SID, so every row of every table is removed, including rows
                // for other papers already in the destination.
                cbmMKDAOFactory_dest.GetCBMMarkingExamDAO().DeleteMKExamRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingTestingDAO().DeleteMKTestingRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingAssessmentDAO().DeleteMKAssessmentRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingPaperDAO().DeleteMKPaperRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingUnitDAO().DeleteMKUnitRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingItemDAO().DeleteMKItemRecords();
                cbmMKDAOFactory_dest.GetCBMMarkingItemStandardDAO().DeleteMKItemStandardRecords();

                // No count is asserted in this method, so an export that finds nothing for the
                // given SIDs imports no rows and does not fail.
                int recordsAffected = 0;
                // Exam records are copied in full; the other tables are limited to the given testing,
                // assessment or paper.
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingExamDAO().ExportMKExamRecords())
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingExamDAO().ImportMKExamRecords(reader);
                }
                // The testing export is filtered by trTestingSID alone.
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingTestingDAO().ExportMKTestingRecordsByTRTestingSID(trTestingSID))
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingTestingDAO().ImportMKTestingRecords(reader);
                }
                // Each narrower export is given trTestingSID as well as its own SID.
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingAssessmentDAO().ExportMKAssessmentRecordsByTRAssessmentSID(trTestingSID, trAssessmentSID))
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingAssessmentDAO().ImportMKAssessmentRecords(reader);
                }

                // trAssessmentSID is not passed to the paper, unit, item or item-standard exports;
                // those four are selected by the testing and paper SIDs only.
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingPaperDAO().ExportMKPaperRecordsByTRPaperSID(trTestingSID, trPaperSID))
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingPaperDAO().ImportMKPaperRecords(reader);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingUnitDAO().ExportMKUnitRecordsByTRPaperSID(trTestingSID, trPaperSID))
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingUnitDAO().ImportMKUnitRecords(reader);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingItemDAO().ExportMKItemRecordsByTRPaperSID(trTestingSID, trPaperSID))
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingItemDAO().ImportMKItemRecords(reader);
                }
                using (IDataReader reader = cbmMKDAOFactory_src.GetCBMMarkingItemStandardDAO().ExportMKItemStandardRecordsByTRPaperSID(trTestingSID, trPaperSID))
                {
                    recordsAffected = cbmMKDAOFactory_dest.GetCBMMarkingItemStandardDAO().ImportMKItemStandardRecords(reader);
                }
                // Commits the full delete and the filtered import together; an exception before
                // this line leaves the destination as it was.
                ts.Complete();
            }
        }

    }
}
