/*
 * Looks up the page reply for one page by the testing, assessment, paper and page SIDs.
 */
using TelleRio.Biz.Model.Paper.DisplayView;

namespace TelleRio.SubSystem.CBT.DisplayView.Reply
{
    public interface IPageDisplayViewReplyProvider
    {
        PageDisplayViewReply GetPageDisplayViewReply(string testingSID, string assessmentSID, string paperSID, string pageSID);
    }
}
