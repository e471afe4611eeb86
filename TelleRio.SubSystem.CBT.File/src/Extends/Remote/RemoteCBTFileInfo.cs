/*
 * Marks a path as one on the remote file service; it adds nothing to the base class.
 */
namespace TelleRio.SubSystem.CBT.File.Extends.Remote
{
    /// <summary>
    /// 文件服务（远程）上的CBT文件信息，路径为文件服务上的物理路径
    /// </summary>
    public class RemoteCBTFileInfo : CBTFileInfoBase
    {
        public RemoteCBTFileInfo(string filePath) : base(filePath)
        {
        }
    }
}
