/*
 * Describes what to upload when replies are collected for a testing: the testing, its reply folder
 * on the file service, and a tree of candidates, their apply assessments and each apply's paper
 * SIDs. Every list starts empty rather than null, so callers can add entries directly.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Data
{
    /// <summary>
    /// 考试回收上传上下文：考试、文件服务回收空间，及各考生各应考评估的试卷。
    /// </summary>
    public class TRTestingReplyUploadContextData
    {
        public class ApplyReplyUploadContextData
        {
            public string ApplyAssessmentSID { get; set; }

            public List<string> ApplyAssessmentPaperSIDs { get; set; } = new List<string>();
        }

        public class CandidateReplyUploadContextData
        {
            public string CandidateSID { get; set; }

            public List<ApplyReplyUploadContextData> ApplyContextDatas { get; set; } = new List<ApplyReplyUploadContextData>();
        }

        public string TestingSID { get; set; }

        public string FileServiceTestingReplySpaceDirPath { get; set; }

        public List<CandidateReplyUploadContextData> CandidateContextDatas { get; set; } = new List<CandidateReplyUploadContextData>();
    }
}
