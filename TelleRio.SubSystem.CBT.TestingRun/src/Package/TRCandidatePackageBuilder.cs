/*
 * Builds a candidate data package for one assessment. Build sets a temporary directory under the
 * output directory. CreateTempPackageDir then writes the assessment and each paper there, creates
 * empty item, page, resource, display-view and library directories, and records in a PathMapping
 * which paper data directory each one stands for. PackagingTempPackageDir passes the temp
 * directory and that mapping to FSPackaging. That call produces the package in a folder named
 * after the assessment SID and saves its divide list beside it. The temp directory is deleted in a
 * finally block, and each step reports progress through MessageNotifing.
 */
using System;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Model.Item;
using TelleRio.Infrastructure.DataType;
using TelleRio.Support.Functions;
using TelleRio.Support.Packaging;
using TelleRio.Support.Packaging.Division;
using TelleRio.Support.Packaging.Util;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;

namespace TelleRio.SubSystem.CBT.TestingRun.Package
{
    public class TRCandidatePackageBuilder
    {
        /// <summary>
        /// Name of the scratch folder created inside the output directory during Build.
        /// </summary>
        private static readonly String DIR_NAME_OUTPUT_TEMP = "_Temp";
        private TRAssessment assessment;
        private IPaperDataPackageDirPathCollection paperPackageDirPaths;
        private String dataPackageName;
        private String dataPackageDivideListName;
        private int dataPackageDivideSegmentCount;
        private String dataPackageOutputDirPath;
        /// <summary>
        /// Set only while Build runs and reset to null afterwards. The protected helpers rely on
        /// it, so they only work when called from Build.
        /// </summary>
        private String dirPath_output_temp;

        public event EventHandler<ObjectEventArgs<String>> MessageNotifing;
        protected void OnMessageNotifing(ObjectEventArgs<String> e)
        {
            // With no subscribers the message is dropped.
            if (null != MessageNotifing) { MessageNotifing(this, e); }
        }
        protected void WriteMessage(String message)
        {
            OnMessageNotifing(new ObjectEventArgs<string>(message) );
        }

        /// <summary>
        /// The output path is assigned straight to the field, so it skips the empty check that the
        /// DataPackageOutputDirPath setter applies.
        /// </summary>
        public TRCandidatePackageBuilder(
            TRAssessment assessment, 
            IPaperDataPackageDirPathCollection paperPackageDirPaths, 
            String dataPackageName,
            String dataPackageDivideListName,
            String dataPackageOutputDirPath)
        {
            this.Assessment = assessment;
            this.PaperPackageDirPaths = paperPackageDirPaths;
            this.DataPackageName = dataPackageName;
            this.DataPackageDivideListName = dataPackageDivideListName;
            // One segment unless changed through the property before Build.
            this.DataPackageDivideSegmentCount = 1;
            this.dataPackageOutputDirPath = dataPackageOutputDirPath;
        }

        public TRAssessment Assessment
        {
            get { return assessment; }
            protected set 
            {
                // The assessment is required because Build reads its SID and papers. The setter is
                // protected, so it is fixed after construction.
                if (null == value) { throw new ArgumentNullException(); }
                this.assessment = value; 
            }
        }

        public IPaperDataPackageDirPathCollection PaperPackageDirPaths
        {
            get { return paperPackageDirPaths; }
            set { 
                if (null == value) { throw new ArgumentNullException(); }
                paperPackageDirPaths = value; 
            }
        }



        public String DataPackageName
        {
            get { return dataPackageName; }
            set 
            {
                // An empty string is rejected the same way as null.
                if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException(); }
                dataPackageName = value; 
            }
        }

