/*
 * Defines the two sources of a testing host's IP, client and server, with their display names in
 * English or Chinese and casts to and from their integer codes.
 */
using TelleRio.Infrastructure.DataType;
using System;

namespace TelleRio.SubSystem.CBT.TestingRun
{
    //运行中测试主机IP来源选项集类
    public class TRHostIPSourceOption
    {
        //选项值
        public enum OptionValue : int
        {
            /// <summary>
            /// Codes start at 1, so default(OptionValue), which is 0, matches neither member and
            /// formats as string.Empty.
            /// </summary>
            Client = 1,
            Server = 2
        }

        //格式化
        public static string FormatToString(OptionValue optionValue,
            LanguageFamily languageFamily = null)
        {
            //缺省为中文
            if (languageFamily == null)
            {
                languageFamily = LanguageFamily.Zh;
            }

            // Any language other than LanguageFamily.En gets the Chinese names.
            if (languageFamily.Equals(LanguageFamily.En))
            {
                switch (optionValue)
                {
                    case OptionValue.Client:
                        return "Client";
                    case OptionValue.Server:
                        return "Server";
                    default:
                        return string.Empty;
                }
            }
            else
            {
                switch (optionValue)
                {
                    case OptionValue.Client:
                        return "客户端";
                    case OptionValue.Server:
                        return "服务端";
                    default:
                        return string.Empty;
                }
            }
        }

        //转换为整数
        public static int ConvertToInteger(OptionValue optionValue)
        {
            return (int)optionValue;
        }
        //从整数转换
        public static OptionValue ConvertFromInteger(int optionValue)
        {
            // The cast does no range check: for example 3 gives a value outside both members,
            // which FormatToString turns into string.Empty.
            return (OptionValue)optionValue;
        }
    }
}
