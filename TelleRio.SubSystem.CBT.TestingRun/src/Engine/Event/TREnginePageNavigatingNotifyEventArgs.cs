/*
 * Carries the SIDs of the page being left and of the page being navigated to. The static factories
 * turn PageBase objects into SIDs through PageBase.ReturnSID, and ExistsTargetPage tells handlers
 * whether a target was given.
 */
using System;

using TelleRio.Biz.Model.Paper.Page;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    public class TREnginePageNavigatingNotifyEventArgs : EventArgs
    {
        public static TREnginePageNavigatingNotifyEventArgs MakeFromPage(PageBase fromPage, PageBase toPage)
        {
            return new TREnginePageNavigatingNotifyEventArgs(PageBase.ReturnSID(fromPage), PageBase.ReturnSID(toPage));
        }

        /// <summary>
        /// Passes null as the target, so the target SID is whatever PageBase.ReturnSID yields for
        /// no page.
        /// </summary>
        public static TREnginePageNavigatingNotifyEventArgs MakeFromCurrentPage(PageBase currentPage)
        {
            return MakeFromPage(currentPage, null);
        }

        private string _fromPageSID;
        public string FromPageSID
        {
            get { return _fromPageSID; }
            protected set { _fromPageSID = value; }
        }

        private string _toPageSID;
        public string ToPageSID
        {
            get { return _toPageSID; }
            protected set { _toPageSID = value; }
        }

        public TREnginePageNavigatingNotifyEventArgs(string fromPageSID, string toPageSID)
        {
            FromPageSID = fromPageSID;
            ToPageSID = toPageSID;
        }

        /// <summary>
        /// Null and empty target SIDs both count as having no target page.
        /// </summary>
        public bool ExistsTargetPage()
        {
            return !String.IsNullOrEmpty(this.ToPageSID);
        }
    }
}
