/*
 * Builds and opens the folder layout under one CBT root. An FSCBTDirectoryInfo wraps the root path
 * and derives the paths of four areas: client, server, file server and managing. The static
 * CreateDirectory hands each derived path to that area type's own CreateDirectory, and
 * CreateDirectoryWithCBT first makes a "CBT" child under a parent. The getters pass each area path
 * through FSDirectory.EnsureExsits and wrap it in a new area object on every call. Nothing is
 * cached except the shared DirectoryInfo.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

using TelleRio.Biz.Contract.Directory.Testing.Server;
using TelleRio.Biz.Contract.Directory.Testing.FileService;
using TelleRio.Biz.Contract.Directory.Testing.Client;

namespace TelleRio.Biz.Contract.Directory.Testing.Extends.FileSystem
{
	/// <summary>
	/// Implements ICBTDirectory over a folder and also opens the managing area, which that
	/// interface does not declare.
	/// </summary>
	public class FSCBTDirectory: ICBTDirectory
	{
		#region ICBTDirectory
		/// <summary>
		/// Settable after construction, and every getter below reads it at call time, so assigning
		/// a new value redirects all later lookups.
		/// </summary>
		public FSCBTDirectoryInfo DirectoryInfo
		{
			get { return _DirectoryInfo; }
			set { _DirectoryInfo = value; }
		}
		private FSCBTDirectoryInfo _DirectoryInfo;

        public FSCBTDirectory(FSCBTDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        /// <summary>
        /// Wraps the raw path in a new FSCBTDirectoryInfo and delegates to the other constructor.
        /// </summary>
        public FSCBTDirectory(string dirPath)
            : this(new FSCBTDirectoryInfo(dirPath))
        {
        }

    	/// <summary>
    	/// Returns the same object as DirectoryInfo, typed as the base class the interface asks
    	/// for.
    	/// </summary>
    	public CBTDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        /// <summary>
        /// Lays out all four areas under cbtDirPath and returns nothing, so callers who need an
        /// object use CreateDirectoryWithCBT. The client area gets the IdentifierFormatterDigest
        /// instance, the same one GetTestingClientDirectory passes, so creating and opening use one
        /// formatter.
        /// </summary>
        public static void CreateDirectory(string cbtDirPath)
        {
            var directoryInfo = new FSCBTDirectoryInfo(cbtDirPath);

            var clientDirPath = directoryInfo.GetClientDirPath();
            TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem
                .FSTestingClientDirectory.CreateDirectory(
                    clientDirPath, TelleRio.Infrastructure.DataType.IdentifierFormatterDigest.GetInstance());

            var serverDirPath = directoryInfo.GetServerDirPath();
            TelleRio.Biz.Contract.Directory.Testing.Server.Extends.FileSystem.FSTestingServerDirectory.CreateDirectory(
                serverDirPath);

            var fileServerDirPath = directoryInfo.GetFileServerDirPath();
            TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
                .FSTestingFileServerDirectory.CreateDirectory(
                    fileServerDirPath);

            var managingDirPath = directoryInfo.GetManagingDirPath();
            TelleRio.Biz.Contract.Directory.Managing.Extends.FileSystem
                .FSTestingManagingDirectory.CreateDirectory(
                    managingDirPath);
        }

		#endregion
        /// <summary>
        /// Example: parentDirPath D:\Exam is combined with "CBT" into D:\Exam\CBT and passed
        /// through EnsureExsits. The four areas are then laid out inside it before the wrapper is
        /// returned.
        /// </summary>
        public static FSCBTDirectory CreateDirectoryWithCBT(string parentDirPath)
        {
			string cbtDirPath;
			{
				string[] cbtPathParts = new string[] { parentDirPath, "CBT" };
				cbtDirPath = FSDirectory.EnsureExsits(FSDirectory.CombinePath(cbtPathParts));
			}

			FSCBTDirectory.CreateDirectory(cbtDirPath);

			return new FSCBTDirectory(cbtDirPath);
        }

		/// <summary>
		/// Builds a new client area object on each call, so two calls give two distinct instances
		/// over the same path.
		/// </summary>
		public ITestingClientDirectory GetTestingClientDirectory()
		{
			var clientDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetClientDirPath());

			return new TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem
				.FSTestingClientDirectory(clientDirPath, TelleRio.Infrastructure.DataType.IdentifierFormatterDigest.GetInstance());
		}

        public ITestingServerDirectory GetTestingServerDirectory()
        {
            var serverDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetServerDirPath());

            return new TelleRio.Biz.Contract.Directory.Testing.Server.Extends.FileSystem
                .FSTestingServerDirectory(serverDirPath);
        }

        public ITestingFileServerDirectory GetTestingFileServerDirectory()
        {
            var fileServerDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetFileServerDirPath());

            return new TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
                .FSTestingFileServerDirectory(fileServerDirPath);
        }

        /// <summary>
        /// Not declared on ICBTDirectory, so it can only be reached through the FSCBTDirectory
        /// type.
        /// </summary>
        public TelleRio.Biz.Contract.Directory.Managing.ITestingManagingDirectory GetTestingManagingDirectory()
        {
            var managingDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetManagingDirPath());

            return new TelleRio.Biz.Contract.Directory.Managing.Extends.FileSystem
                .FSTestingManagingDirectory(managingDirPath);
        }

    }
}
