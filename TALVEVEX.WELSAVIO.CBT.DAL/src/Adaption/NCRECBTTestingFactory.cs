/*
 * Maps computer-test rows (WELSAVIO_CBT_TESTING) to NCRECBTTesting models and back, one object at
 * a time. A helper maps a whole sequence into a List. A null input in either direction gives null.
 */
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.SQLServer;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    /// <summary>
    /// 机试模型工厂
    /// </summary>
    public static class NCRECBTTestingFactory
    {
        #region 机试相关

        public static NCRECBTTesting MakeTestingFromEntity(WELSAVIO_CBT_TESTING entity_Testing)
        {
            if (entity_Testing == null)
            {
                return null;
            }

            // The model constructor takes SID, name, code, creation time, exam. The entity
            // constructor on the way back takes SID, exam, creation time, name, code. Each call
            // must keep its own order.
            return new NCRECBTTesting(entity_Testing.SID, entity_Testing.NAME, entity_Testing.CODE, entity_Testing.CREATE_TIME, entity_Testing.EXAM);
        }

        public static List<NCRECBTTesting> MakeTestingsFromEntities(IEnumerable<WELSAVIO_CBT_TESTING> entity_Testings)
        {
            List<NCRECBTTesting> testingList = new List<NCRECBTTesting>();

            // A null element gives a null list item rather than being skipped, and an empty
            // sequence gives an empty list.
            foreach (WELSAVIO_CBT_TESTING entity in entity_Testings)
            {
                testingList.Add(MakeTestingFromEntity(entity));
            }

            return testingList;
        }

        public static WELSAVIO_CBT_TESTING MakeEntityFromTesting(NCRECBTTesting testing)
        {
            if (testing == null)
            {
                return null;
            }

            return new WELSAVIO_CBT_TESTING(testing.SID, testing.Exam, testing.CreateTime, testing.Name, testing.Code);
        }

        #endregion
    }
}