        public String DataPackageDivideListName
        {
            get { return dataPackageDivideListName; }
            set 
            {
                if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException(); }
                dataPackageDivideListName = value; 
            }
        }

        public int DataPackageDivideSegmentCount
        {
            get { return dataPackageDivideSegmentCount; }
            set 
            {
                // Values below 1 are clamped: 0 or -3 become 1, and 4 stays 4.
                dataPackageDivideSegmentCount = value < 1 ? 1 : value; 
            }
        }

        public String DataPackageOutputDirPath
        {
            get { return dataPackageOutputDirPath; }
            set 
            {
                if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException(); }
                dataPackageOutputDirPath = value; 
            }
        }
        

        /// <summary>
        /// Must run after CreateTempPackageDir, because FSPackaging reads the temp directory and
        /// the mapping built there. The divide list is written only after Packaging returns it,
        /// into the package folder under DataPackageDivideListName.
        /// </summary>
        protected void PackagingTempPackageDir(String packagingDirPath, PathMapping pathMapping)
        {
            String dataPackageDivideListFilePath = System.IO.Path.Combine(packagingDirPath, this.DataPackageDivideListName);

            FSPackaging fsp = new FSPackaging();
            WriteMessage("开始Packaging");
            DataPackageDivideList dpdList = fsp.Packaging(this.dirPath_output_temp, packagingDirPath, this.DataPackageName, this.DataPackageDivideSegmentCount, pathMapping);
            WriteMessage("结束Packaging");
            WriteMessage("开始SaveToFile");
            DataPackageDivideList.SaveToFile(dataPackageDivideListFilePath, dpdList);
            WriteMessage("结束SaveToFile");
        }

        /// <summary>
        /// Lays out the temp package and returns the mapping from each created temp directory to
        /// its source directory in the paper's data package.
        /// </summary>
        protected PathMapping CreateTempPackageDir()
        {
            PathMapping pm = new PathMapping();

            //Aseesement
            ITestingPackageDirectory tpDir = new FSTestingPackageDirectory(this.dirPath_output_temp, IdentifierFormatterDigest.GetInstance());
            WriteMessage("开始SaveAssessment");
            // The assessment is saved once, in its full transfer form, before any paper.
            tpDir.SaveAssessment(this.assessment.SID, TRAssessment.ToTransferAssessmentWithAll(this.assessment));
            WriteMessage("结束SaveAssessment");
            foreach (TRPaper paper in this.assessment.Papers)
            {
                WriteMessage(String.Format("开始SavePaper  PaperSID:{0}", paper.SID));
                //Item, Page, Paper       

                PaperDataPackageDirPath paperDataPackageDirPath = this.PaperPackageDirPaths.GetPaperDataPackageDirPathByPaperSID(paper.SID);

                FSTestingPaperPackageDirectoryInfo dataPaperDirInfo = new FSTestingPaperPackageDirectoryInfo(paperDataPackageDirPath.DirPath);

                ITestingPaperPackageDirectory paperDir = tpDir.GetTestingPaperPackageDirectory(assessment.SID, paper.SID);

                TestingPaperPackageDirectoryInfoBase tppDirInfo = paperDir.GetTestingPaperPackageDirectoryInfo();

                WriteMessage("开始SaveToDirectory");
                // Writes the paper's own definition into its temp directory. The item, page and
                // other directories below are only created empty.
                TRPaper.SaveToDirectory(paper, paperDir);
                WriteMessage("结束SaveToDirectory");

                WriteMessage("开始CopyItems");
                // No item files are copied here. Each item gets an empty temp directory, and pm
                // records that it maps to the item's directory in the paper data package, for
                // FSPackaging to use.
                foreach (Item item in paper.ItemPool.GetAllItems())
                {
                    String dataDirPath = dataPaperDirInfo.GetItemDirPath(item.SID);
                    String tempDirPath = tppDirInfo.GetItemDirPath(item.SID);
                    DirectoryHelper.CreateDirectory(tempDirPath);

                    pm.AddMappingPath(tempDirPath, dataDirPath);
                }
                WriteMessage("结束CopyItems");

                WriteMessage("开始CopyPages");
                // Pages follow the same pattern as items: an empty temp directory per page, mapped
                // to the page's data directory.
                foreach (Biz.Model.Paper.Page.PageBase pageBase in paper.PaperPage.GetPageSet().EnumPages())
                {
                    String dataDirPath = dataPaperDirInfo.GetPageDirPath(pageBase.SID);
                    String tempDirPath = tppDirInfo.GetPageDirPath(pageBase.SID);
                    DirectoryHelper.CreateDirectory(tempDirPath);

                    pm.AddMappingPath(tempDirPath, dataDirPath);
                }
                WriteMessage("结束CopyPages");

                WriteMessage("开始CopyResources");
                // Resources, display views and libraries are handled once per paper rather than
                // per entry, with one mapped directory each.
                String dataResourcesDirPath = dataPaperDirInfo.GetResourcesDirPath();
                String tempResourcesDirPath = tppDirInfo.GetResourcesDirPath();
                DirectoryHelper.CreateDirectory(tempResourcesDirPath);

                pm.AddMappingPath(tempResourcesDirPath, dataResourcesDirPath);
                WriteMessage("结束CopyResources");

                WriteMessage("开始CopyDisplayViews");
                String dataDisplayViewsDirPath = dataPaperDirInfo.GetDisplayViewsDirPath();
                String tempDisplayViewsDirPath = tppDirInfo.GetDisplayViewsDirPath();
                DirectoryHelper.CreateDirectory(tempDisplayViewsDirPath);

                pm.AddMappingPath(tempDisplayViewsDirPath, dataDisplayViewsDirPath);
                WriteMessage("结束CopyDisplayViews");

                WriteMessage("开始CopyLibraries");
                String dataLibrariesDirPath = dataPaperDirInfo.GetLibrariesDirPath();
                String tempLibrariesDirPath = tppDirInfo.GetLibrariesDirPath();
                DirectoryHelper.CreateDirectory(tempLibrariesDirPath);

                pm.AddMappingPath(tempLibrariesDirPath, dataLibrariesDirPath);
                WriteMessage("结束CopyLibraries");


                WriteMessage(String.Format("结束SavePaper  PaperSID:{0}", paper.SID));
            }
            WriteMessage("结束SaveAssessment");
            return pm;
        }

        /// <summary>
        /// Clearing the field after deletion keeps a later helper call from reusing the removed
        /// path.
        /// </summary>
        protected void DeleteTempPackageDir()
        {
            FileHelper.DeleteDir(this.dirPath_output_temp);
            this.dirPath_output_temp = null;
        }

        /// <summary>
        /// Worked example: output directory "out" and assessment SID "A1" give the temp directory
        /// "out/_Temp", the package directory "out/A1" and the divide list at
        /// "out/A1/&lt;DataPackageDivideListName&gt;".
        /// </summary>
        public TRCandidatePackageBuildResult Build()
        {
            this.dirPath_output_temp = System.IO.Path.Combine(this.DataPackageOutputDirPath, DIR_NAME_OUTPUT_TEMP);

            String dataPackageDirPath;
            try
            {
                WriteMessage("开始CreateTempPackageDir");
                PathMapping pathMapping = CreateTempPackageDir();
                WriteMessage("结束CreateTempPackageDir");

                WriteMessage("开始PackagingTempPackageDir");
                dataPackageDirPath = System.IO.Path.Combine(this.DataPackageOutputDirPath, assessment.SID);
                PackagingTempPackageDir(dataPackageDirPath, pathMapping);
                WriteMessage("结束PackagingTempPackageDir");
            }
            finally
            {
                WriteMessage("开始DeleteTempPackageDir");
                DeleteTempPackageDir();
                WriteMessage("结束DeleteTempPackageDir");
            }

            // The result carries only the package directory path.
            TRCandidatePackageBuildResult result = new TRCandidatePackageBuildResult();
            result.DataPackageDirPath = dataPackageDirPath;
            return result;
        }
    }
}
