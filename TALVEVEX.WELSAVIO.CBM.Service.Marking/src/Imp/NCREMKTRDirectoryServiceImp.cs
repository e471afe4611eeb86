using System;
using TelleRio.Biz.Contract.Directory.Testing.Package;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 负责获取TelleRio CBT考试的试卷数据包目录的实现
    /// </summary>
    public class NCREMKTRDirectoryServiceImp : INCREMKTRDirectoryService, ITestingPaperPackageDirectoryProvider
    {
        public NCREMKTRDirectoryServiceImp( )
        {
        }

        #region INCREMKTRDirectoryService 成员

        /// <summary>
        /// Only paperSID picks the directory; assessmentSID is ignored. The asserted path is
        /// checked in debug builds only, so a release build returns null for an unregistered paperSID.
        /// </summary>
        public ITestingPaperPackageDirectory GetTestingPaperPackageDir( string assessmentSID, string paperSID )
        {
            TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage.PaperDataPackageDirPath dirPath
                = TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage.PaperDataPackageDirPathRegistry.GetInstance( ).GetPaperDataPackageDirPathByPaperSID( paperSID );

            System.Diagnostics.Debug.Assert( dirPath != null );
            if ( dirPath == null )
                return null;

            return new TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.FSTestingPaperPackageDirectory( dirPath.DirPath );
        }

        #endregion
        #region ITestingPaperPackageDirectoryProvider 成员

        public ITestingPaperPackageDirectory FindTestingPaperPackageDir( string paperSID )
        {
            return GetTestingPaperPackageDir( null, paperSID );
        }

        #endregion
    }
}
