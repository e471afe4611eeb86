/*
 * Abstract subtype of BaseOrganizationDomain that adds no members of its own.
 */
using TelleRio.Biz.Model.Organization;

namespace TelleRio.Biz.Model.Center
{
    public abstract class BaseCenterDomain : BaseOrganizationDomain
    {
        public BaseCenterDomain()
        {
        }
    }
}
