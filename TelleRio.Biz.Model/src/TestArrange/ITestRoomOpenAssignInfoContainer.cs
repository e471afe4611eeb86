/*
 * Mutable holder of test room open assignment infos: list them, add one, or remove one with a
 * Boolean result.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.TestArrange
{
    public interface ITestRoomOpenAssignInfoContainer
    {
        List<BaseTestRoomOpenAssignInfo> EnumTestRoomOpenAssignInfos();

        void AddTestRoomOpenAssignInfo(BaseTestRoomOpenAssignInfo testRoomOpenAssignInfo);
        Boolean RemoveTestRoomOpenAssignInfo(BaseTestRoomOpenAssignInfo testRoomOpenAssignInfo);
    }
}
