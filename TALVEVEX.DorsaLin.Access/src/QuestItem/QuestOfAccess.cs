/*
 * Scores an Access answer by walking each ScorePointGroup in SpGroupLst. For each group it joins
 * the answer directory with the group's file name, sums the scores of that group's score point
 * defines and collects their detail text. A failing score point is logged and skipped, while a
 * failure around a whole group is logged and rethrown as ScoringFileErrorException. After each
 * group, whatever its outcome, AccessAppMng.CloseAccessApp runs and the process name MSACCESS is
 * passed to SysUtils.KillProcess. A second method builds an answer state determiner that lists
 * each distinct answer file name once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.AnswerState;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.Welsavio12Quest;

namespace TALVEVEX.DorsaLin.Access.QuestItem
{
    /// <summary>
    ///     Access作答文件的空题解析条件与实体类
    /// </summary>
    public class QuestOfAccess : Quest
    {
        private readonly ILogger log = LoggerClient.GetLogger(typeof(QuestOfAccess).Name);


        /// <summary>
        /// 依据SpGroupLst的定义，调用各下属评分点的评分函数，
        /// 完整清晰地返回与客户端的交互信息
        /// </summary>
        /// <param name="filePath">文件所在目录</param>
        /// <param name="questResourcePath">试题资源路径</param>
        /// <param name="description">返回与客户端的交互信息</param>
        /// <returns>返回试题的最终得分</returns>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            description = string.Empty;
            // A null or empty directory ends scoring at once with a message and a score of 0.
            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0;
            }
            double sumScore = 0;//计算整题总分
            var sb = new StringBuilder();
            int count = 0;
            // Groups are scored in list order; count and orderCount are 1-based positions used
            // only in log messages.
            foreach (ScorePointGroup gp in SpGroupLst)
            {
                count++;
                var fileName = "";
                try
                {
                    fileName = Path.Combine(filePath, gp.FileName);
                    // The separator line is written for each group before the file check, so a
                    // missing file still gets its own section in the description.
                    sb.AppendLine("%#@@#%");
                    if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                    {
                        sb.AppendLine("作答文件'" + fileName + "'不存在，评分继续！");
                        // The continue still runs the finally block, so cleanup happens for
                        // skipped groups too. Example: with two groups, the first file missing and
                        // the second having points that score 2 and 3, the result is 5 and the
                        // first section holds only the missing-file message.
                        continue;
                    }
                    int orderCount = 0;
                    foreach (IScorePointDefine pd in gp.ScorePointDefineLst)
                    {
                        orderCount++;
                        try
                        {
                            //输出评分过程的中间结果
                            sumScore += pd.GetScore(fileName, questResourcePath);
                            sb.AppendLine(pd.GetScoreDetails());
                        }
                        catch (IllegalMarkParamException e)
                        {
                            log.Info("第'" + count + "'组,第" + orderCount + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + e.Msg);
                        }
                        catch (Exception e)
                        {
                            log.Error("第'" + count + "'组,第" + orderCount + "'个评分点评分时发生异常。详细信息：'" + e.Message + "'");
                        }
                    }                    
                }
                catch (Exception e)
                {
                    log.Error("文件'" + fileName + "'评分时发生异常，详细信息如下：" + e.StackTrace);
                    // Only errors outside the per-point try reach here, and they abort scoring of
                    // the whole question instead of moving to the next group.
                    throw new ScoringFileErrorException(fileName, e.Message);
                }
                finally
                {
                    // Runs after every group, whether it was scored, skipped or failed.
                    AccessAppMng.CloseAccessApp();
                    killMsAccessProcess();
                }
            }
            description = sb.ToString();
            return sumScore;
        }

        private  void killMsAccessProcess()
        {
            const string proName = "MSACCESS";
            SysUtils.KillProcess(proName);
        }

        /// <summary>
        ///     依据解析的评分Xml文件中条件节点元素，获取每个作答文件所创建的各评分点关键对象属性值
        /// </summary>
        /// <param name="ksPath">作答文件路径</param>
        /// <param name="questResourcePath">评分资源文件路径</param>
        /// <param name="fileName">作答文件名</param>
        /// <returns>返回的评分判定器对象</returns>
        public override WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath,
                                                                              string fileName)
        {
            var asd = new WELSAVIO12MKAnswerStateDetermine();
            var filenameList = new List<string>();
            string fn = "";
            foreach (ScorePointGroup sg in SpGroupLst)
            {
                fn = sg.FileName.Trim();
                // Names are trimmed before the case-insensitive check, so ' Exam.accdb' and
                // 'EXAM.ACCDB' in two groups give one entry, 'Exam.accdb', keeping the first
                // spelling.
                if (!filenameList.Contains(fn, System.StringComparer.OrdinalIgnoreCase))
                {
                    filenameList.Add(fn);
                    asd.AddFileEntry(fn);
                }
            }
            return asd;
        }
    }
}
