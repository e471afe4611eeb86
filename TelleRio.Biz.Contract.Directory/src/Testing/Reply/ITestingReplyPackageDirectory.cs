/*
 * Contract for a reply package whose data is kept per apply-assessment paper SID. It lists
 * captured resource and page display-view files as relative paths. It loads and saves page
 * display-view text per page naming, and ensures a backup path for captured responses.
 */
using System;
using System.Collections.Generic;

using TelleRio.Biz.Model.Resource;

namespace TelleRio.Biz.Contract.Directory.Testing.Reply
{
    public interface ITestingReplyPackageDirectory
	{
        TestingReplyPackageDirectoryInfoBase GetDirectoryInfo();

        String EnsureCaptureResponseBackupPath(string applyAssessmentPaperSID);

        List<String> LoadCaptureResourceRelaPaths(string applyAssessmentPaperSID);
        List<String> LoadCapturePageDisplayViewRelaPaths(string applyAssessmentPaperSID);

        String LoadCapturePageDisplayViewText(string applyAssessmentPaperSID, ResourceNamingBase pageNaming);
        void SaveCapturePageDisplayViewText(string applyAssessmentPaperSID, ResourceNamingBase pageNaming, string capturePageDisplayViewText);
	}
}
