/*
 * Turns one testing's marking results for one province into WELSAVIO_SJCJK score records and
 * writes them through the destination DAO. LoadSjcjksByProvince runs two queries through the
 * source command DAO. The first groups every unit result by its paper-result SID, and the second
 * walks the paper results and uses that grouping to fill each record's state and scores.
 * ExportByProvince builds the whole list in memory before it creates the target file, so a failing
 * query stops the export before the file is created.
 */
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.Model;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// Builds one region's score file from the marking results: loads every candidate's paper
    /// result with its unit scores, then writes one WELSAVIO_SJCJK record per candidate.
    /// </summary>
    public class NCREMKMarkResultExportSJCJKServiceImp : INCREMKMarkResultExportSJCJKService
    {
        /// <summary>
        /// Queries run through the source factory, while the score file is created and written
        /// through the destination factory.
        /// </summary>
        private INCRECBMMKDAOFactory srcCBMMarkingDAOFactory;
        private INCREODIDAOFactory destODIDAOFactory;

        public NCREMKMarkResultExportSJCJKServiceImp(
            INCRECBMMKDAOFactory srcCBMMarkingDAOFactory,
            INCREODIDAOFactory destODIDAOFactory)
        {
            this.srcCBMMarkingDAOFactory = srcCBMMarkingDAOFactory;
            this.destODIDAOFactory = destODIDAOFactory;
        }

        protected ICommandExecuteDAO GetCommandExecuteDAO()
        {
            return srcCBMMarkingDAOFactory.GetCommandExecuteDAO();
        }

        protected INCREODISjcjkDAO GetNCREODISjcjkDAO()
        {
            return destODIDAOFactory.GetNCREODISjcjkDAO();
        }

        protected void CreateSjcjkFile()
        {
            INCREODISjcjkDAO sjcjkDAObject = GetNCREODISjcjkDAO();
            sjcjkDAObject.CreateSjcjk();
        }

        /// <summary>
        /// Inserts records one at a time in list order and writes a progress line to the debug
        /// output after every 100th record, e.g. at 100 and 200; Count() walks the sequence once
        /// more before the loop.
        /// </summary>
        protected void SaveSjcjksToFile(IEnumerable<WELSAVIO_SJCJK> sjcjks)
        {
            INCREODISjcjkDAO sjcjkDAObject = GetNCREODISjcjkDAO();
            Debug.WriteLine("共:{0}",sjcjks.Count());
            int count = 0;
            foreach (WELSAVIO_SJCJK sjcjk in sjcjks)
            {
                count++;
                sjcjkDAObject.InsertSjcjk(sjcjk);
                if (count % 100 == 0)
                    Debug.WriteLine("{0}  已导出:{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), count);

            }
        }

        protected IEnumerable<WELSAVIO_SJCJK> LoadSjcjksByProvince(NCREMKTesting testing, string provinceCode)
        {
            ICommandExecuteDAO commandExecuteDAO = GetCommandExecuteDAO();

            // Maps each paper-result SID to its unit results. Because the query orders by paper
            // result and then CANDIDATE_UNIT_SEQ, each list holds its units in sequence order,
            // which the bundle summing below depends on.
            Dictionary<string, List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>> dictionaryCandidatePaperResultUnitResults = new Dictionary<string, List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>>();
            string dataFilter = @"select cbm_mcurs.* from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS v_cbm_mcprs, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS cbm_mcurs 
where v_cbm_mcprs.SID=cbm_mcurs.CANDIDATE_PAPER_RESULT and v_cbm_mcprs.TESTING=@TESTING and v_cbm_mcprs.PROVINCE_CODE=@PROVINCE_CODE 
order by cbm_mcurs.CANDIDATE_PAPER_RESULT,cbm_mcurs.CANDIDATE_UNIT_SEQ";

            using (IDataReader reader = commandExecuteDAO.ExecuteReader(dataFilter,
                                            new CommandParameterDictionary().
                                                AddCommandParameter(DBCommandParameter.FromString("TESTING", testing.SID)).
                                                AddCommandParameter(DBCommandParameter.FromString("PROVINCE_CODE", provinceCode))))
                   
            {
                while (reader.Read())
                {
                    WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT CandidatePaperResultUnitResult = WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.ReadFromDataReader(reader);
                    if (!dictionaryCandidatePaperResultUnitResults.ContainsKey(CandidatePaperResultUnitResult.CANDIDATE_PAPER_RESULT))
                    {
                        dictionaryCandidatePaperResultUnitResults.Add(
                            CandidatePaperResultUnitResult.CANDIDATE_PAPER_RESULT,
                            new List<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>());
                    }
                    dictionaryCandidatePaperResultUnitResults[CandidatePaperResultUnitResult.CANDIDATE_PAPER_RESULT].Add(CandidatePaperResultUnitResult);
                }
            }

            List<WELSAVIO_SJCJK> sjcjks = new List<WELSAVIO_SJCJK>();
            // The left join keeps candidates that have no WELSAVIO_BMK row; their SJKCH and SJPC then
            // come back as DBNull before formatting.
            dataFilter = @"select v_cbm_mcprs.*,bmk.SJKCH,bmk.SJPC from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS v_cbm_mcprs
left join WELSAVIO_BMK bmk on v_cbm_mcprs.CANDIDATE_TEST_CODE=bmk.ZKZH where v_cbm_mcprs.TESTING=@TESTING and v_cbm_mcprs.PROVINCE_CODE=@PROVINCE_CODE order by v_cbm_mcprs.CANDIDATE_TEST_CODE";

            using (IDataReader reader = commandExecuteDAO.ExecuteReader(dataFilter,
                new CommandParameterDictionary().
                    AddCommandParameter(DBCommandParameter.FromString("TESTING", testing.SID)).
                    AddCommandParameter(DBCommandParameter.FromString("PROVINCE_CODE", provinceCode))))
            {
                while (reader.Read())
                {
                    // SID is the paper-result key used to look up the unit results gathered by the
                    // first query.
                    string candidatePaperResult = SQLValue.GetString(reader["SID"]);
                    string candidate = SQLValue.GetString(reader["CANDIDATE"]);

                    WELSAVIO_SJCJK sjcjk = new WELSAVIO_SJCJK();
                    sjcjk.ZKZH = SQLValue.GetString(reader["CANDIDATE_TEST_CODE"]);
                    sjcjk.XM = SQLValue.GetString(reader["CANDIDATE_XM"]);
                    sjcjk.SFZH = SQLValue.GetString(reader["CANDIDATE_ID_CODE"]);

                    //信息管理系统的"省市课程号"
                    sjcjk.SJKCH = WELSAVIOSjcjk.FormatSjkch(SQLValue.GetString(reader["SJKCH"]));

                    //信息管理系统的"省市批次"
                    sjcjk.SJPC = WELSAVIOSjcjk.FormatSjpc(SQLValue.GetString(reader["SJPC"]));

                    sjcjk.TOPICNO = SQLValue.GetString(reader["TOPICNO"]);

                    //答题个数
                    sjcjk.DLCS = WELSAVIOSjcjk.FormatDlcs(SQLValue.GetInt(reader["DLCS"]));

                    //交卷时间
                    sjcjk.JSSJ = WELSAVIOSjcjk.FormatJssj(SQLValue.GetDateTime(reader["JSSJ"]));
                    // A paper result with at least one unit result is counted as sat, and one with
                    // none is marked absent with zero scores.
                    if (dictionaryCandidatePaperResultUnitResults.ContainsKey(candidatePaperResult))
                    {
                        sjcjk.STATE = 1;

                        Single singleXF = 0;
                        int XFBUNDLE = 0;
                        bool hasBundle = false;

                        // Every unit's score goes into CJ4, while XF gets one value for each run
                        // of consecutive units that share a nonzero XF_BUNDLE, written when the
                        // run ends. Example: bundles 1,1,2,0 with scores 2,3,4,5 give XF values 5
                        // and then 4, and the run with bundle 0 is never written. A bundle split
                        // by another bundle in sequence order is written as two runs.
                        foreach (WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT unitResult in dictionaryCandidatePaperResultUnitResults[candidatePaperResult])
                        {
                            sjcjk.CJ4 += WELSAVIOSjcjkScore.FormatCj4(unitResult.SCORE);
                            if (unitResult.XF_BUNDLE != XFBUNDLE)
                            {
                                // XFBUNDLE starts at 0, so the first change never writes a sum;
                                // the scores of any bundle-0 units before the first bundle
                                // accumulate into a value that is dropped.
                                if (XFBUNDLE != 0)
                                {
                                    sjcjk.XF += WELSAVIOSjcjkScore.FormatXF(singleXF);
                                }
                                singleXF = unitResult.SCORE;
                                XFBUNDLE = unitResult.XF_BUNDLE;
                                if (XFBUNDLE != 0)
                                    hasBundle = true;
                            }
                            else
                            {
                                singleXF += unitResult.SCORE;
                            }

                        }
                        // Flushes the last run if it had a bundle. If no unit had a nonzero
                        // bundle, the CJ4 built above is replaced with Zero and XF with EmptyXF,
                        // which gives the scores of an absent candidate but keeps STATE 1.
                        if (XFBUNDLE != 0)
                        {
                            sjcjk.XF += WELSAVIOSjcjkScore.FormatXF(singleXF);
                        }
                        else if (!hasBundle)
                        {
                            sjcjk.CJ4 = WELSAVIOSjcjkScore.Zero;
                            sjcjk.XF = WELSAVIOSjcjkScore.EmptyXF;
                        }
                    }
                    else
                    {
                        sjcjk.STATE = -1;//缺考
                        sjcjk.CJ4 = WELSAVIOSjcjkScore.Zero;
                        sjcjk.XF = WELSAVIOSjcjkScore.EmptyXF;
                    }

                    sjcjks.Add(sjcjk);
                }
            }

            return sjcjks;

        }

        /// <summary>
        /// The file is created only after every record is built, and before the first insert.
        /// </summary>
        public void ExportByProvince(NCREMKTesting testing, string provinceCode)
        {
            IEnumerable<WELSAVIO_SJCJK> sjcjks = LoadSjcjksByProvince(testing, provinceCode);
            CreateSjcjkFile();
            SaveSjcjksToFile(sjcjks);
        }
    }
}
