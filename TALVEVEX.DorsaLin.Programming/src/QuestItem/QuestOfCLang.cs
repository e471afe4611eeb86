/*
 * Scores one programming question by walking its scoring groups in order. Each group names an
 * answer file under the candidate directory. Every scoring point in the group scores that file
 * against the question resources, and the point scores are added up into the final score.
 * Per-point details go into a report, with a separator line before each group, and the
 * four-argument overload also builds a separate error report. A failure in one point is logged and
 * never stops the other points. GetAnswerStateDetermine reuses the same groups to list the
 * distinct files a candidate's answer must contain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using TALVEVEX.DorsaLin.AnswerState;

namespace TALVEVEX.DorsaLin.Programming.QuestItem
{
    /// <summary>
    /// C语言普通题，计算试题时使用此类
    /// </summary>
    public class QuestOfCLang : Quest
    {

        #region ILogger 成员
        /// <summary>
        /// 获取或设置一个值，该值表示上下文关联的ILogger 对象。
        /// </summary>
        private Log.ILogger log = LoggerClient.GetLogger("QuestOfCLang");
       
        #endregion

        /// <summary>
        /// 初始化当前类的实例
        /// </summary>
        public QuestOfCLang()
        {

        }
       

        #region Quest 成员

        /// <summary>
        /// 计算当前试题的最终得分
        /// </summary>
        /// <param name="filePath">生成报表存放目录</param>
        /// <param name="questResourcePath">试题模版的存储路径</param>
        /// <param name="description">试题计算得分时的详细描述信息</param>
        /// <returns>最终得分</returns>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            description = "";
            // A null or empty directory ends scoring at once with a score of zero and a message,
            // before any group is looked at.
            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0.00;
            }
            double finalScore = 0.00; //总分
            StringBuilder strBuilder = new StringBuilder();
            int count = 0;
            // Groups are taken in list order, and count is the 1-based group number that appears
            // only in log messages.
            foreach (ScorePointGroup spGroup in SpGroupLst)
            {
                count++;

                // The answer file is the group's FileName under filePath. When it does not exist,
                // the group gets a note in the report and is skipped, so none of its points add
                // anything.
                string resultFile = Path.Combine(filePath, spGroup.FileName);
                strBuilder.AppendLine("%#@@#%");
                if (string.IsNullOrEmpty(resultFile) || !File.Exists(resultFile))
                {
                    strBuilder.AppendLine("作答文件'" + resultFile + "'不存在，评分继续！");
                    log.Error("作答文件'" + resultFile + "'不存在，评分继续！");
                    continue;
                }
                //最小评分单元，e.g.题型=VB程序，题库设置分数为30分，评分规则中设置一个评分文件存在
                //值为10分，文件结构与标准答案相符值为5分，程序输出结果与标准答案相符，值为15分。则计算分数时
                //把评分规则中的描述转化为对象，每条评分规则作为一个ScorePointDefine对象统一存放到SpGroupLst中（集合中的
                //对象顺序需与评分规则中顺序一致。）在计算分值时顺序执行
                int orderCount = 0;
                foreach (IScorePointDefine score in spGroup.ScorePointDefineLst)
                {
                    orderCount++;
                    try
                    {
                        // The score is added before the details are appended, so a point whose
                        // GetScore throws adds neither score nor details. The exception is logged
                        // and the next point is still scored.
                        finalScore += score.GetScore(resultFile, questResourcePath);
                        strBuilder.AppendLine(score.GetScoreDetails());
                    }
                    catch (IllegalMarkParamException ill)
                    {
                        log.Info("第'" + count + "'组,第" + orderCount.ToString() + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + ill.Msg);
                    }
                    catch (Exception e)
                    {
                        log.Error("第'" + count + "'组,第" + orderCount.ToString() + "'个评分点评分时发生异常。详细信息：'" + e.Message + "'");
                    }
                }
            }
            // The report holds one separator line per group, each followed by either that group's
            // missing-file note or its point details.
            description = strBuilder.ToString();
            return finalScore;
        }

        /// <summary>
        /// 计算当前试题的最终得分
        /// </summary>
        /// <param name="filePath">生成报表存放目录</param>
        /// <param name="questResourcePath">试题模版的存储路径</param>
        /// <param name="descAll">试题计算得分时的详细描述信息</param>
        /// <param name="descError"> 试题计算得分时的错误描述信息</param>
        /// <returns>最终得分</returns>
        public override double CalcFinalScore(string filePath, string questResourcePath, out string descAll, out string descError)
        {
            descAll = "";
            descError = "";
            // On an empty directory both outputs carry the same message and the score is zero.
            if (string.IsNullOrEmpty(filePath))
            {
                descAll = "文件路径为空！";
                descError = descAll;
                return 0.00;
            }
            double finalScore = 0.00; //总分
            StringBuilder strBuilder = new StringBuilder();
            StringBuilder strError = new StringBuilder();
            string strTemp = "";		//存放前面生成错误描述用
            string filePathTemp = "";
            int count = 0;
            foreach (ScorePointGroup spGroup in SpGroupLst)
            {
                count++;

                string resultFile = Path.Combine(filePath, spGroup.FileName);
                strBuilder.AppendLine("%#@@#%");
                // A missing answer file is written to both the full report and the error report,
                // and the group's points are skipped.
                if (string.IsNullOrEmpty(resultFile) || !File.Exists(resultFile))
                {
                    strBuilder.AppendLine("作答文件'" + resultFile + "'不存在，评分继续！");
                    strError.AppendLine("作答文件'" + resultFile + "'不存在，评分继续！");
                    log.Error("作答文件'" + resultFile + "'不存在，评分继续！");
                    continue;
                }
                //最小评分单元，e.g.题型=VB程序，题库设置分数为30分，评分规则中设置一个评分文件存在
                //值为10分，文件结构与标准答案相符值为5分，程序输出结果与标准答案相符，值为15分。则计算分数时
                //把评分规则中的描述转化为对象，每条评分规则作为一个ScorePointDefine对象统一存放到SpGroupLst中（集合中的
                //对象顺序需与评分规则中顺序一致。）在计算分值时顺序执行
                int orderCount = 0;
                ScoringConst constScore = new ScoringConst();
                strTemp = "";
                foreach (IScorePointDefine score in spGroup.ScorePointDefineLst)
                {
                    orderCount++;
                    try
                    {
                        //累加试题总分
                        finalScore += score.GetScore(resultFile, questResourcePath);
                        // Details always go to the full report. They are copied to the error
                        // report only when OfficeScoringUtils.IsRight rejects this point's details.
                        strBuilder.AppendLine(score.GetScoreDetails());
                        if (!OfficeScoringUtils.IsRight(score.GetScoreDetails()))
                        {
                            strError.AppendLine(score.GetScoreDetails());
                        }
                    }
                    catch (IllegalMarkParamException ill)
                    {
                        // An IllegalMarkParamException puts its message into both reports, with no
                        // line break in the error report, and scoring moves on to the next point.
                        // strTemp is left unchanged.
                        log.Info("第'" + count + "'组,第" + orderCount + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + ill.Msg);
                        strBuilder.AppendLine(ill.Msg);
                        strError.Append(ill.Msg);
                        continue;
                    }
                    catch (Exception e)
                    {
                        // Any other exception becomes a zero-score error line that is kept in
                        // strTemp, written with a blank line to both reports, and logged together
                        // with its stack trace.
                        string errMsg = "第'" + count + "'组,第" + orderCount + "'个评分点评分时发生异常。详细信息：'" + e.Message + "'";

                        strTemp = "【错误】---得分为：0   " + errMsg;

                        strBuilder.AppendLine(strTemp);
                        strBuilder.AppendLine();

                        strError.AppendLine(strTemp);
                        strError.AppendLine();

                        log.Error(errMsg);
                        log.Error(e.StackTrace);
                    }
                }
                // After all points of a group, strTemp is appended once more to both reports,
                // followed by blank lines. If no point of this group has failed it is still the empty
                // string, so only the blank lines are added.
                strBuilder.AppendLine(strTemp);
                strBuilder.AppendLine("\r\n");

                strError.AppendLine(strTemp);
                strError.AppendLine("\r\n");
            }
            descAll = strBuilder.ToString();
            descError = strError.ToString();
            return finalScore;
        }

        /// <summary>
        /// 计算当前试题在考生考试文件目录中的必备文件
        /// </summary>
        /// <param name="ksPath">试题模版的存储路径</param>
        /// <param name="questResourcePath">生成报表存放目录</param>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public override WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath,
                                                                            string fileName)
        {
            WELSAVIO12MKAnswerStateDetermine ansStateDetermine = new WELSAVIO12MKAnswerStateDetermine();

            //计算当前试题在考生考试文件目录中的必备文件
            List<string> fileList = new List<string>();
            string fileNameKey = "";
            string[] filesLists;

            //计算当前试题在考生考试文件目录中的必备文件
            foreach (ScorePointGroup spGroup in SpGroupLst)
            {
                // A group without DetermineFile needs only its own answer file. Otherwise
                // DetermineFile holds several names joined by "####", and empty pieces are
                // dropped; for example "a.xls####a.xlr" gives a.xls and a.xlr.
                if (string.IsNullOrWhiteSpace(spGroup.DetermineFile))
                {
                    filesLists = new string[] { spGroup.FileName };
                }
                else
                {
                    filesLists = spGroup.DetermineFile.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);
                }

                foreach (string i in filesLists)
                {
                    // Names are trimmed and compared without regard to case, so "A.XLS" from a
                    // later group is not added a second time. fileList only tracks the names
                    // already passed to AddFileEntry.
                    fileNameKey = i.Trim();
                    //如果在初始化集合对象时不包含相同的文件，防止如下情形：
                    //如第一组试题中的EXCEL92-2对应文件似乎*.xls和*.xlr
                    //第二组EXCEL92-8对应文件似乎*.xls
                    //如果不包含同样的文件则将文件名加入集合中
                    if (!fileList.Contains(fileNameKey, StringComparer.OrdinalIgnoreCase))
                    {
                        fileList.Add(fileNameKey);
                        ansStateDetermine.AddFileEntry(fileNameKey);
                    }
                }
            }
            return ansStateDetermine;
        }
        #endregion
    }
}
