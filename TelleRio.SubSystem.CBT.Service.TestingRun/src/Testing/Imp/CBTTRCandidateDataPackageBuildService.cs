/*
 * Builds a candidate data package for one extracted assessment. A fresh SQLite file is made from
 * an embedded template inside a temporary _Temp folder under the output directory. It is filled
 * with question-bank items, paper records, serialized paper extract results, assessment-paper
 * links and the assessment record, then split into segments by FSPackaging into a folder named
 * after the assessment SID. Build drives the whole sequence and is the only place that sets the
 * temporary path the other protected methods rely on. Progress text goes out through
 * MessageNotifing, and DPDataExchanging lets subscribers add data to the new file before it is
 * packed.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using System.IO;
using TelleRio.Biz.Model.Encryption;
using TelleRio.Biz.Contract.Directory.Testing;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.Support.Packaging;
using TelleRio.Support.Packaging.Division;
using System.Transactions;
using TelleRio.Biz.Model.Test;
using TelleRio.SubSystem.CBT.QB;
using TelleRio.SubSystem.CBT.Profile;
using TelleRio.Support.Specification;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.BLL.Services;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using System.Data;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 测试数据包构建服务
    /// </summary>
    public class CBTTRCandidateDataPackageBuildService
    {
        /// <summary>
        /// Testing SID used as the key for both the question-bank cache lookup and the source
        /// testing-run DAO exports.
        /// </summary>
        private string trTestingSID;
        private TRAssessment trAssessment_extracted;
        /// <summary>
        /// Per-paper extract results: each paper of the assessment is looked up here by its SID
        /// during import, and its result is serialized into the package.
        /// </summary>
        private ITRPaperExtractResultCollection trPaperExtractResults;
        

        private string dataPackageName;
        private string dataPackageDivideListName;
        /// <summary>
        /// Passed to FSPackaging as the segment count when the temp folder is split into the
        /// package.
        /// </summary>
        private int dataPackageDivideSegmentCount;
        private string dataPackageOutputDirPath;

        private static readonly string DIR_NAME_OUTPUT_TEMP = "_Temp";
        /// <summary>
        /// Null outside Build: Build sets it to the output directory plus _Temp and
        /// DeleteTempPackageDir clears it again, so CreateTempPackageDir and
        /// PackagingTempPackageDir only work while a Build is running.
        /// </summary>
        private string dirPath_output_temp = null;

        /// <summary>
        /// Supplies a question-bank DAO factory per testing SID and paper SID, the source of the
        /// items copied into the package.
        /// </summary>
        private CBTTRQBDataPackageCacheService trQBDataPackageCacheService;

        /// <summary>
        /// Source of the testing-run paper, assessment and assessment-paper records that are
        /// exported into the new package file.
        /// </summary>
        private ICBTTRDAOFactory cbttrDAOFactory_src;

        /// <summary>
        /// Handed to DPDataExchanging subscribers; it carries the path of the package database file
        /// so they can write into it while Build is still inside its transaction scope and before
        /// the folder is packed.
        /// </summary>
        public class DPBuildContext
        {
            public String FilePath_Assessment_DP;
            public DPBuildContext(string filePath_assessment_dp)
            {
                FilePath_Assessment_DP = filePath_assessment_dp;
            }
        }

        public CBTTRCandidateDataPackageBuildService(string trTestingSID, TRAssessment trAssessment_extracted, ITRPaperExtractResultCollection trPaperExtractResults, string dataPackageName, string dataPackageDivideListName, int dataPackageDivideSegmentCount, string dataPackageOutputDirPath,
            CBTTRQBDataPackageCacheService trQBDataPackageCacheService, ICBTTRDAOFactory cbttrDAOFactory_src)
        {
            this.trTestingSID = trTestingSID;
            this.trAssessment_extracted = trAssessment_extracted;
            this.trPaperExtractResults = trPaperExtractResults;
            this.dataPackageName = dataPackageName;
            this.dataPackageDivideListName = dataPackageDivideListName;
            this.dataPackageDivideSegmentCount = dataPackageDivideSegmentCount;
            this.dataPackageOutputDirPath = dataPackageOutputDirPath;
            this.trQBDataPackageCacheService = trQBDataPackageCacheService;
            this.cbttrDAOFactory_src = cbttrDAOFactory_src;
        }

        /// <summary>
        /// Raised once per Build, after the cached data has been imported and before the
        /// transaction scope is completed; an exception from a handler stops the build, and the
        /// temp folder is still deleted.
        /// </summary>
        public event EventHandler<ObjectEventArgs<DPBuildContext>> DPDataExchanging;
        protected void OnDPDataExchanging(ObjectEventArgs<DPBuildContext> e)
        {
            if (this.DPDataExchanging != null)
            {
                this.DPDataExchanging(this, e);
            }
        }


        public event EventHandler<ObjectEventArgs<String>> MessageNotifing;
        protected void OnMessageNotifing(ObjectEventArgs<String> e)
        {
            if (this.MessageNotifing != null)
            {
                this.MessageNotifing(this, e);
            }
        }

        /// <summary>
        /// Sends a progress message through MessageNotifing; with no subscribers the message is
        /// dropped.
        /// </summary>
        protected void WriteMessage(string message)
        {
            OnMessageNotifing(new ObjectEventArgs<string>(message));
        }

        protected void CreateDBFileFromTemplateStream(Stream stream_src, string filePath_dest)
        {
            // An existing file is deleted first so the result is a fresh copy of the template
            // rather than one carrying data from an earlier build.
            if (FileHelper.ExistsFile(filePath_dest))
            {
                FileHelper.DeleteFile(filePath_dest);
            }
            FileHelper.SaveToFileFromStream(stream_src, filePath_dest);
        }

        /// <summary>
        /// 从缓存导入试卷和数据
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trAssessment_extracted"></param>
        /// <param name="trPaperExtractResults"></param>
        /// <param name="trQBDataPackageCacheService"></param>
        /// <param name="cbtqbDAOFactory_dest"></param>
        /// <param name="cbttrDAOFactory_src"></param>
        /// <param name="cbttrDAOFactory_dest"></param>
        protected void ImportTestingDataPackageToDBFileFromCache(string trTestingSID, TRAssessment trAssessment_extracted, ITRPaperExtractResultCollection trPaperExtractResults, CBTTRQBDataPackageCacheService trQBDataPackageCacheService, ICBTQBDAOFactory cbtqbDAOFactory_dest, ICBTTRDAOFactory cbttrDAOFactory_src, ICBTTRDAOFactory cbttrDAOFactory_dest)
        {
            // The parameters shadow the fields of the same names; Build passes the fields in, with
            // both destination factories pointing at the new package file.
            ICBTTRAssessmentDAO cbttrAssessmentDAO_src = cbttrDAOFactory_src.GetCBTTRAssessmentDAO();
            ICBTTRPaperDAO cbttrPaperDAO_src = cbttrDAOFactory_src.GetCBTTRPaperDAO();
            ICBTTRAssessmentPaperDAO cbttrAssessmentPaperDAO_src = cbttrDAOFactory_src.GetCBTTRAssessmentPaperDAO();

            ICBTTRAssessmentDAO cbttrAssessmentDAO_dest = cbttrDAOFactory_dest.GetCBTTRAssessmentDAO();
            ICBTTRPaperDAO cbttrPaperDAO_dest = cbttrDAOFactory_dest.GetCBTTRPaperDAO();
            ICBTTRAssessmentPaperDAO cbttrAssessmentPaperDAO_dest = cbttrDAOFactory_dest.GetCBTTRAssessmentPaperDAO();


            ICBTTRKeyValueDAO cbttrKeyValueDAO_dest = cbttrDAOFactory_dest.GetCBTTRKeyValueDAO();

            CBTQBDataPackageExchangeService qbDataPackageExchangeService = new CBTQBDataPackageExchangeService();

            foreach (TRPaper paper in trAssessment_extracted.Papers)
            {
                //导入试题包数据
                IdentifierList itemSIDs_in_paper = paper.ItemPool.GetAllItemSIDs();
                BasicInfo paperBasicInfo_src = new BasicInfo(paper.SID);
                // Each paper has its own cached question-bank database, looked up by testing SID
                // and paper SID; only the items in this paper's item pool are copied, described by
                // a BasicInfo built from the paper SID.
                ICBTQBDAOFactory cbtqbDAOFactory_src = trQBDataPackageCacheService.GetCBTQBDAOFactory(trTestingSID, paper.SID);
                qbDataPackageExchangeService.ImportDataByItemSIDs(cbtqbDAOFactory_src, cbtqbDAOFactory_dest, paperBasicInfo_src, paper.ItemPool.GetAllItemSIDs(), paperBasicInfo_src.ID);

                //导入试卷数据
                IDataReader reader_trPaper = cbttrPaperDAO_src.ExportPaperRecordsWithoutDataContentBySID(trTestingSID, paper.SID);
                try
                {
                    // Paper rows are copied without their data content, and the reader is disposed
                    // in finally even if the import throws.
                    cbttrPaperDAO_dest.ImportPaperRecordsWithoutDataContent(reader_trPaper);
                }
                finally
                {
                    if (reader_trPaper != null)
                        reader_trPaper.Dispose();
                }

                //导入卷面结构
                TRPaperExtractResult trPaperExtractResult = trPaperExtractResults.GetTRPaperExtractResultByPaperSID(paper.SID);
                // The extract result is stored as a string in the key-value table under a key
                // formed from the assessment SID and the paper SID, so the package carries each
                // paper's layout.
                string trPaperExtractResultString = CBTProfileFacade.SaveTestingRunPaperExtractResultToString(trPaperExtractResult);
                // The insert must report at least one row; zero rows raises an exception, which
                // leaves Build's transaction scope uncompleted.
                if (cbttrKeyValueDAO_dest.InsertKeyValue(new CBT_TR_KEYVALUE(TRPaperExtractResult.FormatKey(trAssessment_extracted.SID, paper.SID), trPaperExtractResultString)) < 1)
                {
                    throw DAL.Exception.CBTDBOperateResultNotExpectedException.MakeOneButZero();
                }

            }
            //导入考试与试卷关联表
            IDataReader reader_trassessmentpaper = cbttrAssessmentPaperDAO_src.ExportAssessmentPaperRecordsByAssessment(trTestingSID, trAssessment_extracted.SID);
            try
            {
                // Assessment-paper links are imported only after every paper has been handled, and
                // the assessment record itself comes last.
                cbttrAssessmentPaperDAO_dest.ImportAssessmentPaperRecords(reader_trassessmentpaper);
            }
            finally
            {
                if (reader_trassessmentpaper != null)
                    reader_trassessmentpaper.Dispose();
            }
            //导入考试记录
            IDataReader reader_trassessment = cbttrAssessmentDAO_src.ExportAssessmentRecordsBySID(trTestingSID, trAssessment_extracted.SID);
            try
            {
                cbttrAssessmentDAO_dest.ImportAssessmentRecords(reader_trassessment);
            }
            finally
            {
                if (reader_trassessment != null)
                    reader_trassessment.Dispose();
            }
        }


        /// <summary>
        /// Splits the whole temp folder, not the given path, into segments under packagingDirPath,
        /// then writes the returned divide list into that same folder. Example: output dir D:\out
        /// and assessment SID A1 give temp folder D:\out\_Temp and package folder D:\out\A1, with
        /// the list saved at D:\out\A1 combined with dataPackageDivideListName.
        /// </summary>
        protected void PackagingTempPackageDir(string packagingDirPath)
        {
            string filePath_divideList = Path.Combine(packagingDirPath, dataPackageDivideListName);
            FSPackaging fsPackaging = new FSPackaging();
            WriteMessage("开始Packaging");
            DataPackageDivideList dataPackageDivideList = fsPackaging.Packaging(dirPath_output_temp, packagingDirPath, dataPackageName, dataPackageDivideSegmentCount, null);
            WriteMessage("结束Packaging");
            WriteMessage("开始SaveToFile");
            DataPackageDivideList.SaveToFile(filePath_divideList, dataPackageDivideList);
            WriteMessage("结束SaveToFile");
        }

        /// <summary>
        /// Lays out the temp folder through FSTestingPackageDirectory with digest-formatted
        /// identifiers and makes sure the assessment's data package folder exists. It then copies
        /// the embedded database template to the assessment's data package file and returns that
        /// file's path.
        /// </summary>
        protected void CreateTempPackageDir(out string filePath_assessment_dp)
        {
            ITestingPackageDirectory testingPackageDirectory = new TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.FSTestingPackageDirectory(dirPath_output_temp, IdentifierFormatterDigest.GetInstance());

            WriteMessage("开始CreateDBFileFromTemplateStream");
            string dirPath = testingPackageDirectory.GetDirectoryInfo().GetAssessmentDataPackageDirPath(trAssessment_extracted.GetSID());
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            filePath_assessment_dp = testingPackageDirectory.GetDirectoryInfo().GetAssessmentDataPackageFilePath(trAssessment_extracted.GetSID());
            CreateDBFileFromTemplateStream(
                TelleRio.SubSystem.CBT.DAL.Resource.CBTDALEmbeddedResource.GetCBTDBFileTemplate(),
                filePath_assessment_dp);

            WriteMessage("结束CreateDBFileFromTemplateStream");
        }

       
        /// <summary>
        /// Deletes the whole temp folder and resets the path to null; Build calls it from finally,
        /// so it runs on success and on failure.
        /// </summary>
        protected void DeleteTempPackageDir()
        {
            FileHelper.DeleteDir(dirPath_output_temp);
            dirPath_output_temp = null;
        }

        

        //发布单场考试，发布考生包
        public TRCandidatePackageBuildResult Build()
        {
            //创建包发布临时目录
            this.dirPath_output_temp = Path.Combine(dataPackageOutputDirPath, DIR_NAME_OUTPUT_TEMP);
            // Stays null unless packaging is reached; on any exception the finally block still
            // removes the temp folder and the exception propagates, so a result is only returned
            // after a complete build.
            string dataPackageDirPath = null;
            try
            {
            WriteMessage("开始CreateTempPackageDir");
            string filePath_assessment_dp = null;
            CreateTempPackageDir(out filePath_assessment_dp);
            // Both DAO factories write to the same new SQLite file, one for question-bank tables
            // and one for testing-run tables.
            ICBTQBDAOFactory cbtqbDAOFactory = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath_assessment_dp));
            ICBTTRDAOFactory cbttrDAOFactory = new EntLibSQLiteCBTTRDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath_assessment_dp));

            // The import and the DPDataExchanging handlers run in one scope; Complete is only
            // reached when both finish without an exception, otherwise disposing the scope rolls
            // back whatever work joined it.
            using (TransactionScope transactionScope = TransactionScopeFactory.MakeDefault())
            {
                ImportTestingDataPackageToDBFileFromCache(trTestingSID, trAssessment_extracted, trPaperExtractResults, trQBDataPackageCacheService, cbtqbDAOFactory, cbttrDAOFactory_src, cbttrDAOFactory);
                //启动数据交换
                DPBuildContext buildContext = new DPBuildContext(filePath_assessment_dp);
                this.OnDPDataExchanging(new ObjectEventArgs<DPBuildContext>(buildContext));

                transactionScope.Complete();
            }
            WriteMessage("结束CreateTempPackageDir");

            //打包临时目录
            WriteMessage("开始PackagingTempPackageDir");
            // Packing starts only after the scope has been completed, and the package goes into a
            // folder named after the assessment SID beside _Temp.
            dataPackageDirPath = Path.Combine(dataPackageOutputDirPath, trAssessment_extracted.SID);
            PackagingTempPackageDir(dataPackageDirPath);
            WriteMessage("结束PackagingTempPackageDir");
            }
            finally
            {
                //删除临时目录
                WriteMessage("开始DeleteTempPackageDir");
                DeleteTempPackageDir();
                WriteMessage("结束DeleteTempPackageDir");
            }

            // DataPackageDirPath is the folder holding the segments and the divide list.
            return new TRCandidatePackageBuildResult()
            {
                DataPackageDirPath = dataPackageDirPath
            };
        }




    }


}
