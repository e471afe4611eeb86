/*
 * Holds one candidate answer's scoring result and converts raw detail strings into that result and
 * back into readable text. The result carries an error state, a total score, and either plain
 * scoring-point text or a tree of named scoring nodes. FormatToPlainTextFromNormal picks a parser
 * by whether the string starts with '#'. The '#' path splits the string into segments and hangs
 * each one under an earlier node named as its parent, while the other path keeps the text as it
 * is. The DetailMode set by the parser then tells STADFormatter which output to build.
 */
namespace TALVEVEX.WELSAVIO.CBT.Stating.Models
{

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public partial class NCRESTAnswerDetail
    {
        #region 常量定义
        /// <summary>
        /// ErrorCode values; IsOK compares only against ERROR_CODE_OK, so any nonzero code counts
        /// as a failure.
        /// </summary>
        public const int ERROR_CODE_OK = 0;
        public const int ERROR_CODE_UNKNOWN = 1;

        /// <summary>
        /// DetailMode values set by the parsers; the field defaults to 0, which matches neither,
        /// and STADFormatter throws for such an object.
        /// </summary>
        public const int DETAIL_MODE_SCORINGPOINT = 1;
        public const int DETAIL_MODE_SCORINGNODE = 2;
        #endregion


        public float ScoreSum = 0f;

        public NCRESTAnswerDetail.ScoringPointList ScoringPoints = new NCRESTAnswerDetail.ScoringPointList();

        /// <summary>
        /// Set by ParseFromNormal, and the formatter returns it unchanged in scoring-point mode.
        /// </summary>
        public string Content_ScoringPoint_Original = string.Empty;


        #region 错误状况
        public int ErrorCode = 0;

        /// <summary>
        /// Stays null until AppendErrorMessage creates it, so readers must allow for null.
        /// </summary>
        public StringBuilder ErrorMessage = null;
        #endregion


        /// <summary>
        /// Top level of the tree built by ParseFromAdbPhotoshop; a segment whose parent name is not
        /// found is added here.
        /// </summary>
        public NCRESTAnswerDetail.ScoringNodeList ScoringNodes = new NCRESTAnswerDetail.ScoringNodeList();

        /// <summary>
        /// The whole '#'-delimited input, repeated at the end of the formatted text.
        /// </summary>
        public string Content_ScoringNodes_Original = string.Empty;


        public int DetailMode = 0;

        public NCRESTAnswerDetail()
        {
            // empty
        }

        public NCRESTAnswerDetail(int detailMode)
        {
            this.DetailMode = detailMode;
        }

        public static NCRESTAnswerDetail MakeOK(float scoreSum = 0f)
        {
            // Error code OK with no message; DetailMode stays 0, so a mode must be set before
            // formatting, as ParseFromNormal does.
            NCRESTAnswerDetail obj = new NCRESTAnswerDetail()
            {
                ErrorCode = NCRESTAnswerDetail.ERROR_CODE_OK,
                ErrorMessage = null,

                ScoreSum = scoreSum
            };
            return obj;
        }

        /// <summary>原则上未知错误
        /// </summary>
        /// <returns></returns>
        public static NCRESTAnswerDetail MakeErrorWithUnknown()
        {
            // ScoreSum is forced to 0 and ErrorMessage is left null; text can be added later with
            // AppendErrorMessage.
            NCRESTAnswerDetail obj = new NCRESTAnswerDetail()
            {
                ErrorCode = NCRESTAnswerDetail.ERROR_CODE_UNKNOWN,

                ScoreSum = 0
            };
            return obj;
        }

        /// <summary>函数调用入口：格式化过程数据为string
        /// 由于面向不同的科目，数据格式不尽相同，因此置于 NCRESTAnswerDetail 类中，这样有利于扩展为MessageDetail2等不同名称以区分不同格式的数据
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public static string FormatToPlainTextFromNormal(string detail)
        {
            NCRESTAnswerDetail obj = null;
            // Input starting with '#' is treated as node-tree detail and anything else as plain
            // scoring-point text; an empty string takes the plain path and ends as an empty
            // result.
            if (detail.StartsWith("#"))
            {
                obj = NCRESTAnswerDetail.STADParser.ParseFromAdbPhotoshop(detail);
            }
            else
            {
                obj = NCRESTAnswerDetail.STADParser.ParseFromNormal(detail);
            }

            // 空对象检查
            if (obj == null)
            {
                // Both parsers return null for empty or whitespace-only detail.
                return string.Empty;
            }

            return NCRESTAnswerDetail.STADFormatter.FormatToPlainText(obj);
        }


        /// <summary>评分细则
        /// </summary>
        public class ScoringNode
        {
            /// <summary>得分节点名称
            /// </summary>
            public string Name;
            /// <summary>描述
            /// </summary>
            public string Text;
            /// <summary>
            /// Child nodes; ParseFromAdbPhotoshop appends here when this node's name is found as a
            /// later segment's parent.
            /// </summary>
            public NCRESTAnswerDetail.ScoringNodeList Nodes = new NCRESTAnswerDetail.ScoringNodeList();

            public ScoringNode() { }
            public ScoringNode(string name, string text)
            {
                this.Name = name;
                this.Text = text;
            }
        }
        public class ScoringNodeList : List<NCRESTAnswerDetail.ScoringNode>
        {
            public ScoringNodeList()
            {
                // empty
            }

            public ScoringNode FindScoringNodeByName(string name, bool recursive)
            {
                // Depth-first search: each node is tested before its children and before later
                // siblings, so with duplicate names the first match in that order wins; null when
                // nothing matches.
                foreach (var node in this)
                {
                    if (node.Name.Equals(name))
                    {
                        return node;
                    }

                    if (recursive)
                    {
                        var result = node.Nodes.FindScoringNodeByName(name, recursive);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }

                return null;
            }
        }



        /// <summary>得分规则
        /// </summary>
        public class ScoringRule
        {
            public string Name;
            /// <summary>
            /// One entry per constructor or SetContent call; GetContent joins them.
            /// </summary>
            public List<string> Contents = new List<string>();
            public float Score = 0f;


            public ScoringRule() { }

            public ScoringRule(string name, string content, float score)
            {
                this.Name = name;
                this.Contents.Add(content);
                this.Score = score;
            }

            public ScoringRule(string content)
                : this(null, content, 0f)
            {
                // empty
            }

            public void SetContent(string content)
            {
                // Replaces every line gathered so far with a single one.
                this.Contents.Clear();
                this.Contents.Add(content);
            }

            public string GetContent()
            {
                // Lines are joined with CRLF; an empty list gives an empty string.
                return string.Join("\r\n", this.Contents);
            }
        }


        /// <summary>答题规则
        /// </summary>
        public class ScoringAnswer
        {
            public List<string> Contents = new List<string>();
            public float Score = 0f;


            public ScoringAnswer(string content, float score)
            {
                this.Contents.Add(content);
                this.Score = score;
            }

            public ScoringAnswer(string content)
                : this(content, 0f)
            {
                // empty
            }

            public void SetContent(string content)
            {
                this.Contents.Clear();
                this.Contents.Add(content);
            }

            public string GetContent()
            {
                // Same CRLF join as ScoringRule.GetContent.
                return string.Join("\r\n", this.Contents);
            }
        }


        /// <summary>评分点中一项（可组合使用逻辑运算符and/or）
        /// </summary>
        public class ScoringPointEntry
        {
            public NCRESTAnswerDetail.ScoringRule ScoringRule;
            public NCRESTAnswerDetail.ScoringAnswer ScoringAnswer;
            public string Operator;
        }
        public class ScoringPointEntryList : List<NCRESTAnswerDetail.ScoringPointEntry>
        {
            public ScoringPointEntryList()
            {
                // empty
            }

            /// <summary>按默认值生成一个新评分点
            /// </summary>
            /// <returns></returns>
            public ScoringPointEntry Add()
            {
                // Creates an entry with all fields null, appends it and returns it so the caller
                // fills it in place.
                var e = new ScoringPointEntry();
                base.Add(e);
                return e;
            }

            /// <summary>取出当前所有点中得分规则最高分的
            /// </summary>
            /// <returns></returns>
            public float GetMaxRuleScore()
            {
                // Starting at 0 means an empty list, entries without a rule, or only negative
                // scores all give 0; e.g. rule scores 2, 3.5 and a null rule give 3.5.
                var max = 0f;
                foreach (var e in this)
                {
                    if (e.ScoringRule != null &&
                        e.ScoringRule.Score > max)
                    {
                        max = e.ScoringRule.Score;
                    }
                }
                return max;
            }
        }

        /// <summary>评分点
        /// </summary>
        public class ScoringPoint
        {
            public string Name;
            public float Score = 0f;
            public NCRESTAnswerDetail.ScoringPointEntryList ScoringPointEntrys = new NCRESTAnswerDetail.ScoringPointEntryList();


            public bool IsScoreZero()
            {
                // Exact comparison with 0.
                return this.Score == 0;
            }

            public bool IsScoreFull()
            {
                // Any positive score counts, e.g. 0.5 returns true; a negative score makes both
                // this and IsScoreZero false.
                return this.Score > 0;
            }
        }
        public class ScoringPointList : List<NCRESTAnswerDetail.ScoringPoint>
        {
            public ScoringPointList()
            {
                // empty
            }
        }

        #region PD解析、格式化代码
        public partial class STADParser
        {
            public static NCRESTAnswerDetail ParseFromNormal(string detail)
            {
                // Empty or whitespace-only text gives null, which FormatToPlainTextFromNormal
                // turns into an empty string.
                if (string.IsNullOrWhiteSpace(detail))
                {
                    return null;
                }

                // The text is stored unparsed; only the mode and the original content are set.
                var obj = NCRESTAnswerDetail.MakeOK(0f);

                obj.DetailMode = NCRESTAnswerDetail.DETAIL_MODE_SCORINGPOINT;
                obj.Content_ScoringPoint_Original = detail;

                return obj;
            }

            public static NCRESTAnswerDetail ParseFromAdbPhotoshop(string detail)
            {
                if (string.IsNullOrWhiteSpace(detail))
                {
                    return null;
                }

                // Built with the constructor instead of MakeOK, but ErrorCode still defaults to OK
                // and ScoreSum to 0.
                var obj = new NCRESTAnswerDetail(NCRESTAnswerDetail.DETAIL_MODE_SCORINGNODE);
                obj.Content_ScoringNodes_Original = detail;

                // RemoveEmptyEntries drops the empty piece before a leading '#' and between
                // repeated ones, e.g. "#A##B" yields "A" and "B".
                var lines = detail.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var l in lines)
                {
                    string scoringNodeParentName, scoringNodeName, scoringNodeText;
                    // Each segment yields its parent name, its own name and its text.
                    NCRESTAnswerDetail.STADParser.ParseAdbPhotoshopDetailLine(l, out scoringNodeParentName, out scoringNodeName, out scoringNodeText);

                    // The parent must come from an earlier segment; a parent that is named later
                    // or not at all leaves the node at top level. The lookup calls Name.Equals on
                    // every node it visits, so node names must not be null.
                    var scoreNodeParent = obj.ScoringNodes.FindScoringNodeByName(scoringNodeParentName, true);
                    if (scoreNodeParent == null)
                    {
                        obj.ScoringNodes.Add(new ScoringNode(scoringNodeName, scoringNodeText));
                    }
                    else
                    {
                        scoreNodeParent.Nodes.Add(new ScoringNode(scoringNodeName, scoringNodeText));
                    }
                }

                return obj;
            }
        }

        public class STADFormatter
        {
            private static void PrintToPlainTextWithScoringNode(
                ScoringNode scoringNode, StringBuilder sb,
                string prefix,
                bool recursive)
            {
                // The indent grows by four spaces before printing, so top-level nodes get four
                // spaces and their children eight; Name is not printed, only Text.
                prefix += "    ";
                sb.AppendLine(string.Format("{0}{1}", prefix, scoringNode.Text));

                if (recursive)
                {
                    foreach (var node in scoringNode.Nodes)
                    {
                        PrintToPlainTextWithScoringNode(node, sb, prefix, recursive);
                    }
                }
            }

            public static string FormatToPlainText(NCRESTAnswerDetail obj)
            {
                // 空对象检查
                if (obj == null)
                {
                    return string.Empty;
                }

                if (obj.IsModeScoringPoint())
                {
                    // Scoring-point mode returns the stored text unchanged, without a header.
                    return obj.Content_ScoringPoint_Original;
                }

                if (obj.IsModeScoringNode())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("格式化后内容：");
                    sb.AppendLine();

                    foreach (var node in obj.ScoringNodes)
                    {
                        // Each top-level node starts from an empty prefix and prints its whole
                        // subtree.
                        NCRESTAnswerDetail.STADFormatter.PrintToPlainTextWithScoringNode(node, sb, string.Empty, true);
                    }

                    sb.AppendLine();
                    sb.AppendLine();
                    sb.AppendLine("原始内容：");
                    // Splitting on '#' keeps empty pieces, and rejoining puts each '#' on its own
                    // line, e.g. "#A#B" becomes an empty line, '#', 'A', '#', 'B'.
                    sb.AppendLine(string.Join("\r\n#\r\n", obj.Content_ScoringNodes_Original.Split(new char[] { '#' })));

                    return sb.ToString();
                }

                // Reached when DetailMode is neither known value, e.g. an object from MakeOK or
                // the parameterless constructor that was never given a mode.
                throw new ArgumentOutOfRangeException("NCRESTAnswerDetail obj");
            }
        }
        #endregion

        public bool IsOK()
        {
            return this.ErrorCode == NCRESTAnswerDetail.ERROR_CODE_OK;
        }



        public void AppendErrorMessage(string errorMsg, bool newLine = true)
        {
            // The builder is created on first use; with newLine false, several calls can build up
            // one line.
            if (this.ErrorMessage == null)
            {
                this.ErrorMessage = new StringBuilder();
            }

            if (newLine)
            {
                this.ErrorMessage.AppendLine(errorMsg);
            }
            else
            {
                this.ErrorMessage.Append(errorMsg);
            }
        }

        public bool IsModeScoringPoint()
        {
            return this.DetailMode == NCRESTAnswerDetail.DETAIL_MODE_SCORINGPOINT;
        }

        public bool IsModeScoringNode()
        {
            return this.DetailMode == DETAIL_MODE_SCORINGNODE;
        }
    }
}
