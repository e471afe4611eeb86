/*
 * Mutable holder of test room opens: list them, test membership, add one, or remove one with a
 * Boolean result.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.TestArrange
{
    public interface ITestRoomOpenContainer
    {
        List<BaseTestRoomOpen> EnumTestRoomOpens();
        Boolean ExistsTestRoomOpen(BaseTestRoomOpen testRoomOpen);

        void AddTestRoomOpen(BaseTestRoomOpen testRoomOpen);
        Boolean RemoveTestRoomOpen(BaseTestRoomOpen testRoomOpen);
    }
}
