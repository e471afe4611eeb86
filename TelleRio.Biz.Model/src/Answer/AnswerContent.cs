/*
 * Turns a set of answer items into one delimited string and back again, using a comma unless
 * another separator is passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Support.Specification;

namespace TelleRio.Biz.Model.Answer
{
  /// <summary>
  /// 拼接回答内容
  /// </summary>
  public class AnswerContent
  {
    /// <summary>
    /// 将输入回答项按照指定分隔符拼接，如A,D
    /// </summary>
    public static string JoinAnswerContent(IEnumerable<string> values, string separator = @",")
    {
      return string.Join(separator, values);
    }

    /// <summary>
    /// 将输入回答项按照指定分隔符拆解，如A,D
    /// </summary>
    public static IEnumerable<string> SplitAnswerContent(string answerContent, string separator = @",")
    {
      if (string.IsNullOrEmpty(answerContent))
      {
        return new string[0];
      }
      // Empty pieces are dropped, so "A,,D" splits into A and D, and joining those two again gives
      // "A,D".
      return answerContent.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
    }
  }
}
