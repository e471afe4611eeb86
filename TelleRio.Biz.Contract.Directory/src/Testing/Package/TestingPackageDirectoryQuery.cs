/*
 * Answers path lookups over a testing package directory. Each Find method fetches the package's
 * directory info, narrows it to one assessment's paper, and asks that paper for an item, page,
 * resource or display views path. A nested dictionary lets callers cache item folder paths under a
 * key built from the three SIDs. The query keeps no other state, so each call reflects the
 * directory info current at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;
using TelleRio.Biz.Model.Resource;
using System.Diagnostics;

namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public class TestingPackageDirectoryQuery
    {
        public TestingPackageDirectoryQuery(ITestingPackageDirectory testingPackageDirectory)
        {
            // Debug.Assert runs only in debug builds, so a null directory is not caught in release
            // builds and would fail later at the first lookup.
            Debug.Assert(testingPackageDirectory != null);

            this.TestingPackageDirectory = testingPackageDirectory;
        }

        ITestingPackageDirectory _TestingPackageDirectory;
        public ITestingPackageDirectory TestingPackageDirectory
        {
            get { return _TestingPackageDirectory; }
            protected set { _TestingPackageDirectory = value; }
        }

        protected TestingPackageDirectoryInfoBase GetTestingPackageDirectoryInfo()
        {
            return this.TestingPackageDirectory.GetDirectoryInfo();
        }


        /// <summary>
        /// Every Find method follows the same two steps: get the paper info for the assessment and
        /// paper SIDs, then ask it for one path. The assert only catches a missing paper in debug
        /// builds.
        /// </summary>
        public string FindItemDirPathByItemSID(string objAssessmentSID,string objPaperSID, string objItemSID)
        {
            TestingPackageDirectoryInfoBase dirInfo = this.GetTestingPackageDirectoryInfo();
            TestingPaperPackageDirectoryInfoBase paperDirInfo = dirInfo.GetAssessmentPaperDirInfo(objAssessmentSID, objPaperSID);
            Debug.Assert(paperDirInfo != null);

            return paperDirInfo.GetItemDirPath(objItemSID);
        }


        /// <summary>
        /// 缓存ItemDirPath的查找结果，以提升性能
        /// </summary>
        public class ItemDirPathDictionary : Dictionary<string, string>
        {
            /// <summary>
            /// Keeps the last four characters of a SID. For "AS20240001" it gives "0001". A SID
            /// shorter than four characters makes Substring throw, and a null SID throws too.
            /// </summary>
            private static string SummarySID(string sid)
            {
                return sid.Substring(sid.Length - 4);
            }

            /// <summary>
            /// Joins the three full SIDs with underscores. Assessment "X0012", paper "P0345"
            /// and item "I6789" give the key "X0012_P0345_I6789".
            /// </summary>
            private static string FormatKey(string assessmentSID, string paperSID, string itemSID)
            {
                return string.Format("{0}_{1}_{2}"
                    , assessmentSID
                    , paperSID
                    , itemSID);
            }

            public void AddItemDirPath(string assessmentSID, string paperSID, string itemSID, string itemDirPath)
            {
                var key = FormatKey(assessmentSID, paperSID, itemSID);
                // Dictionary.Add throws if the key is already present, so adding the same three
                // SIDs twice fails.
                this.Add(key, itemDirPath);
            }

            public string GetItemDirPath(string assessmentSID, string paperSID, string itemSID)
            {
                var key = FormatKey(assessmentSID, paperSID, itemSID);

                // Returns null rather than throwing when nothing has been cached for these SIDs.
                return this.ContainsKey(key) ? this[key] : null;
            }

            /// <summary>
            /// Compares the item SID with the item part at the end of each key and collects every
            /// matching path. For item "I6789", the key "X0012_P0345_I6789" matches.
            /// The order follows the dictionary's key enumeration.
            /// </summary>
            public List<string> GetItemDirPaths(string itemSID)
            {
                List<string> itemDirPaths = new List<string>();
                foreach (var key in this.Keys)
                {
                    if (key.EndsWith("_" + itemSID, StringComparison.Ordinal))
                    {
                        itemDirPaths.Add(this[key]);
                    }
                }

                return itemDirPaths;
            }

            /// <summary>
            /// Uses the same item test as GetItemDirPaths but stops at the first matching key.
            /// It returns null when no key matches.
            /// </summary>
            public string GetFirstItemDirPath(string itemSID)
            {
                foreach (var key in this.Keys)
                {
                    if (key.EndsWith("_" + itemSID, StringComparison.Ordinal))
                    {
                        return this[key];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Resolves a page folder through the same paper lookup as items.
        /// </summary>
        public string FindPageDirPathByPageSID(string objAssessmentSID, string objPaperSID, string objPageSID)
        {
            TestingPackageDirectoryInfoBase dirInfo = this.GetTestingPackageDirectoryInfo();
            TestingPaperPackageDirectoryInfoBase paperDirInfo = dirInfo.GetAssessmentPaperDirInfo(objAssessmentSID, objPaperSID);
            Debug.Assert(paperDirInfo != null);

            return paperDirInfo.GetPageDirPath(objPageSID);
        }

        /// <summary>
        /// The resource naming object is passed straight to the paper info, which decides the file
        /// path.
        /// </summary>
        public string FindResourcePathByResourceNaming(string objAssessmentSID, string objPaperSID, ResourceNamingBase objResourceNaming)
        {
            TestingPackageDirectoryInfoBase dirInfo = this.GetTestingPackageDirectoryInfo();
            TestingPaperPackageDirectoryInfoBase paperDirInfo = dirInfo.GetAssessmentPaperDirInfo(objAssessmentSID, objPaperSID);
            Debug.Assert(paperDirInfo != null);

            return paperDirInfo.GetResourcePath(objResourceNaming);
        }

        public string FindDisplayViewsDirPath(string objAssessmentSID, string objPaperSID)
        {
            TestingPackageDirectoryInfoBase dirInfo = this.GetTestingPackageDirectoryInfo();
            TestingPaperPackageDirectoryInfoBase paperDirInfo = dirInfo.GetAssessmentPaperDirInfo(objAssessmentSID, objPaperSID);
            Debug.Assert(paperDirInfo != null);

            return paperDirInfo.GetDisplayViewsDirPath();
        }




    }
}
