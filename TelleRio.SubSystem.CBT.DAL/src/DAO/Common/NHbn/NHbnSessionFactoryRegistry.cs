/*
 * Keeps one NHibernate session factory per connection key in a dictionary owned by this instance,
 * so callers check for, fetch, add or remove a factory by that key.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.NHbn
{
    /// <summary>
    /// 数据连接-NHibernate会话工厂注册器
    /// </summary>
    public class NHbnSessionFactoryRegistry
    {
        #region Field

        /// <summary>
        /// 数据连接-NHibernate会话工厂映射表
        /// </summary>
        private Dictionary<string, NHibernate.ISessionFactory> conn_sessionFactory_map;

        #endregion

        #region Constructor

        /// <summary>
        /// 构造方法
        /// </summary>
        public NHbnSessionFactoryRegistry()
        {
            conn_sessionFactory_map = new Dictionary<string, NHibernate.ISessionFactory>();
        }

        #endregion

        #region Method

        public bool ExistsConnection(string connection)
        {
            return conn_sessionFactory_map.ContainsKey(connection);
        }

        public NHibernate.ISessionFactory GetSessionFactory(string connection)
        {
            // The indexer throws KeyNotFoundException for an unregistered key, so callers check
            // ExistsConnection first.
            return conn_sessionFactory_map[connection];
        }

        public void Regist(string connection, NHibernate.ISessionFactory sessionFactory)
        {
            // Dictionary.Add throws ArgumentException when the key is already registered, so
            // replacing a factory needs UnRegist first.
            conn_sessionFactory_map.Add(connection, sessionFactory);
        }

        public bool UnRegist(string connection)
        {
            // Returns false when the key was not registered, true when it was removed.
            return conn_sessionFactory_map.Remove(connection);
        }

        #endregion

    }
}
