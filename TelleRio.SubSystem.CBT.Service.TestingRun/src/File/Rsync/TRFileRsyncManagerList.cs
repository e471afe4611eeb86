/*
 * A list of rsync managers with helpers that act on each member in list order, such as stopping
 * every upload timer or running one Upload on each.
 */
using System.Collections.Generic;

using TelleRio.Tool.Rsync;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    /// <summary>
    /// 远程文件同步管理协
    /// </summary>
    public class TRFileRsyncManagerList : List<TRFileRsyncManager>, ITRFileRsyncManagerCollection
    {
        /// <summary>
        /// 根据第一位的值获取对象
        /// </summary>
        /// <returns>对象</returns>
        public TRFileRsyncManager GetByFirst()
        {
            // Returns null when the list is empty rather than throwing.
            return this.Count > 0 ? this[0] : null;
        }

        /// <summary>
        /// 停止上传计时器
        /// </summary>
        public void StopUploadTimersByAll()
        {
            foreach (TRFileRsyncManager trFileMA in this)
            {
                trFileMA.StopUploadTimer();
            }
        }

        /// <summary>
        /// 上传集合
        /// </summary>
        public void UploadByAll()
        {
            foreach (TRFileRsyncManager trFileMA in this)
            {
                // The uploads run one after another, and each manager applies its own cancel and
                // failure rules.
                trFileMA.Upload();
            }
        }
    }
}
