/*
 * Marks a path as one on the local file system; it adds nothing to the base class.
 */
namespace TelleRio.SubSystem.CBT.File.Extends.FileSystem
{
    /// <summary>
    /// 本地文件系统中的CBT文件信息
    /// </summary>
    public class FSCBTFileInfo : CBTFileInfoBase
    {
        public FSCBTFileInfo(string filePath) : base(filePath)
        {
        }
    }
}
