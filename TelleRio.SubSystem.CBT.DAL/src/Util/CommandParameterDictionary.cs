/*
 * Stores command parameters in a dictionary keyed by each parameter's GetName() value, so lookups
 * go by name and a name can be present only once. AddCommandParameter returns the same instance so
 * calls can be chained. The hiding GetEnumerator yields the parameter objects rather than
 * key/value pairs.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// 命令参数字典类
    /// </summary>
    /// <remarks>
    /// 此类是命令参数集合类的默认实现形式。
    /// </remarks>
    public class CommandParameterDictionary : Dictionary<string,CommandParameterBase>,ICommandParameterCollection
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CommandParameterDictionary()
        {
        }

        #region ICommandParameterCollection 成员

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="commandParameter">参数</param>
        /// <returns>当前命令参数集合</returns>
        /// <remarks>类实现时,可以创建其他类型的命令参数集合,实现此接口即可</remarks>
        public CommandParameterDictionary AddCommandParameter(CommandParameterBase commandParameter)
        {
            // A null parameter is rejected before GetName is called on it.
            if (commandParameter == null)
            {
                throw new ArgumentNullException();
            }

            // Dictionary.Add throws ArgumentException when the name is already present; for
            // example, adding a second parameter named "TESTING" fails.
            Add(commandParameter.GetName(), commandParameter);

            return this;
        }

        /// <summary>
        /// 根据键值获取一个参数
        /// </summary>
        /// <param name="name">参数名字</param>
        /// <returns>命令参数</returns>
        public CommandParameterBase GetCommandParameterByName(string name)
        {
            // The indexer throws KeyNotFoundException for an unknown name; it does not return
            // null.
            return this[name];
        }

        /// <summary>
        /// 实现IEnumerable
        /// </summary>
        /// <returns>枚举</returns>
        public new IEnumerator<CommandParameterBase> GetEnumerator()
        {
            // This hides the base enumerator rather than overriding it, so only code whose static
            // type is CommandParameterDictionary gets values from it. A foreach over a
            // Dictionary-typed variable still yields KeyValuePair items.
            return this.Values.GetEnumerator();
        }

        #endregion
    }
}
