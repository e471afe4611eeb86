/*
 * Scores a MySQL question by walking every scoring point of every group in order. It sums the
 * points each GetScore call returns and collects each point's details into one description. It
 * also lists the distinct answer files the question needs, taken from each group's DetermineFile
 * or, failing that, its FileName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.AnswerState;
using TALVEVEX.DorsaLin.MySQL.MySQLCommon;

namespace TALVEVEX.DorsaLin.MySQL.QuestItem
{
    /// <summary>
    /// MySQL 题型
    /// </summary>
    public class QuestOfMySQL : Quest
    {
        ILogger log = LoggerClient.GetLogger("QuestOfAccess");

        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            description = string.Empty;
            // An empty or null candidate path scores 0 without visiting any scoring point.
            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0;
            }

            double finalScore = 0;
            StringBuilder allDescOfQuestLst = new StringBuilder();
            int groupCount = 0;
            // groupCount and scorePointCount are 1-based counters used only in log messages.
            foreach (ScorePointGroup spg in this.SpGroupLst)
            {
                groupCount++;
                int scorePointCount = 0;
                foreach (IScorePointDefine spd in spg.ScorePointDefineLst)
                {
                    scorePointCount++;
                    try
                    {
                        // Each point receives the candidate path and the group's FileName joined
                        // by '|'. Details are appended only after GetScore returns, so a point
                        // that throws adds no score.
                        finalScore += spd.GetScore((filePath + MySQLConst.FilePathAndConnStrSplitChar + spg.FileName), questResourcePath);
                        allDescOfQuestLst.AppendLine(spd.GetScoreDetails());                       
                    }
                    catch (IllegalMarkParamException imEx)
                    {
                        // An IllegalMarkParamException message is recorded in the description; any
                        // other exception is only logged and leaves no trace in the description.
                        allDescOfQuestLst.AppendLine(imEx.Msg);
                        log.Info("第'" + groupCount + "'组,第" + scorePointCount + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + imEx.Msg);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        log.Error("第'" + groupCount + "'组,第" + scorePointCount + "'个评分点评分时发生异常。详细信息：'" + ex.Message + "'");
                        continue;
                    }
                }
            }
            description = allDescOfQuestLst.ToString();
            return finalScore;
        }

        /// <summary>
        /// 获得本题型需要处理的文件列表：
        /// 遍历各评分点组，取其DetermineFile属性（以"####"分隔），如果DetermineFile为空，则用FileName属性的值代替，并去重，
        /// 然后添加到AnswerStateDetermine对象返回。
        /// </summary>
        /// <param name="ksPath"></param>
        /// <param name="questResourcePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath, string fileName)
        {
            WELSAVIO12MKAnswerStateDetermine determine = new WELSAVIO12MKAnswerStateDetermine();
            List<string> fileNameLst = new List<string>();
            string spDefFileName = "";
            // DetermineFile takes precedence over FileName. Entries are split on "####", trimmed,
            // and kept once each without regard to case, with the first spelling kept. For
            // example, "a.sql####A.SQL ####b.sql" gives a.sql and b.sql.
            foreach (ScorePointGroup spg in this.SpGroupLst)
            {
                string[] strArray;
                if (string.IsNullOrWhiteSpace(spg.DetermineFile))
                    strArray = new string[] { spg.FileName };
                else
                    strArray = spg.DetermineFile.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string s in strArray)
                {
                    spDefFileName = s.Trim();
                    if (!fileNameLst.Contains(spDefFileName, StringComparer.OrdinalIgnoreCase))
                    {
                        fileNameLst.Add(spDefFileName); 
                        determine.AddFileEntry(spDefFileName);
                    }                                          
                }
            }
            return determine;
        }
    }
}
