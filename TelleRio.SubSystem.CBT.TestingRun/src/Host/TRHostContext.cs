/*
 * Keeps process-wide host state in static members: a current HostInfo assigned through a public
 * static field, and a Selecting context, created by the static constructor, that wraps the host
 * the user last picked. SetSelectingHost writes into that context and GetValidSelectingHost reads
 * it back, so a host must be set before it is read. Both getters assert non-null only in debug
 * builds.
 */
using System.Diagnostics;

using TelleRio.SubSystem.CBT.Model.Host;

namespace TelleRio.SubSystem.CBT.TestingRun.Host {
    /// <summary>
    /// 考試院上下文物件
    /// </summary>
    public class TRHostContext {
        /// <summary>
        /// 目前的Host資料
        /// </summary>
        public static HostInfo _CurrentHostInfo;

        private TRHost host;
        /// <summary>
        /// 使用者最後選到的考試院資訊
        /// </summary>
        private static TRHostContext selecting;

        public TRHostContext() {
        }
        public TRHostContext(TRHost host) : this() {
            this.Host = host;
        }

        public TRHost Host {
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// 取得目前有效的HostInfo
        /// </summary>
        public static HostInfo GetValidCurrentHostInfo() {
            // Debug.Assert is compiled only into debug builds, so in release an unassigned field
            // is returned as null.
            Debug.Assert(_CurrentHostInfo != null/*目前的Host Info Context不應該為null*/);

            return _CurrentHostInfo;
        }

        /// <summary>
        /// 目前使用者最後選到的考試院資訊
        /// </summary>
        public static TRHostContext Selecting {
            get { return selecting; }
            private set { selecting = value; }
        }
        /// <summary>
        /// 靜態建構子（確保最後選到的考試院資訊存在)
        /// </summary>
        static TRHostContext() {
            // Runs once, before any static member is first used, so Selecting starts as an empty
            // context whose Host is null; with the private setter unused elsewhere,
            // ExistsSelecting stays true.
            Selecting = new TRHostContext();
        }
        /// <summary>
        /// 最後被使用者選到的考試院是否存在
        /// </summary>
        public static bool ExistsSelecting() {
            return Selecting != null;
        }
        /// <summary>
        /// 取得使用者最後有效被選中的Host
        /// </summary>
        public static TRHost GetValidSelectingHost() {
            Debug.Assert(ExistsSelecting()/*Selecting不可為null*/);
            Debug.Assert(Selecting.Host != null/*Selecting中的Host不可為null*/);

            return Selecting.Host;
        }

        public static void SetSelectingHost(TRHost host) {
            // The host passed in may be null; that is accepted here but fails the second assert in
            // GetValidSelectingHost.
            if (ExistsSelecting()) { Selecting.Host = host; }
        }
    }
}
