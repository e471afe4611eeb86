/*
 * Wraps a CBT root directory and hands out its client, server, file-server and managing
 * subdirectories as directory objects. The static CreateDirectory builds all four subtrees under a
 * given CBT path, and CreateDirectoryWithCBT does the same under a CBT subfolder and returns a
 * wrapper for it. The constructors only store the directory info and touch no disk. Each accessor
 * creates its subdirectory if absent and returns a new wrapper on every call.
 */
using System.IO;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing;
using TelleRio.Biz.Contract.Directory.Testing.Client;
using TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.FileService;
using TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Server;
using TelleRio.Biz.Contract.Directory.Testing.Server.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Managing;
using TelleRio.Biz.Contract.Directory.Managing.Extends.FileSystem;

namespace TelleRio.SubSystem.CBT.Review.Contract.Directory
{
    /// <summary>
    /// File-system CBT directory for review, laid out like the candidate client's CBT tree.
    /// </summary>
    public class RVFSCBTDirectory : ICBTDirectory
    {
        public  RVFSCBTDirectory(FSCBTDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }
        /// <summary>
        /// Only wraps the path in a directory info; nothing is checked or created on disk here.
        /// </summary>
        public  RVFSCBTDirectory(string dirPath) : this(new FSCBTDirectoryInfo(dirPath)) { }

        /// <summary>
        /// 主要是处理考生端每次启动的结尾处理工作。这里只是一次性创建好了，节省了每次启动结尾处理工作。
        /// </summary>
        public static void CreateDirectory(string cbtDirPath)
        {
            // The info object serves only to derive the four subpaths; each subtree is created by
            // its own call.
            FSCBTDirectoryInfo directoryInfo = new FSCBTDirectoryInfo(cbtDirPath);
            // The client tree is created with the digest identifier formatter, the same one
            // GetTestingClientDirectory passes when wrapping it, so both agree on identifier
            // formatting.
            FSTestingClientDirectory.CreateDirectory(directoryInfo.GetClientDirPath(), IdentifierFormatterDigest.GetInstance());
            FSTestingServerDirectory.CreateDirectory(directoryInfo.GetServerDirPath());
            FSTestingFileServerDirectory.CreateDirectory(directoryInfo.GetFileServerDirPath());
            FSTestingManagingDirectory.CreateDirectory(directoryInfo.GetManagingDirPath());
        }

        /// <summary>
        /// Always nests under a subfolder named CBT, creating it if absent, then builds the full
        /// structure.
        /// </summary>
        public static RVFSCBTDirectory CreateDirectoryWithCBT(string parentDirPath)
        {
            // The value returned by EnsureExsits, not the combined path itself, becomes the CBT
            // root passed on below.
            string cbtDirPath = FSDirectory.EnsureExsits(FSDirectory.CombinePath(parentDirPath, "CBT"));
            //1.按“CBT”结构创建子目录架构。
            CreateDirectory(cbtDirPath);
            return new RVFSCBTDirectory(cbtDirPath);
        }

        #region Field && Property
        /// <summary>
        /// Backs DirectoryInfo; since the setter is public and accessors read paths on each call,
        /// replacing it redirects all later lookups to the new root.
        /// </summary>
        FSCBTDirectoryInfo directoryInfo;
        public FSCBTDirectoryInfo DirectoryInfo
        {
            get { return directoryInfo; }
            set { directoryInfo = value; }
        }
        #endregion

        #region Method of ICBTDirectory


        public CBTDirectoryInfoBase GetDirectoryInfo()
        {
            // Returns the stored instance itself, typed as the base class.
            return DirectoryInfo;
        }

        /// <summary>
        /// Each accessor ensures its directory exists before wrapping it, since construction does
        /// not check, and a missing directory can make index handling throw.
        /// </summary>
        public ITestingClientDirectory GetTestingClientDirectory()
        {
            //由于生成对象时，并不判断是否存在。因此，有必要再次确定。特别是与Index相关的可能会导致异常问题。
            string clientDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetClientDirPath());
            return new FSTestingClientDirectory(clientDirPath, IdentifierFormatterDigest.GetInstance());
        }

        public ITestingServerDirectory GetTestingServerDirectory()
        {
            string serverDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetServerDirPath());
            // Same ensure-then-wrap pattern as the client directory, but with no identifier
            // formatter.
            return new FSTestingServerDirectory(serverDirPath);
        }

        public ITestingFileServerDirectory GetTestingFileServerDirectory()
        {
            string filerServerDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetFileServerDirPath());
            return new FSTestingFileServerDirectory(filerServerDirPath);
        }

        public ITestingManagingDirectory GetTestingManagingDirectory()
        {
            string managingDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetManagingDirPath());
            return new FSTestingManagingDirectory(managingDirPath);
        }
        #endregion
    }
}
