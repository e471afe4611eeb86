namespace TelleRio.SubSystem.CBT.TestingRun.Maintain.DataBackup
{
    /// <summary>
    /// 数据备份自动操作状态
    /// </summary>
    public  class TRDataBackupAutoState
    {
        /// <summary>
        /// The numeric values are explicit, so stored or compared integers stay valid if members
        /// are reordered.
        /// </summary>
        public enum StateValue
        {
            /// <summary>
            /// 禁用
            /// </summary>
            Disabled = 0,

            /// <summary>
            /// 启用
            /// </summary>
            Enabled = 1
        }
    }
}
