using System;

namespace TelleRio.Biz.Model.Exam
{
    /// <summary>
    /// 表示“子系统（信息系统）”的信息规范。
    /// </summary>
    public abstract class BaseSubSystem
    {
        /// <summary>
        /// Subclasses supply the SID, name, code and owning project through the abstract getters
        /// below.
        /// </summary>
        public BaseSubSystem()
        {
        }

        /// <summary>
        /// 返回 SID 属性的内容。
        /// </summary>
        /// <returns></returns>
        public abstract String GetSID();

        /// <summary>
        /// 返回 Name 属性的内容。
        /// </summary>
        /// <returns></returns>
        public abstract string GetName();
        
        /// <summary>
        /// 返回 Code 属性的内容。
        /// </summary>
        /// <returns></returns>
        public abstract string GetCode();

        /// <summary>
        /// 返回此对象所属的父级对象（<see cref="BaseProject"/>）。
        /// </summary>
        /// <returns>父级对象（<see cref="BaseProject"/>）。</returns>
        public abstract BaseProject GetProject();
    }
}
