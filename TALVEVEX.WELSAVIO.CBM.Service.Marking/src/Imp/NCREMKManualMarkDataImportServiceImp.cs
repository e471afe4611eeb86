/*
 * Imports subjective-question scores from a DBF source file into the marking database.
 * ImportManualMarkDataFromFile opens a DAO over the file and reads its distinct KMH and INCODE
 * values. It uses them to build two lookups from the destination database: TEST_CODE to candidate
 * paper result SID, and INTF_CODE to marking unit SID, both limited to the given testing. It then
 * streams the file rows and updates one candidate unit result score per row through those lookups.
 * The destination factory comes from the constructor and is reused, while a new source factory is
 * created for each file path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Data;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Exception;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    // 从数据来源服务导入主观题评分
    public class NCREMKManualMarkDataImportServiceImp : INCREMKManualMarkDataImportService
    {
        /// <summary>
        /// Set only by the constructor; the command DAO for the lookups and the unit result DAO
        /// used for updates both come from this one factory.
        /// </summary>
        private INCRECBMMKDAOFactory destCBMMarkingDAOFactory = null;

        //------
        public NCREMKManualMarkDataImportServiceImp(INCRECBMMKDAOFactory destCBMMarkingDAOFactory)
        {
            // The factory is stored without a null check, so a null value only fails when
            // ImportManualMarkDataFromFile first asks it for a DAO.
            this.destCBMMarkingDAOFactory = destCBMMarkingDAOFactory;
        }

        // 获取源CBM评卷数据访问工厂（DBF格式）
        protected INCRECBMMKDAOFactory GetSrcCBMMarkingDAOFactory(string filePath)
        {
            // A new factory bound to filePath is created on every call, so no source connection
            // state survives between imports.
            return new EntLibOleDbDbfNCRECBMMarkingDAOFactory(filePath);
        }

        protected INCRECBMMKManualMarkDataEntryDAO GetSrcMarkingManualMarkDataEntryDAO(string filePath)
        {
            // Each call builds a separate factory; ImportManualMarkDataFromFile calls this once
            // and runs all three file reads through the one returned DAO.
            return GetSrcCBMMarkingDAOFactory(filePath).GetCBMMarkingManualMarkDataEntryDAO();
        }

        /// <summary>
        /// The values returned become the IN list of the candidate lookup; for example, file rows
        /// with codes A, A and B give two values.
        /// </summary>
        protected IEnumerable<string> LoadDistinctKMHFromSrcFile(INCRECBMMKManualMarkDataEntryDAO markingManualMarkDataEntryDAO)
        {
            return markingManualMarkDataEntryDAO.LoadDistinctKMHs();
        }

        /// <summary>
        /// These codes become the IN list of the marking unit lookup and later key the INCODE
        /// lookup for each row.
        /// </summary>
        protected IEnumerable<string> LoadDistinctIntfCodeFromSrcFile(INCRECBMMKManualMarkDataEntryDAO markingManualMarkDataEntryDAO)
        {
            return markingManualMarkDataEntryDAO.LoadDistinctINCodes();
        }

        /// <summary>
        /// The returned reader belongs to the caller, who must dispose it;
        /// ImportManualMarkDataFromFile does so with a using block.
        /// </summary>
        protected IDataReader LoadManualMarkDataEntrysFromSrcFile(INCRECBMMKManualMarkDataEntryDAO markingManualMarkDataEntryDAO)
        {
            return markingManualMarkDataEntryDAO.ExportMarkingManualMarkDataEntries();
        }

        // 从数据读取器中读数据条目
        protected WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY ReadManualMarkDataEntryFromSrcReader(IDataReader dataReader)
        {
            // Maps the reader's current row, so it is valid only after Read has returned true.
            return WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY.ReadFromDataReader(dataReader);
        }

        // 加载主观题的考生的CANDIDATE_PAPER_RESULT
        protected Dictionary<string, string> LoadZkzhAndCandidatePaperResultSIDMappingsByKMHs(ICommandExecuteDAO commandExecuteDAO, string testingSID, IEnumerable<string> kmhs)
        {
            // Keys are the TEST_CODE values from the database, and SaveManualMarkDataFromDataEntry
            // looks them up with each file row's ZKZH.
            Dictionary<string, string> zkzhAndCandidatePaperResultSIDMappings = new Dictionary<string, string>();
            // With no values the IN clause would be empty, so the query is skipped.
            if (kmhs.Count() == 0)
            {
                return zkzhAndCandidatePaperResultSIDMappings;
            }
            // The testing SID is escaped by doubling quotes because it is concatenated into the
            // SQL text.
            var sql = "select cbt_tcs.TEST_CODE,cbm_mcprs.SID 'CANDIDATE_PAPER_RESULT' " +
                "from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cbm_mcprs,CBT_TR_CANDIDATES cbt_tcs,CBT_TR_ASSESSMENTS cbt_tas " +
                "where cbm_mcprs.TESTING=cbt_tcs.TESTING and cbm_mcprs.CANDIDATE=cbt_tcs.CANDIDATE_SID " +
                "and cbm_mcprs.ASSESSMENT=cbt_tas.ASSESSMENT_SID " +
                "and cbm_mcprs.TESTING='" + (testingSID ?? string.Empty).Replace("'", "''") + "' " +
                "and cbt_tas.CODE in (" + SQLHelper.FormatParamsToString(kmhs) + ")";
            // No parameters are passed because every value is already inlined in the SQL text.
            using (IDataReader dataReader = commandExecuteDAO.ExecuteReader(sql, null))
            {
                while (dataReader.Read())
                {
                    // Dictionary.Add throws if two rows share a TEST_CODE, which would abort the
                    // import.
                    zkzhAndCandidatePaperResultSIDMappings.Add(SQLValue.GetString(dataReader["TEST_CODE"]), SQLValue.GetString(dataReader["CANDIDATE_PAPER_RESULT"]));
                }
            }
            return zkzhAndCandidatePaperResultSIDMappings;
        }

        // 加载主观题阅卷单元的INTF_CODE和SID
        protected Dictionary<string, string> LoadIntfCodeAndMarkingUnitSIDMappingsByIntfCodes(ICommandExecuteDAO commandExecuteDAO, string testingSID, IEnumerable<string> intfCodes)
        {
            Dictionary<string, string> intfCodeAndMarkingUnitSIDMappings = new Dictionary<string, string>();
            if (intfCodes.Count() == 0)
            {
                return intfCodeAndMarkingUnitSIDMappings;
            }
            // The join to marking papers limits matches to units whose paper belongs to this
            // testing, so a unit with the same INTF_CODE in another testing is not returned.
            var sql = "select cbm_mk_us.INTF_CODE,cbm_mk_us.SID " +
                "from WELSAVIO_CBM_MARKING_UNITS cbm_mk_us,WELSAVIO_CBM_MARKING_PAPERS cbm_mk_ps " +
                "where cbm_mk_us.MK_PAPER=cbm_mk_ps.SID " +
                "and cbm_mk_ps.MK_TESTING='" + (testingSID ?? string.Empty).Replace("'", "''") + "' " +
                "and cbm_mk_us.INTF_CODE in (" + SQLHelper.FormatParamsToString(intfCodes) + ")";
            using (IDataReader dataReader = commandExecuteDAO.ExecuteReader(sql, null))
            {
                while (dataReader.Read())
                {
                    // A duplicate INTF_CODE within the testing throws here as well.
                    intfCodeAndMarkingUnitSIDMappings.Add(SQLValue.GetString(dataReader["INTF_CODE"]), SQLValue.GetString(dataReader["SID"]));
                }
            }
            return intfCodeAndMarkingUnitSIDMappings;
        }

        protected void SaveManualMarkDataFromDataEntry(INCRECBMMKCandidateUnitResultDAO markingCandidateUnitResultDAO, NCREMKTesting markingTesting, WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY dataEntry, Dictionary<string, string> zkzhAndCandidatePaperResultSIDMappings, Dictionary<string, string> intfCodeAndMarkingUnitSIDMappings)
        {
            // The indexer throws KeyNotFoundException when a file row's ZKZH or INCODE has no
            // match in the database, which stops the import at that row.
            string candidatePaperResultSID = zkzhAndCandidatePaperResultSIDMappings[dataEntry.ZKZH];
            // Debug.Assert runs only in debug builds; in release an empty SID goes on to the
            // update, which then usually finds no row and throws below.
            Debug.Assert(!String.IsNullOrEmpty(candidatePaperResultSID));
            string markingUnitSID = intfCodeAndMarkingUnitSIDMappings[dataEntry.INCODE];
            Debug.Assert(!String.IsNullOrEmpty(markingUnitSID));
            // Each file row must update at least one existing result row; zero rows updated is
            // treated as an error.
            if (markingCandidateUnitResultDAO.UpdateMarkingCandidateUnitResultScore(candidatePaperResultSID, markingUnitSID, dataEntry.FS) < 1)
            {
                // Without this check, a row with no matching result would be skipped silently and
                // its score lost.
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        //-------
        // 导入主观题分数
        public void ImportManualMarkDataFromFile(string filePath, NCREMKTesting markingTesting)
        {
            INCRECBMMKManualMarkDataEntryDAO markingManualMarkDataEntryDAO = GetSrcMarkingManualMarkDataEntryDAO(filePath);
            // The distinct subject and interface codes are read first so the lookups can be built
            // once before any row is processed.
            IEnumerable<string> kmhs = LoadDistinctKMHFromSrcFile(markingManualMarkDataEntryDAO);
            IEnumerable<string> intfCodes = LoadDistinctIntfCodeFromSrcFile(markingManualMarkDataEntryDAO);
            // Both lookups run on this same command DAO before the first score is written.
            ICommandExecuteDAO destCommandExecuteDAO = destCBMMarkingDAOFactory.GetCommandExecuteDAO();
            // A null markingTesting.SID becomes an empty string in both lookup queries, which then
            // match no rows unless a testing has an empty SID, and the first row's lookup throws.
            Dictionary<string, string> candidatePaperResults = LoadZkzhAndCandidatePaperResultSIDMappingsByKMHs(destCommandExecuteDAO, markingTesting.SID, kmhs);
            Dictionary<string, string> unitMappings = LoadIntfCodeAndMarkingUnitSIDMappingsByIntfCodes(destCommandExecuteDAO, markingTesting.SID, intfCodes);
            INCRECBMMKCandidateUnitResultDAO destMarkingCandidateUnitResultDAO = destCBMMarkingDAOFactory.GetCBMMarkingCandidateUnitResultDAO();
            // Rows are updated one at a time with no enclosing transaction here, so a failure
            // leaves the earlier rows updated.
            using (IDataReader dataReader = LoadManualMarkDataEntrysFromSrcFile(markingManualMarkDataEntryDAO))
            {
                // n counts rows read and goes up before the save, so a failure on row 250 leaves
                // progress logs at 100 and 200, with rows 1 to 249 already written.
                int n = 0;
                while (dataReader.Read())
                {
                    n++;
                    WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY markingManualMarkDataEntry = ReadManualMarkDataEntryFromSrcReader(dataReader);
                    SaveManualMarkDataFromDataEntry(destMarkingCandidateUnitResultDAO, markingTesting, markingManualMarkDataEntry, candidatePaperResults, unitMappings);
                    // Progress is logged every 100 rows.
                    if (n % 100 == 0)
                    {
                        // Debug.WriteLine is compiled only into debug builds, so release builds
                        // give no progress output.
                        Debug.WriteLine(string.Format("{0}  正在更新分数:{1}",
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),n));
                    }
                }
            }
        }
    }
}
