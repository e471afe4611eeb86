using System;

namespace TelleRio.Biz.Model.Exam
{
    /// <summary>
    /// 基础项目类。
    /// 项目是考试模型中的技术上的基础核心划分概念，一个考试会划分为一个或者多个项目。
    /// 项目具有项目标识、项目代码和项目名称等基础信息。项目在创建后，就不具有可修改性
    /// 项目提供定义和获取项目的基础信息的基础功能。
    /// </summary>
    [Serializable]
    public abstract class BaseProject
    {
        /// <summary>
        /// 获取当前项目的标识号。
        /// 项目标识号主要用于识别不同的项目，通常用于某些接口地调用和传输。
        /// </summary>
        /// <returns>当前项目的标识号。</returns>
        public abstract string GetSID();

        /// <summary>
        /// 获取当前项目的名称。
        /// 项目名称主要用于标明某一个项目，比如“2010年上半年的国家大学英语四级考试”，
        /// 便属于项目名称的一部分。
        /// </summary>
        /// <returns>当前项目的项目名称</returns>
        public abstract string GetName();

        /// <summary>
        /// 获取当前项目的项目代码
        /// 项目代码一般可用于获取当前的项目来源或者是具体的考试来源，区分采用项目标识号和项目代码作为两个不同维度的考试识别机制。
        /// </summary>
        /// <returns>当前项目的项目代码</returns>
        public abstract string GetCode();
    }
}
