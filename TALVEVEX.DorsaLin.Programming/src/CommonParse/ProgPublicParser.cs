/*
 * Extracts answer values from submitted program text and inspects Visual Basic form text for
 * marking, returning every result as a string. The Java/C-style and VB extractors split the source
 * at each end marker, keep what follows the start marker in each piece, strip comments line by
 * line and return the SEQ-th piece. Text passes through HandleFormat.HandleStringFormat (via
 * StrFormatting), which fills the two instance dictionaries, and is finally restored by
 * RecoveryJavaAndCAndCPlusStringFormat using the same dictionaries. The form checks strip VB
 * comments first, then search for control header lines and "End" lines; GetCtlAttr,
 * IsExistsControl, IsCtl1IncludeCtl2 and the position fallback call one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TALVEVEX.DorsaLin.CommonUtils;

namespace TALVEVEX.DorsaLin.Programming.CommonParse
{
	/// <summary>
	/// 程序值解析公用类
	/// </summary>
	public class ProgPublicParser
	{
		#region 变量区
		/// <summary>
		/// Filled by reference in HandleStringFormat and read back at recovery; nothing in this
		/// class clears these two dictionaries, so they build up over the life of one instance.
		/// </summary>
		private Dictionary<string, string> DicDoubleMark = new Dictionary<string, string>();
		private Dictionary<string, string> DicSingleMark = new Dictionary<string, string>();
		/// <summary>
		/// Raised by one on every StrFormatting call and handed to HandleStringFormat, so each call
		/// on this instance gets a different number.
		/// </summary>
		private int WhileNum = 0;
		#endregion

		#region JAVA解析方法
		
		/// <summary>
		/// JAVA解析
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="MarkStart">值标记（程序值返回的开始标记）</param>
		/// <param name="MarkEnd">值标记（程序值返回的结束标记）</param>
		/// <param name="SEQ">试题编号</param>
		/// <returns></returns>
		public string AnalyticalPrograming(string AnalyticalContent, string MarkStart, string MarkEnd, int SEQ)
		{
			StringBuilder BackScore = new StringBuilder(string.Empty);
			// Null content also fails here, because IsNullOrEmpty covers null.
			if (string.IsNullOrEmpty(AnalyticalContent))
			{
				//参数〈文件内容〉不能为空。
				throw new IllegalMarkParamException("文件内容", "文件内容不能为空。");
			}
			if (SEQ < 1)
			{
				//定义的参数序号必须大于等于1
				throw new IllegalMarkParamException("试题编号", "定义的参数序号必须大于等于1");
			}
			AnalyticalContent = AnalyticalContent.Trim();
			MarkEnd = MarkEnd.Trim().Trim();
			MarkStart = MarkStart.Trim().Trim();
			if (string.IsNullOrEmpty(MarkStart))
			{
				//定义的值的开始标记或结束标记不能为空
				throw new IllegalMarkParamException("值标记", "定义的值的开始标记或结束标记不能为空");
			}
			// With no end marker, the value is whatever follows the SEQ-th start marker, worked
			// out separately.
			if (string.IsNullOrEmpty(MarkEnd))
			{
				return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, MarkStart, SEQ);
			}
			// These presence checks ignore case, but the Replace calls below that split on the end
			// marker and delete the start marker are case-sensitive.
			if (AnalyticalContent.IndexOf(MarkEnd, StringComparison.OrdinalIgnoreCase) <= -1 ||
				AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) <= -1)
			{
				//在文本中找不到指定的开始标记或结束标记
				throw new IllegalMarkParamException("值标记", "在文本中找不到指定的开始标记或结束标记");
			}
			// Each piece ends just before an end marker, and empty pieces are dropped. Example:
			// with start "S" and end "E", "a S x E b S y E" gives "a S x " and " b S y ", and the
			// last marker leaves no piece.
			string[] SplitMatchMarkArray = AnalyticalContent.Replace(MarkEnd, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);
			List<string> MatchContentList = new List<string>();
			for (int i = 0; i < SplitMatchMarkArray.Count(); i++)
			{
				string SplitMatchMarkContent = SplitMatchMarkArray[i].ToString().Trim().Replace("\t", null);
				int IndexOfNum = SplitMatchMarkContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase);
				// Pieces without a start marker, such as text after the last end marker, never
				// reach the list, so SEQ counts only marked pieces.
				if (IndexOfNum > -1)
				{
					// Keeps the text from the first start marker in the piece onwards; the next
					// line then deletes every copy of the marker.
					SplitMatchMarkContent = SplitMatchMarkContent.Substring(IndexOfNum, SplitMatchMarkContent.Length - IndexOfNum);
					SplitMatchMarkContent = SplitMatchMarkContent.Replace(MarkStart, null);

					StringBuilder subContent = new StringBuilder(SplitMatchMarkContent);//isNote为true:有标记：//*/  false：无标记
					SplitMatchMarkContent = StrFormatting(subContent);

					// Passing true joins the remaining lines with no separators, so the value
					// becomes one line.
					HandleNotes(ref SplitMatchMarkContent, true);
					MatchContentList.Add(SplitMatchMarkContent);
				}
			}
			int count = MatchContentList.Count();
			if (SEQ > count)
			{
				//定义的答案编号不在解析后范围之内...
				throw new IllegalMarkParamException("试题编号", "定义的答案编号不在解析后范围之内...");
			}
			if (MatchContentList != null && MatchContentList.Count() > 0)
			{
				SEQ = SEQ - 1;
				// These three steps leave the buffer equal to the chosen piece. Example: piece
				// "x=1": append gives "x=1", appending itself gives "x=1x=1", and removing 3 chars
				// gives "x=1".
				BackScore.Append(MatchContentList[SEQ]);
				BackScore.Append(BackScore);
				BackScore.Remove(0, MatchContentList[SEQ].Length);
			}
			return HandleFormat.RecoveryJavaAndCAndCPlusStringFormat(BackScore.ToString(), DicDoubleMark, DicSingleMark);
		}

		/// <summary>
		/// 无结尾标记解析
		/// </summary>
		/// <param name="AnalyticalContent">解析的内容</param>
		/// <param name="MarkStart">开始标记</param>
		/// <param name="SEQ">第N次出现的值</param>
		/// <returns></returns>
		private string GetNoMarkEndAnalyticalPrograming(string AnalyticalContent, string MarkStart, int SEQ)
		{
			StringBuilder BackScore = new StringBuilder(string.Empty);
			List<string> MatchContentList = new List<string>();
			int Loc = 0;
			if (AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) <= -1)
			{
				//开始标记：‘...’在解析文档中没有找到...
				throw new IllegalMarkParamException("开始标记", "开始标记：‘" + MarkStart + "’在解析文档中没有找到...");
			}
			int StartIndex = 0;
			// Moves to the SEQ-th occurrence. If there are fewer occurrences, StartIndex stays
			// just after the last one found, so SEQ 3 with two markers reads after the second.
			for (int i = 0; i < SEQ; i++)
			{
				if (AnalyticalContent.IndexOf(MarkStart, StartIndex, StringComparison.OrdinalIgnoreCase) > -1)
				{
					Loc = AnalyticalContent.IndexOf(MarkStart, StartIndex, StringComparison.OrdinalIgnoreCase);
					StartIndex = Loc + MarkStart.Length;
				}
			}
			// Keeps the text after the marker but leaves out the last character of the whole
			// content.
			AnalyticalContent = AnalyticalContent.Substring(StartIndex, AnalyticalContent.Length - StartIndex - 1);
			// Cuts the value off at the next start marker, if there is one.
			string[] MatchContentsArray = AnalyticalContent.Replace(MarkStart, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);
			if (MatchContentsArray != null && MatchContentsArray.Count() > 0)
			{
				AnalyticalContent = MatchContentsArray[0];
				AnalyticalContent = StrFormatting(new StringBuilder(AnalyticalContent));
				// False keeps line breaks, so the loop below can return only the first non-empty
				// line after the marker.
				HandleNotes(ref AnalyticalContent, false);
				string[] ArrayMatchContentSplit = AnalyticalContent.Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string Content in ArrayMatchContentSplit)
				{
					string subContent = Content;
					if (!string.IsNullOrEmpty(subContent))
					{
						BackScore.Append(subContent);
						return HandleFormat.RecoveryJavaAndCAndCPlusStringFormat(BackScore.ToString(), DicDoubleMark, DicSingleMark);
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// 格式化字符串
		/// </summary>
		/// <param name="strScore">内容</param>
		/// <returns></returns>
		private string StrFormatting(StringBuilder strScore)
		{
			string strResult = string.Empty;
			string Content = strScore.ToString().Trim();
			// Raised before the call, so the first call passes 1.
			WhileNum++;
			strResult = HandleFormat.HandleStringFormat(Content, ref DicDoubleMark, ref DicSingleMark, WhileNum);
			return strResult;
		}
		#endregion

		#region 处理注释


		/// <summary>
		/// 处理注释
		/// </summary>
		/// <param name="Content"></param>
		private void HandleNotes(ref string Content, bool IsHasMark)
		{
			StringBuilder strBRes = new StringBuilder("");
			string strMatchContent = "";
			// Set to 1 while inside an unclosed block comment, so it carries over from one line to
			// the next.
			int NoteBeginMark = 0;
			string[] ArrayMatchContentSplit = Content.Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string Content2 in ArrayMatchContentSplit)
			{
				string completeContent = Content2;
				strMatchContent = completeContent;
				if (string.IsNullOrWhiteSpace(strMatchContent))
				{
					continue;
				}
				string sNotes = "";

				if (strMatchContent.Contains("/*") && !strMatchContent.Contains("*/"))
				{
					NoteBeginMark = 1;
					int StartLoc = strMatchContent.IndexOf("/*");
					sNotes = strMatchContent.Substring(StartLoc, strMatchContent.Length - StartLoc);
				}
				else if (!strMatchContent.Contains("/*") && strMatchContent.Contains("*/"))
				{
					NoteBeginMark = 0;
					int EndLoc = strMatchContent.IndexOf("*/");
					sNotes = strMatchContent.Substring(0, EndLoc + "*/".Length);
				}
				else if (strMatchContent.Contains("/*") && strMatchContent.Contains("*/"))
				{
					int StartLoc = strMatchContent.IndexOf("/*");
					int EndLoc = strMatchContent.IndexOf("*/");
					sNotes = strMatchContent.Substring(StartLoc, EndLoc - StartLoc + "*/".Length);
				}
				else if (strMatchContent.Contains("<!--") && !strMatchContent.Contains("-->"))
				{
					NoteBeginMark = 1;
					int StartLoc = strMatchContent.IndexOf("<!--");
					sNotes = strMatchContent.Substring(StartLoc, strMatchContent.Length - StartLoc);
				}
				else if (!strMatchContent.Contains("<!--") && strMatchContent.Contains("-->"))
				{
					NoteBeginMark = 0;
					int EndLoc = strMatchContent.IndexOf("-->");
					sNotes = strMatchContent.Substring(0, EndLoc + "-->".Length);
				}
				else if (strMatchContent.Contains("<!--") && strMatchContent.Contains("-->"))
				{
					int StartLoc = strMatchContent.IndexOf("<!--");
					int EndLoc = strMatchContent.IndexOf("-->");
					sNotes = strMatchContent.Substring(StartLoc, EndLoc - StartLoc + "-->".Length);
				}
				else if (NoteBeginMark == 1)
				{
					strMatchContent = "";
				}
				if (sNotes != "")
				{
					strMatchContent = strMatchContent.Replace(sNotes, null);
				}
				// After block removal, anything from "//" to the end of the line is removed.
				// Example: "x=1; // y" becomes "x=1; ".
				if (strMatchContent.Contains("//"))
				{
					int StartLoc = strMatchContent.IndexOf("//");
					sNotes = strMatchContent.Substring(StartLoc, strMatchContent.Length - StartLoc);
				}
				if (sNotes != "")
				{
					strMatchContent = strMatchContent.Replace(sNotes, null);
				}

				if (!string.IsNullOrEmpty(strMatchContent))
				{
					// True joins lines with no separator. False keeps each line with a line break
					// and skips lines made only of '*' and whitespace, such as the middle lines of
					// a star-framed comment.
					if (IsHasMark)
					{
						strBRes.Append(strMatchContent);
					}
					else
					{
						if (!string.IsNullOrWhiteSpace(strMatchContent.Replace("*", "")))
						{
							strBRes.AppendLine(strMatchContent);
						}
					}
				}

			}
			Content = strBRes.ToString();
		}

		#endregion
		#region VB解析方法
		/// <summary>
		/// VB解析
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="MarkStart">值标记（程序值返回的开始标记）</param>
		/// <param name="ParaFlag">参数标记（一行中可能返回多个值，参数标记以空格或制表符或Tab表示；END CHOSE除外）</param>
		/// <param name="FlagSeq">行中第N次出现参数标记的值</param>
		/// <param name="ParaRow">关键字前N行</param>
		/// <param name="MarkEnd">结束标记（程序值返回的结束标记）</param>
		/// <param name="SEQ">试题编号</param>
		/// <returns></returns>
		public string VBAnalyticalPrograming(string AnalyticalContent, string MarkStart, string ParaFlag, int FlagSeq, int ParaRow, string MarkEnd, int SEQ)
		{
			StringBuilder BackScore = new StringBuilder(string.Empty);
			if (string.IsNullOrEmpty(AnalyticalContent))
			{
				//参数〈文件内容〉不能为空。
				throw new IllegalMarkParamException("文件内容", "文件内容不能为空。");
			}
			if (SEQ < 1)
			{
				//定义的参数序号必须大于等于1
				throw new IllegalMarkParamException("试题编号", "定义的参数序号必须大于等于1");
			}
			AnalyticalContent = AnalyticalContent.Trim();
			MarkEnd = MarkEnd.Trim().Trim();
			MarkStart = MarkStart.Trim().Trim();
			ParaFlag = ParaFlag.Trim().Trim();
			if (string.IsNullOrEmpty(MarkStart))
			{
				//定义的值的开始标记或结束标记不能为空
				throw new IllegalMarkParamException("值标记", "定义的值的开始标记或结束标记不能为空");
			}
			// Comments are removed from the whole text first, with line breaks kept.
			VBHandleNotes(ref AnalyticalContent, false);
			if (string.IsNullOrEmpty(MarkEnd))
			{
				// With no end marker, a non-empty ParaFlag is used as the start marker in place of
				// MarkStart.
				if (string.IsNullOrEmpty(ParaFlag))
				{
					return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, MarkStart, SEQ);
				}
				else
				{
					return GetNoMarkEndAnalyticalPrograming(AnalyticalContent, ParaFlag, SEQ);
				}
			}
			// Unlike the Java path, missing markers give a "not written" message instead of an
			// exception.
			if (AnalyticalContent.IndexOf(MarkEnd, StringComparison.OrdinalIgnoreCase) <= -1 ||
				AnalyticalContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase) <= -1)
			{
				//在文本中找不到指定的开始标记或结束标记
				return "未编写\"" + MarkStart + "..." + MarkEnd + "\"代码";
			}
			// Keeps the flag as entered for the failure messages, because ParaFlag is escaped and
			// replaced below.
			string FlagStr = ParaFlag;
			try
			{
				string[] SplitMatchMarkArray = AnalyticalContent.Replace(MarkEnd, "@@##%").Split(new string[] { "@@##%" }, StringSplitOptions.RemoveEmptyEntries);

				List<string> MatchContentList = new List<string>();
				for (int i = 0; i < SplitMatchMarkArray.Count(); i++)
				{
					string SplitMatchMarkContent = SplitMatchMarkArray[i].ToString().Trim().Replace("\t", null);
					int IndexOfNum = SplitMatchMarkContent.IndexOf(MarkStart, StringComparison.OrdinalIgnoreCase);
					if (IndexOfNum > -1)
					{
						SplitMatchMarkContent = "~" + SplitMatchMarkContent.Substring(IndexOfNum, SplitMatchMarkContent.Length - IndexOfNum);
						// Drops the rest of the start-marker line, so the value begins on the next
						// line. A piece with no line break there makes Substring(-1) throw, and
						// the catch below turns that into the message.
						SplitMatchMarkContent = SplitMatchMarkContent.Substring(SplitMatchMarkContent.IndexOf("\r\n")).Replace(MarkStart, null);
						StringBuilder subContent = new StringBuilder(SplitMatchMarkContent);//isNote为true:有标记：//*/  false：无标记
						// With no ParaFlag the lines are joined by spaces. With a ParaFlag, line
						// breaks are kept so that rows after the flag can be counted.
						VBHandleNotes(ref SplitMatchMarkContent, string.IsNullOrEmpty(ParaFlag));
						MatchContentList.Add(SplitMatchMarkContent);
					}
				}
				int count = MatchContentList.Count();
				// This exception and the one for the sub-number are caught by the bare catch
				// below, so callers get the message text instead.
				if (SEQ > count)
				{
					//定义的答案编号不在解析后范围之内...
					throw new IllegalMarkParamException("试题编号", "定义的答案编号不在解析后范围之内...");
				}
				if (MatchContentList != null && MatchContentList.Count() > 0)
				{
					SEQ = SEQ - 1;
					if (!string.IsNullOrEmpty(ParaFlag))
					{
						// A "|" flag is split on literally. Any other flag is turned into a regex
						// and every match is replaced by a fixed token.
						if (ParaFlag != "|")//处理"|"的地方只此一处，返回该值后，需要去掉~，其他地方都是排除的"|"
						{
							string[] Flags = { "（", "*", "+", "?", "|", "{", "[", "(", ")", "^", "$", ".", "#", "=" };
							foreach (string Flag in Flags)
							{
								// Escapes the listed regex metacharacters. The pattern then lets
								// each space match any run of spaces, so "Case 1" matches "Case
								// 1"; "$$" in the replacement writes a literal "$", which gives
								// "@@##$#".
								ParaFlag = ParaFlag.Replace(Flag, @"\" + Flag);
							}
							MatchContentList[SEQ] = System.Text.RegularExpressions.Regex.Replace(MatchContentList[SEQ], ParaFlag.Replace(" ", "([ ]*)"), @"@@##$$#", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
							ParaFlag = "@@##$#";
						}
						int IndexOf = MatchContentList[SEQ].IndexOf(ParaFlag, StringComparison.OrdinalIgnoreCase);
						// With "|", the step runs even when the flag does not occur, as long as a
						// row is requested.
						if (IndexOf != -1 || (ParaRow != 0 && ParaFlag == "|"))
						{
							// The "~|" prefix makes a "|" split start with the element "~", so
							// index 1 is the text after it. Example: "~|a\r\nb" split on "|" gives
							// ["~","a\r\nb"].
							string AddStr = "~|" + MatchContentList[SEQ];
							string[] SplitFlagArray = AddStr.Split(new string[] { ParaFlag }, StringSplitOptions.RemoveEmptyEntries);
							if (SplitFlagArray.Count() < FlagSeq + 1)
							{
								//定义的答案编号不在解析后范围之内...
								throw new IllegalMarkParamException("试题子编号", "定义的答案编号不在解析后范围之内...");
							}
							// FlagSeq 0 and FlagSeq 1 both take the text after the first flag.
							string FlagContent = "~" + SplitFlagArray[FlagSeq == 0 ? 1 : FlagSeq];
							string[] SplitAfterFlagArray = FlagContent.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
							// For a token flag, rows are counted after the flag line: ParaRow 0 or
							// 1 selects the next line and 2 the one after. For "|" the shift by -1
							// makes ParaRow a 1-based row, so 1 gives "~a" and then "a".
							int iTemp = ParaFlag != "|" ? 0 : -1;
							ParaRow = ParaRow == 0 ? 1 + iTemp : ParaRow + iTemp;
							// A row past the end throws here, and that also ends in the message.
							MatchContentList[SEQ] = SplitAfterFlagArray.Count() > 0 ? SplitAfterFlagArray[ParaRow] : "";

							if (ParaFlag == "|")
							{
								MatchContentList[SEQ] = MatchContentList[SEQ].Trim(new char[] { '~' });
							}
						}

					}

					BackScore.Append(MatchContentList[SEQ].Trim());
				}
			}
			catch
			{
				// If the failure happens after the row shift above, ParaRow already holds the
				// shifted value.
				if (ParaFlag == "|")
				{
					return "未编写\"" + MarkStart + "..." + MarkEnd + "\"" + (ParaRow > 1 ? "下第" + (ParaRow + 1) + "行" : "") + "代码";
				}
				else
				{
					return "未编写\"" + MarkStart + "..." + MarkEnd + "\"中'" + FlagStr + "'语句" + (ParaRow > 1 ? "下第" + ParaRow + "行" : "") + "代码";
				}
			}

			// The VB path never calls StrFormatting, so the dictionaries hold only entries left by
			// earlier Java/C-style calls on this instance.
			return HandleFormat.RecoveryJavaAndCAndCPlusStringFormat(BackScore.ToString(), DicDoubleMark, DicSingleMark);
		}

		#region 处理Visual Basic样式形式判断的注释
		/// <summary>
		/// 处理注释
		/// </summary>
		/// <param name="Content"></param>
		private void VBHandleNotes(ref string Content, bool IsHasMark)
		{
			StringBuilder strBRes = new StringBuilder("");
			string strMatchContent = "";
			string[] ArrayMatchContentSplit = Content.Trim().Replace("\r\n", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string Content2 in ArrayMatchContentSplit)
			{
				string completeContent = Content2;
				strMatchContent = completeContent;
				if (string.IsNullOrWhiteSpace(strMatchContent))
				{
					continue;
				}
				string sNotes = "";

				// A line whose first non-space character is an apostrophe is all comment.
				if (strMatchContent.Contains("'") && strMatchContent.Replace(" ", "")[0] == '\'')
				{
					sNotes = strMatchContent;
				}
				// 支持 Rem 格式的注释规则
				else if (strMatchContent.ToUpper().Replace("  ", " ").Contains(": REM "))
				{
					int sStartLoc = strMatchContent.ToUpper().Replace("  ", " ").IndexOf(": REM ");
					sNotes = strMatchContent.Replace("  ", " ").Substring(sStartLoc);
				}
				// 判断注释的 ' 符号出现的位置是否在双引号范围之内，解决 text1.text="tt's" ,或 text1.text="注释" 格式的问题
				else if (strMatchContent.Contains(" '"))
				{
					int IndexNum = 0;
					string[] ArrayMatchContentSplitTemp = strMatchContent.Replace(" '", "@#@##").Split(new string[] { "@#@##" }, StringSplitOptions.RemoveEmptyEntries);
					foreach (string ContentTemp in ArrayMatchContentSplitTemp)
					{
						if (!string.IsNullOrEmpty(ContentTemp) && (NumOfCharCount(ContentTemp, "\"") == 0 || NumOfCharCount(ContentTemp, "\"") % 2 == 0))
						{
							if (IndexNum == 0)
							{
								sNotes = strMatchContent.Substring(ContentTemp.Length);
							}
							else
							{
								// IndexNum is where the matching segment starts, so moving back by
								// the length of " '" starts the comment at its apostrophe.
								sNotes = strMatchContent.Substring(IndexNum - " '".Length);
							}
							break;
						}
						else
						{
							IndexNum += " '".Length + ContentTemp.Length;
						}
					}
				}
				if (sNotes != "")
				{
					strMatchContent = strMatchContent.Replace(sNotes, null);
				}
				if (!string.IsNullOrEmpty(strMatchContent))
				{
					// True joins trimmed lines with spaces. False ends each line with "\r\n",
					// which the form checks rely on when they search for "name\r\n" and "End\r\n".
					if (IsHasMark)
					{
						strBRes.Append(strMatchContent.Trim() + " ");
					}
					else
					{
						strBRes.Append(strMatchContent + "\r\n");
					}
				}
			}
			Content = strBRes.ToString();
		}
		/// <summary>
		/// 获取某字符出现的次数
		/// </summary>
		/// <param name="content">字符串</param>
		/// <param name="Character">搜索的字符</param>
		/// <returns>次数</returns>
		public int NumOfCharCount(string content, string Character)
		{
			// Counts occurrences that do not overlap and ignores case. Example: "aaa" with "aa"
			// gives 1.
			int num = 0;
			int read = 0;
			while ((read = content.IndexOf(Character, read, StringComparison.OrdinalIgnoreCase)) != -1)
			{
				num++;
				read += Character.Length;
			}
			return num;
		}
		#endregion

		/// <summary>
		/// 判断核心库中是否存在指定的控件
		/// </summary>
		/// <param name="AnalyticalContent"></param>
		/// <param name="CtrlName"></param>
		/// <returns></returns>
		public string IsExistsControl(string AnalyticalContent, string CtrlName)
		{
			VBHandleNotes(ref AnalyticalContent, false);
			// A match counts only if the next character is whitespace or the text ends there.
			// Otherwise the search runs again on the rest, so asking for "Text1" skips "Text12".
			if (AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase) != -1)
			{
				int CtlEndIndex = AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase) + CtrlName.Length;
				if (AnalyticalContent.Length > CtlEndIndex)
				{
					if (AnalyticalContent.Substring(CtlEndIndex, 1).Trim() == "" || AnalyticalContent.Substring(CtlEndIndex, 1).Trim() == "\n")
					{
						return "True";
					}
					return IsExistsControl(AnalyticalContent.Substring(CtlEndIndex), CtrlName);
				}
				else
				{
					return "True";
				}
			}
			return "False";
		}
		/// <summary>
		/// 统计核心库中指定控件的定义次数
		/// </summary>
		/// <param name="AnalyticalContent"></param>
		/// <param name="CtrlName"></param>
		/// <returns></returns>
		public string CtlDefCount(string AnalyticalContent, string CtrlName)
		{
			VBHandleNotes(ref AnalyticalContent, false);
			// Taking out all spaces and upper-casing lets "Label1 \r\n" and "label1\r\n" both
			// match the name followed by a line break. Example: two Label1 blocks give "2".
			AnalyticalContent = AnalyticalContent.ToUpper().Replace(" ", "");
			CtrlName = CtrlName.ToUpper().Replace(" ", "");
			int Num = 0;
			while (AnalyticalContent.IndexOf(CtrlName + "\r\n") != -1)
			{
				Num++;
				AnalyticalContent = AnalyticalContent.Substring(AnalyticalContent.IndexOf(CtrlName + "\r\n") + CtrlName.Length);
			}
			return Num.ToString();
		}
		/// <summary>
		/// 查找控件属性值
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="CtrlName">控件名称</param>
		/// <param name="AttrName">属性名称</param>
		/// <param name="Tag">标记</param>
		/// <param name="ParentCtl">父控件名称</param>
		/// <returns>属性值</returns>
		public string GetCtlAttr(string AnalyticalContent, string CtrlName, string AttrName, string Tag, string ParentCtl)
		{
			// Checks run in order: the control exists, the parent exists, then the control sits
			// inside the parent. Each message drops the "Begin VB." prefix from the name.
			if (IsExistsControl(AnalyticalContent, CtrlName) != "True")
			{
				return "未定义控件" + CtrlName.Replace("  ", " ").Replace("Begin VB.", "").Trim();
			}
			if (!string.IsNullOrEmpty(ParentCtl.Trim()) && IsExistsControl(AnalyticalContent, ParentCtl) != "True")
			{
				return "未定义父控件" + ParentCtl.Replace("  ", " ").Replace("Begin VB.", "").Trim();
			}
			if (!string.IsNullOrEmpty(ParentCtl.Trim()) && IsCtl1IncludeCtl2(AnalyticalContent, ParentCtl, CtrlName) != "True")
			{
				return "在" + ParentCtl.Replace("  ", " ").Replace("Begin VB.", "").Trim() + "中未定义控件" + CtrlName.Replace("  ", " ").Replace("Begin VB.", "").Trim();
			}
			VBHandleNotes(ref AnalyticalContent, false);
			String Result = "";
			if (AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase) != -1)
			{

				int Idx1 = AnalyticalContent.IndexOf(CtrlName, StringComparison.OrdinalIgnoreCase);
				int LastIdx = AnalyticalContent.LastIndexOf(CtrlName + " \r\n", StringComparison.OrdinalIgnoreCase);
				// Content1 runs from the first mention of the control to its last mention followed
				// by " \r\n". Content2 runs from there to the next line ending in "End", so
				// together they cover the control's property lines.
				string Content1 = AnalyticalContent.Substring(Idx1, LastIdx - Idx1);

				string Content2 = "";
				Content2 = AnalyticalContent.Substring(LastIdx);
				Content2 = Content2.Substring(0, Content2.IndexOf(@"End" + "\r\n", StringComparison.OrdinalIgnoreCase));
				string NewStr = Content1 + Content2;


				if (AttrName == " Text")
				{
					// For the Text property, only spots where the name ends a line act as split
					// points, so other lines that mention the name do not split the block.
					CtrlName = @CtrlName + " \r";
				}
				//匹配控件体
				string[] CtlCollection = Regex.Split(NewStr, @CtrlName, RegexOptions.IgnoreCase);

				// Literal "\n" and "\r" escapes in Tag become real line breaks. A chunk is used
				// only if it holds Tag once spaces, apostrophes and double quotes are removed.
				Tag = Tag.Replace("\\n", "\n").Replace("\\r", "\r");
				foreach (string CtlStr in CtlCollection)
				{
					if (CtlStr.IndexOf(AttrName, StringComparison.OrdinalIgnoreCase) != -1)
					{
						if (string.IsNullOrEmpty(Tag) || CtlStr.Replace(" ", "").Replace("'", "").Replace("\"", "").IndexOf(Tag, StringComparison.OrdinalIgnoreCase) != -1)
						{
							string TrContent = CtlStr.Substring(CtlStr.IndexOf(AttrName, StringComparison.OrdinalIgnoreCase));
							//去掉AttrName行的换行添加在后面行中的属性                                
							string[] tarr = TrContent.Split(new char[] { '\n' });
							int pos;
							while ((pos = tarr[0].IndexOf(AttrName, StringComparison.OrdinalIgnoreCase)) >= 0)
							{
								tarr[0] = tarr[0].Substring(0, pos) + tarr[0].Substring(pos + AttrName.Length);
							}
							Result = Result + " " + tarr[0].Replace("=", "").Trim().Trim(new char[] { '"' });
						}
					}
				}
			}
			// An empty result is returned as empty for names containing Caption, Text, Interval or
			// Enabled. Any other name gives the "not set" message.
			if ((Result == "" && (AttrName.IndexOf("Caption", StringComparison.OrdinalIgnoreCase) != -1 || AttrName.IndexOf("Text", StringComparison.OrdinalIgnoreCase) != -1 || AttrName.IndexOf("Interval", StringComparison.OrdinalIgnoreCase) != -1 || AttrName.IndexOf("Enabled", StringComparison.OrdinalIgnoreCase) != -1)) || Result != "")
			{
				return Result.Trim(new char[] { ' ' });
			}
			else return "未设置该属性";
		}
		/// <summary>
		/// 核心库中判断控件一中是否存在控件二(该判断在核心库元素的位置一致的情况下返回True)
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="BeginFlag">父控件名称</param>
		/// <param name="EndFlag">子控件名称</param>
		/// <returns>True/False</returns>
		public string IsCtl1IncludeCtl2(string AnalyticalContent, string BeginFlag, string EndFlag)
		{
			// The raw arguments are kept so the position fallback can run GetCtlAttr on the
			// original text.
			string oldAnalyticalContent = AnalyticalContent;
			string oldBeginFlag = BeginFlag;
			string oldEndFlag = EndFlag;
			VBHandleNotes(ref AnalyticalContent, false);
			if (IsExistsControl(AnalyticalContent, BeginFlag) != "True")
			{
				return "未定义控件" + BeginFlag.Replace("  ", " ").Replace("Begin VB.", "").Trim();
			}
			if (!string.IsNullOrEmpty(EndFlag.Trim()))
			{
				if (IsExistsControl(AnalyticalContent, EndFlag) != "True")
				{
					return "未定义控件" + EndFlag.Replace("  ", " ").Replace("Begin VB.", "").Trim();
				}
			}
			AnalyticalContent = AnalyticalContent.Replace(" ", "");
			BeginFlag = BeginFlag.Replace(" ", "") + "\r\n";
			EndFlag = EndFlag.Replace(" ", "") + "\r\n";

			int BeginFlagIndex = AnalyticalContent.IndexOf(BeginFlag, StringComparison.OrdinalIgnoreCase);
			int EndFlagIndex = AnalyticalContent.IndexOf(EndFlag, StringComparison.OrdinalIgnoreCase);
			// When the parent's header does not come before the child's, only the geometry check
			// is left.
			if (BeginFlagIndex >= EndFlagIndex)
			{
				//Ctl1的索引在后面
				return IsCtl1IncludeCtl2Ofposition(oldAnalyticalContent, oldBeginFlag, oldEndFlag);
			}
			BeginFlagIndex = BeginFlagIndex + BeginFlag.Length;
			//截取中间部分 以便取得两个控件相对位置
			string MidContent = AnalyticalContent.Substring(BeginFlagIndex, EndFlagIndex - BeginFlagIndex);
			if (MidContent.LastIndexOf("\n") != -1)
			{
				MidContent = MidContent.Substring(0, MidContent.LastIndexOf("\n"));
			}
			int iBeginCount = 0;
			int iBeginIndex = 0;
			// The counts are case-sensitive, so "BeginProperty" and "EndProperty" also count.
			// Equal counts mean every block opened in between is closed, which puts the child
			// directly in the parent. Example: one closed Label block in between gives 1 and 1, so
			// the result is "True".
			while (MidContent.IndexOf("Begin", iBeginIndex) != -1)
			{
				iBeginIndex = MidContent.IndexOf("Begin", iBeginIndex);
				iBeginCount++;
				iBeginIndex += "Begin".Length;
			}

			int iEndCount = 0;
			int iEndIndex = 0;
			while (MidContent.IndexOf("End", iEndIndex) != -1)
			{
				iEndIndex = MidContent.IndexOf("End", iEndIndex);
				iEndCount++;
				iEndIndex += "End".Length;
			}

			if (iBeginCount - iEndCount == 0)
			{
				return "True";
			}
			return IsCtl1IncludeCtl2Ofposition(oldAnalyticalContent, oldBeginFlag, oldEndFlag);
		}
		/// <summary>
		/// 核心库中判断控件一中是否存在控件二(根据元素在文件中的上下级位置来判断)
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="ParentCtl">父控件名称</param>
		/// <param name="SonCtl">子控件名称</param>
		/// <returns>True/False</returns>
		public string IsCtl1IncludeCtl2Ofposition(string AnalyticalContent, string ParentCtl, string SonCtl)
		{
			String Result = "False";
			try
			{
				// The vertical test uses Top and Height and the horizontal test uses Left and
				// Width; the variable names do not follow that pairing. Empty ParentCtl arguments
				// keep GetCtlAttr from calling back into the nesting check.
				int ParentHeight = Convert.ToInt32((GetCtlAttr(AnalyticalContent, ParentCtl, "Height", "", "")));
				int ParentLeft = Convert.ToInt32((GetCtlAttr(AnalyticalContent, ParentCtl, "Top", "", "")));

				int SonHeight = Convert.ToInt32((GetCtlAttr(AnalyticalContent, SonCtl, "Height", "", "")));
				int SonLeft = Convert.ToInt32((GetCtlAttr(AnalyticalContent, SonCtl, "Top", "", "")));

				int ParentWidth = Convert.ToInt32((GetCtlAttr(AnalyticalContent, ParentCtl, "Width", "", "")));
				int ParentTop = Convert.ToInt32((GetCtlAttr(AnalyticalContent, ParentCtl, "Left", "", "")));

				int SonWidth = Convert.ToInt32((GetCtlAttr(AnalyticalContent, SonCtl, "Width", "", "")));
				int SonTop = Convert.ToInt32((GetCtlAttr(AnalyticalContent, SonCtl, "Left", "", "")));
				// The child must lie strictly inside the parent. Example: parent Top 100, Height
				// 500 and child Top 200, Height 100 pass, because 200>100 and 300<600.
				if (SonLeft > ParentLeft && SonLeft + SonHeight < ParentLeft + ParentHeight && SonTop > ParentTop && SonTop + SonWidth < ParentTop + ParentWidth)
				{
					Result = "True";
				}
			}
			catch { }
			// A result that is not a number, such as an empty value or a message, makes Convert
			// throw, and the method returns "False".
			return Result;
		}
		/// <summary>
		/// Findtext函数用法
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="Text">文本内容</param>
		/// <param name="Seq">行号</param>
		/// <returns></returns>
		public string FindText(string AnalyticalContent, string Text, int Seq)
		{
			string[] lines = AnalyticalContent.Split('\n');
			string Result = "";
			// Seq 0 uses the whole text, and any other Seq picks that 1-based line. The "line
			// missing" text is then searched or cleaned like real content.
			if (Seq == 0)
			{
				//所有行中   Text
				Result = AnalyticalContent;
			}
			else
			{
				if (Seq <= lines.Count())
				{
					//指定行中  Text
					Result = lines[Seq - 1];
				}
				else
				{
					Result = Seq.ToString() + "行不存在";
				}
			}
			if (!string.IsNullOrEmpty(Text))
			{
				// Returns "True" or "False" for a case-sensitive match, with spaces ignored on
				// both sides.
				Result = Result.Replace(" ", "").Contains(Text.Replace(" ", "")).ToString();
			}
			else
			{
				//取得指定行的 文本内容
				Result = Result.Replace(" ", "").Replace("\r", "").Replace("\n", "").Replace("\0", "");
			}
			return Result;
		}
		/// <summary>
		/// 获取元素的父亲元素
		/// </summary>
		/// <param name="AnalyticalContent">文件内容</param>
		/// <param name="Ctl">子控件名称</param>
		/// <returns>父控件名称</returns>
		public string GetParentCtl(string AnalyticalContent, string Ctl)
		{
			string Source = AnalyticalContent;
			// Begin VB.TextBox Text1

			int CtlBeginIndex = Source.IndexOf(Ctl, StringComparison.OrdinalIgnoreCase);
			if (CtlBeginIndex == -1)
			{
				return "未定义控件" + Ctl.Replace("  ", " ").Replace("Begin VB.", "").Trim();
			}
			// Only the text before the child's first mention is searched for its parent.
			Source = Source.Substring(0, CtlBeginIndex);

			int Index1 = -1;
			int Index2 = -1;
			int Num = 0;
			do
			{
				// Each pass removes the nearest Begin block that closes before the child, together
				// with its first End line. Nested siblings come off from the inside out. At most
				// 10 passes run.
				if (Index1 != -1 && Index2 != -1)
				{
					Source = Source.Remove(Index1, Source.Substring(Index1).IndexOf("END" + "\r\n", StringComparison.OrdinalIgnoreCase) + ("END" + "\r\n").Length);
				}
				Index1 = Source.LastIndexOf("BEGIN VB.", StringComparison.OrdinalIgnoreCase);
				Index2 = Source.LastIndexOf("END" + "\r\n", StringComparison.OrdinalIgnoreCase);
				Num++;
				//Begin VB.Form frmMovie防止控件只是在BEGIN VB.Form.....END里边但却不属于Form控件
				if (Num == 10)
				{
					break;
				}
			} while (Index1 < Index2);
			// The Begin still open last is the parent. Example: "Begin VB.Form F / Begin VB.Label
			// L / End" before the child leaves "Form F".
			if (Index1 != -1)
			{
				Source = Source.Substring(Index1).Replace("Begin VB.", "");
				return Source.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)[0].Trim();
			}
			return "未找到父控件";
		}
		#endregion
		/// <summary>
		/// 文件比对
		/// </summary>
		/// <param name="AnalyticalContent"></param>
		/// <param name="ComparefileContent"></param>
		/// <param name="MatchType"></param>
		/// <returns></returns>
		public string FileCompare(string AnalyticalContent, string ComparefileContent, string MatchType)
		{
			AnalyticalContent = AnalyticalContent.Replace(" ", "").ToUpper();
			ComparefileContent = ComparefileContent.Replace(" ", "");
			string Result = "False";
			switch (MatchType)
			{
				case "97":
					// Spaces are removed first, then both files are compared upper-cased (so case
					// is ignored), giving "True" or "False". The "97" case and the default case do
					// the same comparison.
					Result = AnalyticalContent.Equals(ComparefileContent.ToUpper()).ToString();
					break;
				default:
					Result = AnalyticalContent.Equals(ComparefileContent.ToUpper()).ToString();
					break;
			}
			return Result;
		}
	}
}
