/*
 * Locates an mxgraph folder and its index page by combining paths. The folder is either given
 * directly or derived from a parent by appending "mxgraph". The index path always appends
 * "index.html" to GetDirPath, so changing MxGraphDirPath moves both.
 */
using System.IO;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.MxGraph.Extends.FileSystem
{
    public class FSMxGraphDirectoryInfo : MxGraphDirectoryInfoBase
    {
        public const string DIR_NAME_ROOT = "mxgraph";
        public const string FILE_NAME_MXGRAPH_INDEX = "index.html";

        /// <summary>
        /// Example: parent C:\pkg gives C:\pkg\mxgraph, whose index is C:\pkg\mxgraph\index.html.
        /// </summary>
        public static FSMxGraphDirectoryInfo FromParentDirPath(string parentDirPath)
        {
            return new FSMxGraphDirectoryInfo(Path.Combine(parentDirPath, DIR_NAME_ROOT));
        }

        public string MxGraphDirPath
        {
            get { return _MxGraphDirPath; }
            set { _MxGraphDirPath = value; }
        }
        private string _MxGraphDirPath;

        public FSMxGraphDirectoryInfo(string mxGraphDirPath)
        {
            this.MxGraphDirPath = mxGraphDirPath;
        }

        public override string GetDirPath()
        {
            return this.MxGraphDirPath;
        }

        public override string GetIndexPath()
        {
            return Path.Combine(this.GetDirPath(), FILE_NAME_MXGRAPH_INDEX);
        }
    }
}
