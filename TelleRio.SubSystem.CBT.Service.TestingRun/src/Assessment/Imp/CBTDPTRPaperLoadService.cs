/*
 * Finds a paper's data package directory by its SID among the lookup directories that the injected
 * path collection supplies, then builds a TRPaper from that directory. LoadTRPaperBySID looks up
 * and loads in one step and reports a missing package as null. InitPaperData instead fills an
 * existing paper object, records the found path in the shared PaperDataPackageDirPathRegistry
 * singleton, and reports a missing package as false.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    /// <summary>
    /// 考施测服务中的测试卷加载服务的CBT实现
    /// </summary>
    public class CBTDPTRPaperLoadService : ITRPaperLoadService
    {
        /// <summary>
        /// Source of the lookup directory list; it is queried again on every LoadTRPaperBySID call
        /// rather than cached here.
        /// </summary>
        private ITRPaperLookupPathCollection trPaperLookupPathCollection;

        public CBTDPTRPaperLoadService(ITRPaperLookupPathCollection trPaperLookupPathCollection)
        {
            this.trPaperLookupPathCollection = trPaperLookupPathCollection;
        }

        protected ITRPaperLookupPathCollection GetTRPaperLookupPathCollection()
        {
            return trPaperLookupPathCollection;
        }

        #region 考施测服务中的测试卷加载服务的CBT实现

        protected bool InitPaperData(TRPaper paper, IEnumerable<string> paperLookupDirPaths)
        {
            //FS测试卷包目录路径属性
            PaperDataPackageDirPath paperDataPackageDirPath = PaperDataPackageDirPath.Lookup(paper.SID, paperLookupDirPaths);

            // No package for paper.SID in any lookup directory: the paper is left untouched and
            // nothing is registered.
            if (paperDataPackageDirPath == null)
            {
                return false;
            }

            //保存数据包路径到注册表
            PaperDataPackageDirPathRegistry.GetInstance().SavePaperPackageDirPath(paperDataPackageDirPath);

            // The path was registered on the line above, before the paper is initialized, so it
            // stays recorded even if initializing from the directory throws.
            ITestingPaperPackageDirectory paperPackageDirectory = new FSTestingPaperPackageDirectory(paperDataPackageDirPath.DirPath);

            TRPaper.InitDataFromDirectory(paper, paperPackageDirectory);

            return true;
        }

        public TRPaper LoadTRPaperBySID(string paperSID)
        {
            var lookupDirectories = GetTRPaperLookupPathCollection().GetTestingRunPaperLookupDirPaths();

            PaperDataPackageDirPath paperDataPackageDirPath = PaperDataPackageDirPath.Lookup(paperSID, lookupDirectories);

            // No package directory found for the SID is a soft miss and returns null.
            if (paperDataPackageDirPath == null)
            {
                return null;
            }

            TRPaper paper = TRPaper.LoadFromFSDirectory(paperDataPackageDirPath.DirPath);

            // A directory was found but yielded no paper: unlike the miss above, this throws
            // KeyNotFoundException carrying the SID.
            if (paper == null)
            {
                throw new KeyNotFoundException(string.Format("paperSID:{0}", paperSID));
            }

            return paper;
        }

        #endregion
    }
}
