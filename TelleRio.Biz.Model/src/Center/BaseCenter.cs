/*
 * Abstract organization that obtains its organization domain from the center-specific domain
 * accessor and reports no sub-organizations.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Organization;

namespace TelleRio.Biz.Model.Center
{
    [Serializable]
    public abstract class BaseCenter : BaseOrganization
    {
        public abstract List<BaseCenterPart> GetCenterParts();

        public abstract BaseCenterDomain GetCenterDomainRef();

        public sealed override BaseOrganizationDomain GetOrganizationDomainRef()
        {
            return this.GetCenterDomainRef();
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must check for null before iterating.
        /// </summary>
        public override List<BaseOrganization> GetSubOrgs()
        {
            return null;
        }
    }
}
