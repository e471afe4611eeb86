/*
 * Models one question as identifiers plus a list of score point groups, and scores a candidate's
 * answer folder against them. CalcFinalScore walks the groups in order, resolves each group's
 * answer file under the given folder, and adds up what every score point definition in that group
 * returns for that file and the resource path. It also collects each point's detail text into the
 * description. A missing file adds a message and contributes nothing. An exception from one point
 * is logged and skipped, so the remaining points still count. The second overload and the two
 * engine getters are thin defaults that subclasses can override.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using TALVEVEX.DorsaLin.Log;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.AnswerState;

namespace TALVEVEX.DorsaLin.Welsavio12Quest
{
    /// <summary>
    /// 表示一个题目的业务实体类
    /// </summary>
    public class Quest
    {
        
        // 日志对象
        ILogger log = LoggerClient.GetLogger("Quest");

        #region 以下是Quest类对象的属性部分
        private string questPkID;
        /// <summary>
        /// 题目SubjectID，题库数据库内题库信息表的主键。一份试卷的所有题目的SubjectID都是相同的。
        /// </summary>
        public string QuestPkID {
            get { return questPkID; }
            set { questPkID = value; }
        }

        private string questCode;
        /// <summary>
        /// 题库中此题的题号。
        /// 单题题目的题号是100000II。
        /// 两题的题号是200000II。
        /// 三题的题号是300000II。
        /// 四题的题号是400000II。
        /// </summary>
        public string QuestCode
        {
            get { return questCode; }
            set { questCode = value; }
        }

        private string subjectType;
        /// <summary>
        /// 学科类型。
        /// </summary>
        public string SubjectType {
            get { return subjectType; }
            set { subjectType = value; }
        }

        /// <summary>
        /// CalcFinalScore iterates this list directly, so it must be set before scoring, and an
        /// empty list yields a score of 0 with an empty description.
        /// </summary>
        private List<ScorePointGroup> spGroupLst;
        /// <summary>
        /// 评分规则组列表；或者评分点组列表。一个组对应一个知识点。
        /// </summary>
        public List<ScorePointGroup> SpGroupLst
        {
            get { return spGroupLst; }
            set { spGroupLst = value; }
        }

        /// <summary>
        /// Only stored here and never read during scoring.
        /// </summary>
        private string judgeAnswerFiles;
        /// <summary>
        /// 判卷作答范例文件名。文件名之间使用逗号分隔。
        /// 评分标准的迭代改进过程中需要使用到这些范本。
        /// </summary>
        public string JudgeAnswerFiles
        {
            get { return judgeAnswerFiles; }
            set { judgeAnswerFiles = value; }
        }

        private string version;
        /// <summary>
        /// 题库版本。
        /// </summary>
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        #endregion

        /// <summary>
        /// 计算题目的得分值。
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="questResourcePath">题目资源路径，题目的资源文件不允许作答者修改。</param>
        /// <param name="description">返回题目评分的详细情况</param>
        /// <returns>标准评分引擎给出的分数</returns>
        public virtual double CalcFinalScore(string filePath, string questResourcePath, out string description)
        {
            // The out parameter is assigned first because the early return below must leave it
            // set.
            description = "";

            // An empty path stops before any group is touched and yields 0 with an explanatory
            // message.
            if (string.IsNullOrEmpty(filePath))
            {
                description = "文件路径为空！";
                return 0.0;
            }
            double thisQuestFinalMark = 0.0;
            // Gathers one line per scored point or per skipped file, in group order.
            StringBuilder thisQuestDesc = new StringBuilder();
            // groupNo and pointNo are 1-based counters used only to locate failures in log
            // messages.
            int groupNo = 0;
            foreach (ScorePointGroup spGroup in SpGroupLst)
            {
                groupNo++;
                // By the usual Path.Combine rules, a rooted group FileName replaces filePath
                // rather than being appended to it.
                string answerFileName = Path.Combine(filePath, spGroup.FileName);
                if (string.IsNullOrEmpty(answerFileName))
                {
                    //如果考生的答卷文件不存在则为此题目的该文件判0分。
                    thisQuestDesc.AppendLine("作答文件'" + answerFileName + "'为空！");
                    continue;
                }
                // A missing file makes the whole group score 0: the loop moves to the next group
                // and records only the message.
                if (!File.Exists(answerFileName))
                {
                    //如果考生的答卷文件不存在则为此题目的该文件判0分。
                    thisQuestDesc.AppendLine("作答文件'" + answerFileName + "'不存在！");
                    continue;
                }
                // Reset for each group, so point numbering restarts at 1 within every group.
                int pointNo = 0;
                foreach (IScorePointDefine spDefine in spGroup.ScorePointDefineLst)
                {
                    pointNo++;
                    try
                    {
                        // The score is added before the details are read. If GetScore throws,
                        // nothing is added and no line is written. If GetScoreDetails throws
                        // afterwards, the score already counted stays in the total.
                        thisQuestFinalMark += spDefine.GetScore(answerFileName, questResourcePath);
                        thisQuestDesc.AppendLine(spDefine.GetScoreDetails());
                    }
                    catch (IllegalMarkParamException ilmpEx)
                    {
                        // This exception is logged at Info level using its Msg, and scoring then
                        // continues with the next point, the same as in the general case below.
                        log.Info("第'" + groupNo + "'组,第" + pointNo.ToString() + "'个评分点评分时发生IllegalMarkParamException异常。详细信息：'" + ilmpEx.Msg);
                    }
                    catch (System.Exception ex)
                    {
                        log.Error("第'" + groupNo + "'组,第" + pointNo.ToString() + "'个评分点评分时发生异常。详细信息：'" + ex.Message + "'");
                        // The stack trace is written as a separate log entry after the message.
                        log.Error(ex.StackTrace);
                        continue;
                    }


                }
            }
            // Example: with two groups where the second group's file is missing, the result is the
            // first group's point total, and the description holds that group's detail lines
            // followed by the missing-file line.
            description = thisQuestDesc.ToString();
            return thisQuestFinalMark;
        }


        /// <summary>
        /// 计算题目的得分值，返回评分规则运行期间发生的一般性错误。
        /// 一般性错误包括：空评分组、未匹配的lookfor关键词等。
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="questResourcePath">题目资源路径，题目的资源文件不允许作答者修改。</param>
        /// <param name="description">返回题目评分的详细情况</param>
        /// <param name="descError">返回评分规则运行期间发生的一般性错误。该错误主要指配置文件设计上的问题因而属于设计错误。</param>
        /// <returns>标准评分引擎给出的分数</returns>
        public virtual double CalcFinalScore(string filePath, string questResourcePath, out string description, out string descError)
        {
            // This base version has no design errors to report, so descError is always empty and
            // the work is passed to the three-argument overload.
            descError = "";
            return CalcFinalScore(filePath, questResourcePath, out description);
        }
        /// <summary>
        /// 获得答题判别引擎
        /// </summary>
        /// <param name="fileName">被判题的文件名</param>

        public virtual WELSAVIO12MKAnswerStateDetermine GetAnswerStateDetermine(string ksPath, string questResourcePath, string fileName)
        {
            // All three arguments are ignored, and a fresh default engine is created on every
            // call.
            WELSAVIO12MKAnswerStateDetermine thisQuestAnsDetermine = new WELSAVIO12MKAnswerStateDetermine();

            return thisQuestAnsDetermine;
        }
        /// <summary>
        /// 获得答案评分引擎
        /// </summary>
        public virtual WELSAVIO12MKAnswerScoringDetermine GetAnswerScoringDetermine(string ksPath, string questResourcePath, string fileName)
        {
            // Like the state engine above, this ignores its arguments and returns a new default
            // instance on every call.
            WELSAVIO12MKAnswerScoringDetermine thisQuestAnsDetermine = new WELSAVIO12MKAnswerScoringDetermine();
            return thisQuestAnsDetermine;
        }
    }
}
