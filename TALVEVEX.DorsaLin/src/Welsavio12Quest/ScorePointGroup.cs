/*
 * Holds the settings for one group of score points: the exam file path, the scoring config file,
 * the answer folder, two integer mode flags and the list of score point definitions, each kept in
 * a private field behind a plain get/set property.
 */
using System.Collections.Generic;

namespace TALVEVEX.DorsaLin.Welsavio12Quest
{
    /// <summary>
    /// 得分点分组
    /// </summary>
    public class ScorePointGroup
    {
        private string fileName;
        private string determineFile;
        private string judgeAnswerFolder;
        /// <summary>
        /// Setters store any int as given, so values other than the documented 0 and 1 are kept
        /// too.
        /// </summary>
        private int questType;
        private int parseType;
        /// <summary>
        /// Stays null until assigned, and the getter returns the same list instance, so callers
        /// adding or removing items change this group directly.
        /// </summary>
        private List<IScorePointDefine> scorePointDefineLst;

        /// <summary>
        /// 考题文件名，包含路径，比如.\console\work\西5据.wrk
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            // The path is stored exactly as passed; nothing here checks or normalises it.
            set { fileName = value; }
        }

        /// <summary>
        /// 判分配置文件名，包含路径
        /// </summary>
        public string DetermineFile
        {
            get { return determineFile; }
            set { determineFile = value; }
        }

        /// <summary>
        /// 判分答案文件夹
        /// </summary>
        public string JudgeAnswerFolder
        {
            get { return judgeAnswerFolder; }
            set { judgeAnswerFolder = value; }
        }

        /// <summary>
        /// 0 表示windows平台的数据文件，1 表示linux平台的数据文件
        /// </summary>
        public int QuestType
        {
            get { return questType; }
            set { questType = value; }
        }

        /// <summary>
        /// 0 表示二进制，1 表示text
        /// </summary>
        public int ParseType
        {
            get { return parseType; }
            set { parseType = value; }
        }

        /// <summary>
        /// 得分点定义List
        /// </summary>
        public List<IScorePointDefine> ScorePointDefineLst
        {
            get { return scorePointDefineLst; }
            set { scorePointDefineLst = value; }
        }
    }
}
