/*
 * Holds at most one PageResponse, which may be null, so that callers can test for it and read its
 * entries through one object. GetPageResponseEntries relies on ExistPageResponse and returns null
 * when no response is held; otherwise it returns that response's Entries.
 */
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.TestingRun.Data
{
    public class TRPageResponseContextData
    {
        private PageResponse __PageResponse = null;

        public TRPageResponseContextData()
        { }

        public TRPageResponseContextData(PageResponse pageResponse)
            : this()
        {
            PageResponse = pageResponse;
        }

        public PageResponse PageResponse
        {
            get { return __PageResponse; }
            set { __PageResponse = value; }
        }

        public bool ExistPageResponse()
        {
            return (PageResponse != null);
        }

        public PageResponseEntryList GetPageResponseEntries()
        {
            if (!ExistPageResponse())
            {
                return null;
            }

            return PageResponse.Entries;
        }
    }
}
