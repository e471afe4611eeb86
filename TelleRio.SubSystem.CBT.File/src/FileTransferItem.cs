/*
 * Tracks one file in a transfer: its ID, progress state and retry count. The properties are public
 * and settable so that XML serialization can write and restore them.
 */
using TelleRio.Biz.DataField;

namespace TelleRio.SubSystem.CBT.File
{
    /// <summary>
    /// 文件传送项：编码、传送进度与重试次数
    /// </summary>
    public class FileTransferItem
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one leaves ID null,
        /// ProgressState at its default and RetryCount at zero.
        /// </summary>
        public FileTransferItem()
        {
        }

        public FileTransferItem(string id)
        {
            this.ID = id;
            // The id constructor starts the item explicitly at NoProgress.
            this.ProgressState = TelleRio.Biz.DataField.ProgressState.ProgressStateValue.NoProgress;
        }

        public string ID { get; set; }

        public ProgressState.ProgressStateValue ProgressState { get; set; }

        public int RetryCount { get; set; }
    }
}
