/*
 * Defines session actions that save and restore their parameters as one string, and gives out new
 * action SIDs. SessionActionFamily describes an action kind by code and name, with the creating
 * type's full name and assembly name passed to Family. A static collection shared by every caller
 * in the process registers these families by code. The list type adapts List to the
 * ISessionActionCollection interface.
 */
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Session
{
    /// <summary>
    /// 表示会话操作的类，此类是一个抽象类；操作的参数以字符串内容保存和恢复。
    /// </summary>
    public abstract class SessionActionBase
    {
        public SessionActionBase() : base() { }

        /// <summary>
        /// 获取会话操作族。
        /// </summary>
        public abstract SessionActionFamily GetFamily();

        /// <summary>
        /// 获取参数内容。
        /// </summary>
        public abstract string GetParamContent();

        /// <summary>
        /// 设置参数内容。
        /// </summary>
        public abstract void SetParamContent(string paramContent);

        /// <summary>
        /// 产生新的会话操作SID。
        /// </summary>
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }
    }

    /// <summary>
    /// 会话操作族：以编码登记，记录创建该操作的类型。
    /// </summary>
    public class SessionActionFamily : Family
    {
        /// <summary>
        /// One static instance backs Familys, so every registration in the process lands in the
        /// same dictionary.
        /// </summary>
        private static readonly SessionActionFamilyCollection familys = new SessionActionFamilyCollection();

        public SessionActionFamily(string code, string name, string typeFullName, string typeAssemblyName)
            : base(typeFullName, typeAssemblyName)
        {
            this.Code = code;
            this.Name = name;
        }

        public string Code { get; protected set; }

        public string Name { get; protected set; }

        /// <summary>
        /// 已登记的会话操作族，以编码为键。
        /// </summary>
        public static SessionActionFamilyCollection Familys
        {
            get { return familys; }
        }
    }

    /// <summary>
    /// 会话操作族集合，以编码为键；同一编码再次登记时替换原族。
    /// </summary>
    public class SessionActionFamilyCollection : Dictionary<string, SessionActionFamily>
    {
        public void Regist(SessionActionFamily family)
        {
            // The indexer makes a second registration with the same code replace the first. A null
            // Code throws ArgumentNullException from Dictionary.
            this[family.Code] = family;
        }

        public bool ContainsByCode(string code)
        {
            // The null check returns false for a null code, where ContainsKey would throw
            // ArgumentNullException.
            return code != null && ContainsKey(code);
        }
    }

    /// <summary>
    /// 会话操作集合
    /// </summary>
    public interface ISessionActionCollection : IEnumerable<SessionActionBase>
    {
    }

    /// <summary>
    /// 表示会话操作列表的类，此类是一个集合类。
    /// </summary>
    public class SessionActionList : List<SessionActionBase>, ISessionActionCollection
    {
        public SessionActionList() : base() { }

        public SessionActionList(IEnumerable<SessionActionBase> collection) : base(collection) { }
    }
}
