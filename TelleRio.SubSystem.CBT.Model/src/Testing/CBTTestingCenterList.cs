/*
 * A list of CBT testing centers that also implements ICBTTestingCenterCollection; it has only a
 * parameterless constructor and adds no members.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Contract.Subject;

using TelleRio.Infrastructure.DataType.Character;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
    /// 表示CBT测试中心列表，此类是一个集合类。
    /// </summary>
    public class CBTTestingCenterList : List<CBTTestingCenterBase>, ICBTTestingCenterCollection
    {
        public CBTTestingCenterList() : base() { }
    }
}
