/*
 * Grades one operation-and-network question and lists the answer files and folders it uses.
 * CalcFinalScore visits every score point in every group in SpGroupLst. Each point is checked
 * against the group's file under the candidate path, and the scores and detail lines are added up.
 * GetAnswerStateDetermine reads each group's "####"-separated file and folder lists. GetArrayItems
 * trims them and drops repeats.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.DorsaLin.AnswerState;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.Welsavio12Quest;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.QuestItem
{
    public class QuestOfOperNet : Quest
    {
        private readonly ILogger log = LoggerClient.GetLogger("QuestOfOperNet");

        /// <summary>
        /// 计算最终得分
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="questResourcePath"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            // description is assigned before any return, as the out parameter requires.
            description = string.Empty;
            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0;
            }
            var result = 0.0;
            StringBuilder sbDescription = new StringBuilder();
            int indexOfGroup = 0;
            foreach (ScorePointGroup scorePointGroup in SpGroupLst)
            {
                indexOfGroup++;
                // Each group names its own target inside the candidate folder. For example,
                // filePath D:\ks with FileName "mail.eml" gives D:\ks\mail.eml.
                string targetFilePath = Path.Combine(filePath, scorePointGroup.FileName);
                //循环评分组中的各评分点
                int indexOfScorePoint = 0;
                foreach (IScorePointDefine scorePointDefine in scorePointGroup.ScorePointDefineLst)
                {
                    indexOfScorePoint++;
                    // A point that throws adds no score and no detail line, and grading goes on
                    // with the next point. For example, points worth 2 and 3 where the second
                    // throws give 2.
                    try
                    {
                        result += scorePointDefine.GetScore(targetFilePath, questResourcePath);
                        sbDescription.AppendLine(scorePointDefine.GetScoreDetails());
                    }
                    catch (IllegalMarkParamException exp)
                    {
                        // Both counters start at 1, so the log names groups and points as a person
                        // counts them.
                        log.Info("第'" + indexOfGroup + "'组,第" + indexOfScorePoint.ToString() + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" +
                                 exp.Msg + "'");
                    }
                    catch (Exception exp)
                    {
                        log.Error("第'" + indexOfGroup + "'组,第" + indexOfScorePoint.ToString() + "'个评分点评分时发生异常。详细信息：'"+exp.Message+"'");
                    }
                }
            }
            description = sbDescription.ToString();
            return result;
        }


        /// <summary>
        /// Only SpGroupLst is read. Each group's DetermineFile entries become file entries and its
        /// JudgeAnswerFolder entries become directory entries.
        /// </summary>
        public override WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath, string fileName)
        {
            WELSAVIO12MKAnswerStateDetermine ntfResult = new WELSAVIO12MKAnswerStateDetermine();

            foreach (ScorePointGroup scorePointGroup in SpGroupLst)
            {
                var spPointLst = GetArrayItems(scorePointGroup.DetermineFile);
                
                foreach (var sp in spPointLst)
                {
                    ntfResult.AddFileEntry(sp);
                }
                var files = GetArrayItems(scorePointGroup.JudgeAnswerFolder);
                foreach (var file in files)
                {
                    ntfResult.AddDirectoryEntry(file);
                }
            }
            return ntfResult;
        }


        /// <summary>
        /// Splits on "####", trims each piece and keeps the first spelling of names that differ
        /// only in letter case. For example, "a.txt####A.TXT#### b.doc" gives a.txt and b.doc.
        /// </summary>
        private List<string> GetArrayItems(string src)
        {
            List<string> result = new List<string>();
            // A null, empty or whitespace-only list gives an empty result, so the loops above add
            // nothing.
            if (string.IsNullOrWhiteSpace(src))
            {
                return result;
            }
            string fileIdenty = "";
            var kk = src.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var k in kk)
            {
                if (string.IsNullOrEmpty(k))
                {
                    continue;
                }
                fileIdenty = k.Trim();
                // Contains with OrdinalIgnoreCase is a linear scan, so the time grows with the
                // square of the list length.
                if (!result.Contains(fileIdenty, StringComparer.OrdinalIgnoreCase))
                {
                    result.Add(fileIdenty);
                }
            }
            return result;
        }
    }
}
