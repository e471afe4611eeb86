/*
 * Declares an enumerable of TRFileRsyncManager that adds first-item access and a stop call for all
 * upload timers.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    public interface ITRFileRsyncManagerCollection : IEnumerable<TRFileRsyncManager>
    {
        TRFileRsyncManager GetByFirst();
        void StopUploadTimersByAll();
    }
}
