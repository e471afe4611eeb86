/*
 * Manages per-candidate folders on disk. A space directory is combined with a relative path from
 * an IInternalPathProvider implementation to give each folder's full path, and that folder can
 * then be created, deleted, opened or measured. Methods that take an optional space path fall back
 * to _DefaultTRCFSpaceDirPath, so that static field must be assigned before they are used.
 * Deleting and opening go through cmd.exe and are guarded by IsSafeForCmd. GetStatResult walks a
 * directory tree recursively and sums its counts into StatResult objects.
 */
using System;
using System.IO;
using System.Diagnostics;

using TelleRio.Support.Functions;

using TelleRio.Biz.Model.Candidate;
using TelleRio.Biz.Model.Candidate.Test;
using TelleRio.Biz.Model.Paper;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateFolder
{
    public class TRCandidateFolder
    {
        //-----------------------------------------------------------------------
        // 考生文件夹的存储空间目录路径
        public static string _DefaultTRCFSpaceDirPath = null;

        /// <summary>
        /// Only GetValidCurrentTRCFIPProvider reads this field, and no method in this class assigns
        /// it; both static fields are public and shared by every caller in the process.
        /// </summary>
        public static IInternalPathProvider _CurrentTRCFIPProvider = null;


        /// <summary>
        /// Both getters return the static fields as they are; Debug.Assert only fires in debug
        /// builds, so a release build returns null when the field was never assigned.
        /// </summary>
        public static string GetValidDefaultTRCFSpaceDirPath()
        {
            Debug.Assert(null != _DefaultTRCFSpaceDirPath);
            return _DefaultTRCFSpaceDirPath;
        }
        public static IInternalPathProvider GetValidCurrentTRCFIPProvider()
        {
            Debug.Assert(null != _CurrentTRCFIPProvider);
            return _CurrentTRCFIPProvider;
        }

        //-----------------------------------------------------------------------
        // 考生文件夹创建、打开、删除、读取信息

        /// <summary>
        /// 创建考生文件夹
        /// </summary>
        /// <param name="trcfInternalPathProvider">
        /// 预期的考生文件夹的内部文件夹目录路径提供者
        /// </param>
        /// <param name="trcfSpaceDirPath">
        /// 考生文件夹的存储空间目录路径
        /// </param>
        /// <returns>
        /// 该考生文件夹的目录路径。
        /// </returns>
        public static string CreateCandidateFolder(IInternalPathProvider trcfInternalPathProvider,
            string trcfSpaceDirPath = null)
        {
            // Resolves the path exactly as GetCandidateFolderDirPath does, including the default
            // space fallback, and returns it whether the folder was just made or already existed.
            var result = GetCandidateFolderDirPath(trcfInternalPathProvider, trcfSpaceDirPath);
            if (!System.IO.Directory.Exists(result))
            {
                System.IO.Directory.CreateDirectory(result);
            }
            return result;
        }
        /// <summary>
        /// 获取考生文件夹的目录路径
        /// </summary>
        /// <param name="trcfInternalPathProvider">
        /// 考生文件夹的内部文件夹目录路径提供者
        /// </param>
        /// <param name="trcfSpaceDirPath">
        /// 考生文件夹的存储空间目录路径
        /// </param>
        /// <returns>
        /// 该考生文件夹的目录路径。
        /// </returns>
        public static string GetCandidateFolderDirPath(IInternalPathProvider trcfInternalPathProvider,
            string trcfSpaceDirPath = null)
        {
            if (null == trcfInternalPathProvider)
            {
                throw new ArgumentNullException("trcfInternalPathProvider");
            }

            // Null, empty and whitespace-only space paths all switch to the default; if the
            // default is also null, Path.Combine below throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(trcfSpaceDirPath))
            {
                trcfSpaceDirPath = _DefaultTRCFSpaceDirPath;
            }
            // For space D:\TRCF and internal path T001 the result is D:\TRCF\T001; if the internal
            // path is itself rooted, Path.Combine returns it alone and the space path is ignored.
            return Path.Combine(trcfSpaceDirPath, 
                trcfInternalPathProvider.GetTRCFInternalDirPath());
        }
        /// <summary>
        /// 获取考生文件夹的目录路径(简洁方式)
        /// </summary>
        /// <param name="trcfInternalPathProvider">
        /// 考生文件夹的内部文件夹目录路径提供者
        /// </param>
        /// <returns>
        /// 考生文件夹的目录路径。
        /// 相对当前责任域指挥所(TRHost)的存储空间目录路径。
        /// </returns>
        public static string GetCandidateFolderDirPathWithRelative(IInternalPathProvider trcfInternalPathProvider)
        {
            // Returns only the provider's relative part, with no space directory prefixed; the
            // provider is used directly, so it must not be null.
            return trcfInternalPathProvider.GetTRCFInternalDirPath();
        }

        /// <summary>
        /// 删除考生文件夹
        /// </summary>
        /// <param name="trcfSpaceDirPath">
        /// 考生文件夹的存储空间目录路径
        /// </param>
        public static void DeleteCandidateFolder(IInternalPathProvider trcfInternalPathProvider,
            string trcfSpaceDirPath = null)
        {
            if (null == trcfInternalPathProvider)
            {
                throw new ArgumentNullException("trcfInternalPathProvider");
            }

            if (string.IsNullOrWhiteSpace(trcfSpaceDirPath))
            {
                trcfSpaceDirPath = _DefaultTRCFSpaceDirPath;
            }
            // Uses the same resolution as GetCandidateFolderDirPath, so this deletes exactly the
            // folder that CreateCandidateFolder made for the same provider and space path.
            var specifyDirPath = Path.Combine(trcfSpaceDirPath, 
                trcfInternalPathProvider.GetTRCFInternalDirPath());

            DeleteDirPath(specifyDirPath);
        }

        /// <summary>
        /// 删除考生文件夹存储空间
        /// </summary>
        /// <param name="trcfSpaceDirPath">
        /// 考生文件夹的存储空间目录路径
        /// </param>
        public static void DeleteCandidateFolderSpace(string trcfSpaceDirPath = null)
        {
            if (string.IsNullOrWhiteSpace(trcfSpaceDirPath))
            {
                // This removes the whole space directory together with every candidate folder
                // inside it; if both the argument and the default are null, IsSafeForCmd rejects
                // the path and nothing happens.
                trcfSpaceDirPath = _DefaultTRCFSpaceDirPath;
            }
            DeleteDirPath(trcfSpaceDirPath);
        }

        /// <summary>
        /// Returns false for a blank path or one containing a double quote, percent sign, carriage
        /// return or line feed, since in a cmd line these could close the quoted argument, be
        /// expanded as a variable or start another command.
        /// </summary>
        private static bool IsSafeForCmd(string dirPath)
        {
            return !string.IsNullOrWhiteSpace(dirPath)
                && dirPath.IndexOfAny(new[] { '"', '%', '\r', '\n' }) < 0;
        }

        private static void DeleteDirPath(string dirPath)
        {
            // A rejected path returns silently, without an exception and without touching the
            // disk.
            if (!IsSafeForCmd(dirPath))
            {
                return;
            }

            using (var process = new System.Diagnostics.Process())
            {
                process.StartInfo.FileName = "cmd.exe";
                // Redirecting standard input and standard error requires UseShellExecute to be
                // false.
                process.StartInfo.UseShellExecute = false;                          //是否使用操作系统shell启动
                process.StartInfo.RedirectStandardInput = true;                     //接受来自调用程序的输入信息
                process.StartInfo.RedirectStandardError = true;                     //获取错误信息(如果存在错误的话)
                process.StartInfo.CreateNoWindow = true;                            //不显示程序窗口

                process.Start();                                                        //启动程序
                // RD /S /Q removes the directory and its whole subtree without a confirmation
                // prompt; the quotes keep a path with spaces as one argument.
                process.StandardInput.WriteLine("RD /S /Q \"" + dirPath + "\"");
                // Exit makes cmd terminate after RD, which closes its error stream; without it,
                // ReadToEnd below would wait forever on a process that is still reading input.
                process.StandardInput.WriteLine("Exit");  //向cmd窗口发送输入信息
            
                // Reading standard error to the end before WaitForExit keeps cmd from blocking on
                // a full pipe while this thread waits for it to exit.
                string pErr = process.StandardError.ReadToEnd();
                process.WaitForExit();
                // Success is judged by whether the directory is gone, not by the exit code or the
                // error text, so a path that never existed passes even though RD writes an error.
                if (System.IO.Directory.Exists(dirPath))
                {
                    // Uses cmd's own error text when there is any, otherwise a generic message
                    // that names the path.
                    throw new IOException(string.IsNullOrWhiteSpace(pErr)
                        ? "The directory could not be removed: " + dirPath
                        : pErr.Trim());
                }
            }
        }

        /// <summary>
        /// 打开指定路径的文件夹
        /// </summary>
        /// <param name="dirPath">
        /// 目录路径
        /// </param>
        public static void OpenDirPath(string dirPath)
        {
            if (!IsSafeForCmd(dirPath))
            {
                return;
            }

            // The empty quoted string fills the window-title argument of start, so the quoted path
            // that follows is treated as the target to open rather than as a title.
            ProcessHelper.ExecuteCMDWithNotWait(string.Empty,
                new string[] { string.Format("start \"\" \"{0}\"", dirPath) });
        }

        /// <summary>
        /// 获取统计结果
        /// </summary>
        /// <param name="dirPath">
        /// 目录路径
        /// 若为null或非存在的目录路径，则返回new StatResult()。
        /// </param>
        /// <returns>
        /// 返回统计结果
        /// </returns>
        public StatResult GetStatResult(string dirPath)
        {
            // Each existing directory counts itself once, adds the sums of its subdirectories and
            // then adds its own files. For example, a root with one 5-byte file and one subfolder
            // holding files of 10 and 20 bytes gives TotalDirCount 2, TotalFileCount 3 and
            // TotalFileLength 35.
            StatResult result = new StatResult();

            // A blank or missing path returns all zeros, and that directory is not counted.
            if (string.IsNullOrWhiteSpace(dirPath))
            {
                return result;
            }

            DirectoryInfo myDirectoryInfo = new DirectoryInfo(dirPath);
            if (!myDirectoryInfo.Exists)
            {
                return result;
            }

            foreach (DirectoryInfo myDI in myDirectoryInfo.EnumerateDirectories())
            {
                var statResultTemp = GetStatResult(myDI.FullName);
                // AddTotal folds each subtree's counts into this result; the subtree's own
                // StatResult is then discarded.
                result.AddTotal(statResultTemp);
            }
            result.TotalDirCount += 1;

            foreach (FileInfo fi in myDirectoryInfo.EnumerateFiles())
            {
                result.TotalFileCount += 1;
                // Byte lengths are summed in a long, while both counters are int.
                result.TotalFileLength += fi.Length;
            }

            return result;
        }


        //-----------------------------------------------------------------------
        public interface IInternalPathProvider
        {
            /// <summary>
            /// 获取考生文件夹的内部文件夹目录路径
            /// 该路径相对于存储空间目录路径。
            /// </summary>
            string GetTRCFInternalDirPath();
        }
        /// <summary>
        /// 考生文件夹内部文件夹目录路径提供者实现：考生
        /// </summary>
        public class InternalPathProviderImp_TC : IInternalPathProvider
        {
            //-------------------------------------------------------------------
            private BaseTestCandidate testCandidate;
            //-------------------------------------------------------------------
            public InternalPathProviderImp_TC(BaseTestCandidate testCandidate)
            {
                this.TestCandidate = testCandidate;
            }

            //-------------------------------------------------------------------

            /// <summary>
            /// 考生
            /// </summary>
            public BaseTestCandidate TestCandidate
            {
                get { return testCandidate; }
                set
                {
                    // Because the constructor assigns through this setter, a null candidate is
                    // rejected at construction as well as on any later assignment.
                    if (null == value) throw new ArgumentNullException("TestCandidate");
                    testCandidate = value;
                }
            }

            //-------------------------------------------------------------------

            public string GetTRCFInternalDirPath()
            {
                return TestCandidate.GetTestCode();
            }
        }
        /// <summary>
        /// 考生文件夹内部文件夹目录路径提供者实现：考生(简单方式)
        /// </summary>
        public class InternalPathProviderImp_TC_Simple : IInternalPathProvider
        {
            //-------------------------------------------------------------------
            private string testCode;
            //-------------------------------------------------------------------
            public InternalPathProviderImp_TC_Simple(string testCode)
            {
                this.TestCode = testCode;
            }

            //-------------------------------------------------------------------

            /// <summary>
            /// 考生
            /// </summary>
            public string TestCode
            {
                get { return testCode; }
                set
                {
                    // Only null is rejected; an empty string is accepted, and Path.Combine then
                    // returns the space directory itself as the candidate folder path.
                    if (null == value) throw new ArgumentNullException("TestCode");
                    testCode = value;
                }
            }

            //-------------------------------------------------------------------

            public string GetTRCFInternalDirPath()
            {
                return TestCode;
            }
        }
        /// <summary>
        /// 考生文件夹内部文件夹目录路径提供者实现：考生+试卷
        /// </summary>
        public class InternalPathProviderImp_TC_PC : IInternalPathProvider
        {
            //-------------------------------------------------------------------
            private BaseTestCandidate testCandidate;
            private PaperBase paper;
            //-------------------------------------------------------------------
            public InternalPathProviderImp_TC_PC(BaseTestCandidate testCandidate, PaperBase paper)
            {
                if (null == testCandidate)
                {
                    throw new ArgumentNullException("testCandidate");
                }
                if (null == paper)
                {
                    throw new ArgumentNullException("paper");
                }

                this.testCandidate = testCandidate;
                this.paper = paper;
            }

            public string GetTRCFInternalDirPath()
            {
                // For test code T001 and paper SID P9 the folder name is T001_P9, so one candidate
                // gets a separate folder for each paper.
                return testCandidate.GetTestCode() + "_" + paper.GetSID();
            }
        }

        /// <summary>
        /// 统计结果
        /// </summary>
        public class StatResult
        {
            /// <summary>
            /// 累计目录个数
            /// </summary>
            public int TotalDirCount = 0;
            /// <summary>
            /// 累计文件个数
            /// </summary>
            public int TotalFileCount = 0;
            /// <summary>
            /// 累计文件字节大小
            /// </summary>
            public long TotalFileLength = 0;

            public StatResult()
            {
            }
            
            /// <summary>
            /// 累计
            /// </summary>
            public void AddTotal(StatResult src)
            {
                // A null source is ignored and the totals stay unchanged.
                if (null == src) return;
                
                this.TotalDirCount += src.TotalDirCount;
                this.TotalFileCount += src.TotalFileCount;
                this.TotalFileLength += src.TotalFileLength;
            }
        }
    }
}
