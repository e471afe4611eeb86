/*
 * Describes one command parameter as a name, a DbType and a value. DBCommandParameter stores the
 * three parts at construction and returns them unchanged through the abstract getters.
 */
using System.Data;

namespace TelleRio.SubSystem.CBT.DAL.Util
{
    /// <summary>
    /// 命令参数基类：参数名（不带@前缀）、值的数据库类型与值。
    /// </summary>
    public abstract class CommandParameterBase
    {
        public abstract string GetName();

        public abstract DbType GetValueDBType();

        public abstract object GetValue();
    }

    /// <summary>
    /// 数据库命令参数。
    /// </summary>
    public class DBCommandParameter : CommandParameterBase
    {
        /// <summary>
        /// The three fields are readonly, so a parameter cannot be changed once it is built; to use
        /// a different value, create a new parameter.
        /// </summary>
        private readonly string name;
        private readonly DbType dbType;
        private readonly object value;

        public DBCommandParameter(string name, DbType dbType, object value)
        {
            this.name = name;
            this.dbType = dbType;
            this.value = value;
        }

        /// <summary>
        /// Shorthand for a DbType.String parameter. A null value is stored as given.
        /// </summary>
        public static DBCommandParameter FromString(string name, string value)
        {
            return new DBCommandParameter(name, DbType.String, value);
        }

        public override string GetName() { return name; }

        public override DbType GetValueDBType() { return dbType; }

        public override object GetValue() { return value; }
    }
}
