/*
 * Builds the file path for a candidate's manually marked answer image, grouping files into folders
 * named after the first two parts of the unit's ZGTParams. The target folder is created on the
 * way, so the returned path can be written to at once.
 */
using System.Diagnostics;
using System.IO;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKManualMarkImagePathServiceImp : INCREMKManualMarkImagePathService
    {
        public NCREMKManualMarkImagePathServiceImp()
        {
        }

        /// <summary>
        /// 导出人工评分答案路径
        /// 按项目组，评卷点，选题类型、考试考号、缩略图
        /// </summary>
        /// <param name="destDirPath"></param>
        /// <param name="markingCandidateUnitResult"></param>
        /// <returns></returns>
        #region INCREMKManualMarkImagePathService Members

        public string GetExportMarkingManualMarkImageFilePath(string destDirPath,
                                                              NCREMKCandidateUnitResult markingCandidateUnitResult)
        {
            Debug.Assert(markingCandidateUnitResult != null);

            // ZGTParams must hold at least two '|'-separated parts, and only the first two are
            // used; for "A7|2" under D the folder becomes D\A7\2.
            string[] unitSIDAndxztype = markingCandidateUnitResult.MKUnit.ZGTParams.Split(new char[] { '|' });
            NCREMKCandidate markingCandidate = markingCandidateUnitResult.GetMKCandidate();

            Debug.Assert(markingCandidate != null);
            //目录不存在的时候创建
            string unitDirPath = Path.Combine(destDirPath, unitSIDAndxztype[0], unitSIDAndxztype[1]);
            // CreateDirectory also builds any missing parent folders, so calling this method
            // prepares the folder on disk even though it only returns a path.
            if (!Directory.Exists(unitDirPath))
            {
                Directory.CreateDirectory(unitDirPath);
            }            
            // For TestCode 1001 and ZGTParams "A7|2" the name is 1001-A7-2.jpg, inside the folder
            // built above.
            string markingManualMarkImageFilePath = Path.Combine(unitDirPath,
                                                                 string.Format("{0}-{1}-{2}.jpg", 
                                                                 markingCandidate.TestCode, 
                                                                 unitSIDAndxztype[0], 
                                                                 unitSIDAndxztype[1]));

            return markingManualMarkImageFilePath;
        }
        #endregion
    }
}
