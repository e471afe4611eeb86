/*
 * Enumerable link resources that can also list their names.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Resource
{
    public interface ILinkResourceCollection : IEnumerable<LinkResourceBase>
    {
        List<String> GetNames();
    }
}
