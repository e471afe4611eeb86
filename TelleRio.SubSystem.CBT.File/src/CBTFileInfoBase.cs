/*
 * Holds the path of one file to be transferred. Subclasses state whether the path is local or on
 * the file service.
 */
namespace TelleRio.SubSystem.CBT.File
{
    /// <summary>
    /// CBT文件信息基类：一个待传送文件的位置。
    /// </summary>
    public abstract class CBTFileInfoBase
    {
        protected CBTFileInfoBase(string filePath)
        {
            this.FilePath = filePath;
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; protected set; }

        /// <summary>
        /// Returns the bare path, so logging or formatting a file info shows where it is.
        /// </summary>
        public override string ToString()
        {
            return this.FilePath;
        }
    }
}
