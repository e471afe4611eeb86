/*
 * Converts between testing-room entity rows and testing-room model objects in both directions.
 * Reading needs a testing-center source so each room can be linked to its center object by SID.
 * Writing needs no source, because the entity only stores the center SID and testing SID, which
 * the model supplies through its getters.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT考场特定的数据访问层转换器。
    /// </summary>
    public static class NCRECBTTestingRoomFactory
    {
        public static NCRECBTTestingRoom MakeTestingRoomFromEntity(WELSAVIO_CBT_TESTING_ROOM entity_TestingRoom, ICBTTestingCenterSource testingCenterSource)
        {
            Debug.Assert(testingCenterSource != null);

            if (entity_TestingRoom == null) return null;
            // The center is looked up by the entity's TESTING_CENTER SID and cast with `as`, so a
            // returned object of another type becomes a null center instead of throwing.
            return new NCRECBTTestingRoom(entity_TestingRoom.SID, entity_TestingRoom.NAME, entity_TestingRoom.CODE,
                testingCenterSource.GetCBTTestingCenterBySID(entity_TestingRoom.TESTING_CENTER) as NCRECBTTestingCenter);
        }

        public static NCRECBTTestingRoomList MakeTestingRoomsFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_ROOM> entity_TestingRooms, ICBTTestingCenterSource testingCenterSource)
        {
            Debug.Assert(testingCenterSource != null);

            NCRECBTTestingRoomList testingRooms = new NCRECBTTestingRoomList();
            // A null sequence throws at the foreach. A null element adds a null entry to the list,
            // because MakeTestingRoomFromEntity returns null for it.
            foreach (WELSAVIO_CBT_TESTING_ROOM entity_TestingRoom in entity_TestingRooms)
            {
                testingRooms.Add(MakeTestingRoomFromEntity(entity_TestingRoom, testingCenterSource));
            }
            return testingRooms;
        }

        #region 写操作不要求提供ExpressionSource
        public static WELSAVIO_CBT_TESTING_ROOM MakeEntityFromTestingRoom(NCRECBTTestingRoom testingRoom)
        {
            if (testingRoom == null) return null;

            WELSAVIO_CBT_TESTING_ROOM entity_TestingRoom = new WELSAVIO_CBT_TESTING_ROOM(
                testingRoom.SID, testingRoom.Name, testingRoom.Code,
                testingRoom.GetTestingCenterSID(), testingRoom.GetTestingSID());
            
            return entity_TestingRoom;
        }
        #endregion
    }
}
