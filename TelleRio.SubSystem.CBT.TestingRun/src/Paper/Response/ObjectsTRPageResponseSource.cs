/*
 * Answers response lookups from an in-memory sequence of PageResponse objects. A lookup walks the
 * pages and their entries in enumeration order and returns the first entry that matches the
 * interaction SID, or null when none match.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Response
{
    public class ObjectsTRPageResponseSource : ITRPageResponseSource
    {
        private IEnumerable<PageResponse> _pageResponses;
        public ObjectsTRPageResponseSource(IEnumerable<PageResponse> pageResponses)
        {
            this.PageResponses = pageResponses;
        }

        public IEnumerable<PageResponse> PageResponses
        {
            get { return _pageResponses; }
            protected set { _pageResponses = value; }
        }

        /// <summary>
        /// Nothing is indexed, so the cost grows with the total entry count, and the sequence is
        /// enumerated again on every call; a null sequence makes the foreach throw.
        /// </summary>
        public PageResponseEntry GetPageResponseEntryByInteractionSID(string interactionSID)
        {
            foreach (PageResponse pageResponse in this.PageResponses)
            {
                foreach (PageResponseEntry pageResponseEntry in pageResponse.EnumPageResponseEntries())
                {
                    if (pageResponseEntry.EqualsInteraction(interactionSID))
                    {
                        return pageResponseEntry;
                    }
                }
            }
            return null;
        }
    }
}
