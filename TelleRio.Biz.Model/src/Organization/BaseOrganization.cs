using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Organization
{
    /// <summary>
    /// 组织（机构）
    /// </summary>
    [Serializable]
    public abstract class BaseOrganization
    {
        /// <summary>
        /// 获取组织所属的组织域
        /// </summary>
        public abstract BaseOrganizationDomain GetOrganizationDomainRef();

        /// <summary>
        /// 获取下级组织
        /// </summary>
        public abstract List<BaseOrganization> GetSubOrgs();
    }

    /// <summary>
    /// 组织域
    /// </summary>
    [Serializable]
    public abstract class BaseOrganizationDomain
    {
    }
}
