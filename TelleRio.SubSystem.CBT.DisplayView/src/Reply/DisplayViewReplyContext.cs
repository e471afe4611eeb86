/*
 * Holds a process-wide reply context through which callers reach the page reply provider. The
 * static current context and its provider are both publicly settable. The GetValid methods throw
 * ArgumentNullException when either is still null instead of returning it.
 */
using System;

namespace TelleRio.SubSystem.CBT.DisplayView.Reply
{
    public class DisplayViewReplyContext
    {
        /// <summary>
        /// This is a public field set directly by whoever configures the context, and read through
        /// GetValidPageDisplayViewReplyProvider.
        /// </summary>
        public IPageDisplayViewReplyProvider PageDisplayViewReplyProvider;

        private static DisplayViewReplyContext _current;
        public static DisplayViewReplyContext _Current
        {
            get
            {
                return _current;
            }
            set
            {
                _current = value;
            }
        }

        /// <summary>
        /// Use this instead of _Current when a missing context should fail at once.
        /// </summary>
        public static DisplayViewReplyContext GetValidCurrent()
        {
            if (_Current == null)
            {
                throw new ArgumentNullException("_Current");
            }
            return _Current;
        }

        public DisplayViewReplyContext()
        {
        }

        public IPageDisplayViewReplyProvider GetValidPageDisplayViewReplyProvider()
        {
            if (PageDisplayViewReplyProvider == null)
            {
                throw new ArgumentNullException("PageDisplayViewReplyProvider");
            }
            return PageDisplayViewReplyProvider;
        }
    }
}
