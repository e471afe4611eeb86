/*
 * Serializable holder of a user's SID and name. Both start as null, and the setters store values
 * without any checks. Because the class is marked Serializable, both private fields are included
 * when an instance is binary-serialized.
 */
using System;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Domain
{
    /// <summary>
    /// 用户信息
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        /// <summary>
        /// SID
        /// </summary>
        public string SID
        {
            get
            {
                return _sid;
            }
            set
            {
                _sid = value;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _sid, _name;
    }
}
