/*
 * Kinds of attribute a statistic rule works on: character, numeric, date-time or file.
 */
using System;

using System.ComponentModel;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public enum SRAttributeType : int
    {
        [Description("字符")]
        SingleChar = 1,

        [Description("数值")]
        SingleNum = 2,

        [Description("日期时间")]
        DateTime = 3,

        [Description("文件")]
        File = 4
    }
}
