/*
 * A plain list of resource package entries, each pairing a package name with its handler code.
 * Neither type adds behavior or checks.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.TestingRun.Package.Resource
{
    /// <summary>
    /// 资源包清单
    /// </summary>
    public class ResourcePackageList : List<ResourcePackageListEntry>
    {
    }

    /// <summary>
    /// 资源包清单条目：包名称与处理它的处理器代码。
    /// </summary>
    public class ResourcePackageListEntry
    {
        public String Name { get; set; }

        public String HandlerCode { get; set; }
    }
}
