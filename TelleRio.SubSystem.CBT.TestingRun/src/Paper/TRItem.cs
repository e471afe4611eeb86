/*
 * An iterator supplying the names of item resource initialization scripts. It yields one fixed
 * name and is evaluated afresh on each enumeration.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 运行中的题目
    /// </summary>
    public class TRItem
    {
        /// <summary>
        /// 题目资源初始化脚本的文件名：复制到考生目录后逐个查找并执行。
        /// </summary>
        public static IEnumerable<String> EnumItemResScriptNames()
        {
            yield return "OpenInitResource.vbs";
        }
    }
}
