/*
 * Uploads captured reply files from the client's local directory to a remote file service.
 * UploadTestingReply walks the context tree from candidates to apply assessments to papers. For
 * each paper it builds a manifest whose item IDs are XML-serialized CBTTRCRUFileTransferItemID
 * values. It then passes the manifest to CBTTRFileUploadService, with this object as the
 * ITRTransferFileInfoService. The uploader calls GetSrcTransferFileInfo and
 * GetDestTransferFileInfo for each item, and they deserialize the ID to work out the local source
 * path and the remote destination path. Each paper's manifest is written to disk before and after
 * its upload.
 */
using System.Collections.Generic;
using System.IO;
using TelleRio.Biz.Contract.Directory.Testing.Client;
using TelleRio.Biz.Contract.Directory.Testing.Reply;
using TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;
using TelleRio.SubSystem.CBT.Service.TestingRun.File;
using TelleRio.SubSystem.CBT.Service.TestingRun.File.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Data;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 客户端测试回收上传服务
    /// </summary>
    public class CBTTRClientTestingReplyUploadService : ITRTestingReplyUploadService, ITRTransferFileInfoService
    {
        #region CBTTRCRUFileTransferItemID 内部类

        /// <summary>
        /// 考试运行客户端回收上传文件传送ID
        /// </summary>
        public class CBTTRCRUFileTransferItemID
        {
            /// <summary>
            /// A parameterless constructor lets LoadFromString rebuild the object from XML.
            /// </summary>
            public CBTTRCRUFileTransferItemID()
            {
            }

            public CBTTRCRUFileTransferItemID(
                string testingSID, 
                string candidateSID, 
                string applyAssessmentSID, 
                string applyAssessmentPaperSID,
                string replyReletivePath)
            {
                TestingSID = testingSID;
                CandidateSID = candidateSID;
                ApplyAssessmentSID = applyAssessmentSID;
                ApplyAssessmentPaperSID = applyAssessmentPaperSID;
                ReplyReletivePath = replyReletivePath;
            }

            /// <summary>
            /// Reverses SaveToString; the input is a FileTransferItem.ID produced by
            /// UploadApplyReply.
            /// </summary>
            public static CBTTRCRUFileTransferItemID LoadFromString(string s)
            {
                return SerializerHelper.LoadObjFromXML<CBTTRCRUFileTransferItemID>(s);
            }

            /// <summary>
            /// The XML string becomes the transfer item's ID, so every SID needed to find the file
            /// on either side travels with the item itself.
            /// </summary>
            public static string SaveToString(CBTTRCRUFileTransferItemID obj)
            {
                return SerializerHelper.SaveXmlFromObj<CBTTRCRUFileTransferItemID>(obj);
            }

            /// <summary>
            /// 考试SID
            /// </summary>
            public string TestingSID { get; set; }

            /// <summary>
            /// 考生SID
            /// </summary>
            public string CandidateSID { get; set; }

            /// <summary>
            /// 考生申请服务号
            /// </summary>
            public string ApplyAssessmentSID { get; set; }

            /// <summary>
            /// 考生申请试卷服务号
            /// </summary>
            public string ApplyAssessmentPaperSID { get; set; }

            /// <summary>
            /// 回收相对路径
            /// </summary>
            public string ReplyReletivePath { get; set; }
        }

        #endregion


        /// <summary>
        /// Holds the candidate, apply and paper tree for the whole run, plus the remote reply space
        /// path that GetDestTransferFileInfo needs.
        /// </summary>
        private TRTestingReplyUploadContextData testingReplyUploadContextData;
        private ITestingClientDirectory testingClientDirectory;
        private ITRFileTransferDataAccessService testingRunFileTransferDataAccessService;

        public CBTTRClientTestingReplyUploadService(
            TRTestingReplyUploadContextData testingReplyUploadContextData,
            ITestingClientDirectory testingClientDirectory,
            ITRFileTransferDataAccessService testingRunFileTransferDataAccessService)
        {
            this.testingReplyUploadContextData = testingReplyUploadContextData;
            this.testingClientDirectory = testingClientDirectory;
            this.testingRunFileTransferDataAccessService = testingRunFileTransferDataAccessService;
        }

        /// <summary>
        /// Builds a new remote transfer service for each paper upload, all on the same data access
        /// service.
        /// </summary>
        protected ITRFileTransferService GetTestingRunFileTransferService()
        {
            return new CBTTRFileRemoteUploadTransferService(testingRunFileTransferDataAccessService);
        }

        /// <summary>
        /// Handles one apply assessment, with one manifest and one upload per paper SID. The
        /// Debug.Assert checks only run in debug builds.
        /// </summary>
        protected void UploadApplyReply(
            TRTestingReplyUploadContextData testingReplyUploadContextData,
            TRTestingReplyUploadContextData.CandidateReplyUploadContextData candidateReplyUploadContextData,
            TRTestingReplyUploadContextData.ApplyReplyUploadContextData applyReplyUploadContextData)
        {
            System.Diagnostics.Debug.Assert(!(testingReplyUploadContextData == null));
            System.Diagnostics.Debug.Assert(!(candidateReplyUploadContextData == null));
            System.Diagnostics.Debug.Assert(!(applyReplyUploadContextData == null));

            // The reply directory depends only on candidate and apply assessment, so all papers in
            // the loop share it.
            ITestingReplyPackageDirectory testingReplyDir = testingClientDirectory.
                GetTestingClientCandidateDirectory(candidateReplyUploadContextData.CandidateSID).
                    GetTestingReplyDirectory(applyReplyUploadContextData.ApplyAssessmentSID);

            foreach (string applyAssessmentPaperSID in applyReplyUploadContextData.ApplyAssessmentPaperSIDs)
            {
                // Each paper gets its own manifest file, so the upload progress of different
                // papers is stored separately.
                string replyUploadManifestPath = testingReplyDir.GetDirectoryInfo().
                    GetUploadManifestPath(applyAssessmentPaperSID);

                FileTransferManifest fileTransferManifest = null;
                List<string> reletivePaths = new List<string>();

                // Display-view captures come before resource captures; both lists are added as
                // loaded, with no removal of duplicates.
                reletivePaths.AddRange(testingReplyDir.LoadCapturePageDisplayViewRelaPaths(applyAssessmentPaperSID));
                reletivePaths.AddRange(testingReplyDir.LoadCaptureResourceRelaPaths(applyAssessmentPaperSID));

                fileTransferManifest = new FileTransferManifest();
                foreach (string reletivePath in reletivePaths)
                {
                    // The ID records testing, candidate, apply and paper SIDs with the relative
                    // path, though the path lookups later use only the candidate SID, the apply
                    // SID and the path.
                    CBTTRCRUFileTransferItemID replyReletivePath = new CBTTRCRUFileTransferItemID(
                        testingReplyUploadContextData.TestingSID,
                        candidateReplyUploadContextData.CandidateSID,
                        applyReplyUploadContextData.ApplyAssessmentSID,
                        applyAssessmentPaperSID,
                        reletivePath
                        );
                    fileTransferManifest.FileTransferItems.Add(
                        new FileTransferItem(CBTTRCRUFileTransferItemID.SaveToString(replyReletivePath)));
                }

                // Passing this makes the uploader resolve each item's source and destination
                // through GetSrcTransferFileInfo and GetDestTransferFileInfo below.
                CBTTRFileUploadService uploadService = new CBTTRFileUploadService(
                    GetTestingRunFileTransferService(), this);

                // The lambdas capture replyUploadManifestPath, which is declared inside the loop,
                // so each paper's handlers write to that paper's own manifest file.
                uploadService.BeginFileUpload += (sender, e) =>
                {
                    //开始上传前保存上传清单
                    FileTransferManifest.SaveToFile(replyUploadManifestPath, e.FileTransferManifest);
                };

                uploadService.AfterFileUpload += (sender, e) =>
                {
                    //上传完成后更新上传清单
                    FileTransferManifest.SaveToFile(replyUploadManifestPath, e.FileTransferManifest);
                };

                // The handlers are attached before this call, so the BeginFileUpload save can run.
                uploadService.UploadFiles(fileTransferManifest);
            }
        }

        protected void UploadCandidateReply(
            TRTestingReplyUploadContextData testingReplyUploadContextData,
            TRTestingReplyUploadContextData.CandidateReplyUploadContextData candidateReplyUploadContextData)
        {
            foreach (TRTestingReplyUploadContextData.ApplyReplyUploadContextData applyReplyUploadContextData in
                candidateReplyUploadContextData.ApplyContextDatas)
            {
                UploadApplyReply(testingReplyUploadContextData, candidateReplyUploadContextData, applyReplyUploadContextData);
            }
        }

        #region ITRTestingReplyUploadService 成员

        /// <summary>
        /// Entry point. It goes through the candidates in context order; an exception from any
        /// paper's upload ends the run for all remaining papers and candidates.
        /// </summary>
        public void UploadTestingReply()
        {
            foreach (TRTestingReplyUploadContextData.CandidateReplyUploadContextData _candidateContextData in 
                testingReplyUploadContextData.CandidateContextDatas)
            {
                UploadCandidateReply(testingReplyUploadContextData, _candidateContextData);
            }
        }

        #endregion

        #region ITRTransferFileInfoService 成员

        /// <summary>
        /// The source is on the local client: the candidate's reply package directory for the apply
        /// assessment, combined with the stored relative path.
        /// </summary>
        public CBTFileInfoBase GetSrcTransferFileInfo(FileTransferItem fileTransferItem)
        {
            CBTTRCRUFileTransferItemID replyReletivePath = CBTTRCRUFileTransferItemID.LoadFromString(fileTransferItem.ID);
            string testingReplyPackageDirPath = testingClientDirectory.
                GetTestingClientCandidateDirectory(replyReletivePath.CandidateSID).
                GetTestingReplyDirectory(replyReletivePath.ApplyAssessmentSID).
                GetDirectoryInfo().GetDirPath();
            string srcPhysicalFilePath = Path.Combine(testingReplyPackageDirPath, replyReletivePath.ReplyReletivePath);
            return new FSCBTFileInfo(srcPhysicalFilePath);
        }

        /// <summary>
        /// The destination is under the file service's reply space, keyed by candidate and apply
        /// assessment; the same relative path keeps the folder layout the same on both sides.
        /// </summary>
        public CBTFileInfoBase GetDestTransferFileInfo(FileTransferItem fileTransferItem)
        {
            CBTTRCRUFileTransferItemID replyReletivePath = CBTTRCRUFileTransferItemID.LoadFromString(fileTransferItem.ID);
            // The directory info is rebuilt from the context path on every call rather than
            // cached.
            FSTestingReplySpaceDirectoryInfo testingReplyDirInfo = new FSTestingReplySpaceDirectoryInfo(
                testingReplyUploadContextData.FileServiceTestingReplySpaceDirPath);

            string replyPackageDirPath = testingReplyDirInfo.GetTestingReplyPackageDirPath(
                replyReletivePath.CandidateSID, 
                replyReletivePath.ApplyAssessmentSID);

            string fileServicePhysicalFilePath = Path.Combine(replyPackageDirPath, 
                replyReletivePath.ReplyReletivePath);

            return new RemoteCBTFileInfo(fileServicePhysicalFilePath);
        }

        #endregion
    }
}
