/*
 * Contract for revoking arrangements from a container, returning a list of room open assignment
 * infos.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.TestArrange
{
    public interface ITestArrangeRevoke
    {
        List<BaseTestRoomOpenAssignInfo> RevokeArrange(ITestRoomOpenAssignInfoContainer testRoomOpenAssignInfoContainer);
    }
}
