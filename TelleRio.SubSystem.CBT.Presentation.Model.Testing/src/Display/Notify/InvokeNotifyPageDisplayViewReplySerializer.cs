/*
 * Serializes response or flag collections for the XSLT page into the JSON text of the matching
 * notify message. Each method maps entries to message items, wraps them in a new message and
 * writes it with InvokeNotify.ToJson.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    using System.Collections.Generic;
    
    using TelleRio.SubSystem.CBT.DisplayView.Xslt.Page;
    using TelleRio.Biz.Model.Paper.Response;

    public class InvokeNotifyPageDisplayViewReplySerializer: XsltPageReplyBlock.IPageDisplayViewReplySerializer
    {
        public InvokeNotifyPageDisplayViewReplySerializer()
        {

        }

        public string SerializePageResponseEntriesToJson(IPageResponseEntryCollection pageResponseEntries)
        {
            // Only page, element path parts and response are copied, so each item's Context and
            // Parameters stay empty in the output.
            List<PageResponseInvokeNotify.PageResponseItem> pageResponseItems =
                PageResponseInvokeNotify.MakePageResponseItems(pageResponseEntries);

            PageResponseInvokeNotify pageResponseNotify = 
                new PageResponseInvokeNotify(pageResponseItems);

            return InvokeNotify.ToJson(pageResponseNotify);
        }
        
        public string SerializePageFlagEntriesToJson(TelleRio.Biz.Model.Paper.Flag.IPageFlagEntryCollection pageFlagEntries)
        {
            // Each item's InteractionSeq is unpacked from the entry's parameter string.
            List<PageFlagInvokeNotify.PageFlagItem> pageFlagItems = 
                PageFlagInvokeNotify.MakePageFlagItems(pageFlagEntries);

            PageFlagInvokeNotify pageFlagNotify = new PageFlagInvokeNotify(pageFlagItems);

            return InvokeNotify.ToJson(pageFlagNotify);
        }
    }
}
