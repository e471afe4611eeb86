/*
 * Scores a Visual FoxPro question by walking its score-point groups: each group names an answer
 * file under the candidate folder, and each score point in the group adds its score and detail
 * text to a running total and report. A failing point is caught so the remaining points still
 * count. A second method collects the distinct files, compared case-insensitively, that decide
 * whether the question was answered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.AnswerState;
using System.IO;

namespace TALVEVEX.DorsaLin.VisualFoxPro.QuestItem
{
    public class QuestOfVfp : Quest
    {
        ILogger log = LoggerClient.GetLogger("QuestOfVfp");

        /// <summary>
        /// 计算最终得分
        /// </summary>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            // Set first so every early return still leaves the out parameter assigned.
            description = string.Empty;

            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0;
            }

            double ret = 0;

            var sb = new StringBuilder();

            int scorePointGroupIndex = 0;

            // scorePointGroupIndex and sIndex count from one and are used only in error messages
            // to locate the failing point.
            foreach (var ss in this.SpGroupLst)
            {
                scorePointGroupIndex++;

                string fileName = Path.Combine(filePath, ss.FileName);
                if (string.IsNullOrEmpty(fileName))
                {
                    sb.AppendLine("作答文件'" + fileName + "'为空！");
                }
                else
                {
                    int sIndex = 0;
                    string desc = "";
                    foreach (var s in ss.ScorePointDefineLst)
                    {
                        sIndex++;

                        try
                        {
                            // The score is added before the details line, so if GetScore throws,
                            // neither its points nor its details reach the result.
                            ret += s.GetScore(fileName, questResourcePath);
                            sb.AppendLine(s.GetScoreDetails());
                        }
                        catch (TALVEVEX.DorsaLin.CommonUtils.IllegalMarkParamException ex)
                        {
                            // Parameter errors are only logged at Info level and leave no trace in
                            // the returned description.
                            log.Info("第'" + scorePointGroupIndex + "'组,第" + sIndex.ToString() + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + ex.Msg);
                        }
                        catch (System.Exception ex)
                        {
                            // Other exceptions are logged as errors and also written into the
                            // description, followed by the stack trace and a blank line.
                            desc = "第'" + scorePointGroupIndex + "'组,第" + sIndex.ToString() + "'个评分点评分时发生异常。详细信息：'" + ex.Message + "'";
                            log.Error(desc);
                            sb.AppendLine(desc);
                            sb.AppendLine(ex.StackTrace);
                            sb.AppendLine();
                        }
                    }
                }
            }

            description = sb.ToString();
            return ret;
        }

        public override WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath, string fileName)
        {
            WELSAVIO12MKAnswerStateDetermine determine = new WELSAVIO12MKAnswerStateDetermine();
            List<string> lst = new List<string>();
            string file = "";

            foreach (var s in this.SpGroupLst)
            {
                string[] ss;
                if (string.IsNullOrWhiteSpace(s.DetermineFile))
                {
                    ss = new string[] { s.FileName };
                }
                else
                {
                    // A value such as "a.dbf####b.prg" yields two entries, and empty pieces are
                    // dropped.
                    ss = s.DetermineFile.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                }



                foreach (var f in ss)
                {
                    file = f.Trim();
                    // Trimmed names are compared ignoring case, so "A.DBF" and "a.dbf" add only
                    // one entry.
                    if (!lst.Contains(file, StringComparer.OrdinalIgnoreCase))
                    {
                        lst.Add(file);
                        determine.AddFileEntry(file);
                    }
                }
            }


            return determine;
        }
    }
}
