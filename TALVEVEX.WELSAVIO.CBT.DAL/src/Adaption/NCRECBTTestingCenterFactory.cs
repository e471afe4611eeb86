/*
 * Converts between testing-center table rows and NCRECBTTestingCenter model objects in both
 * directions. Reading a row uses an ICBTTestingSource to turn the row's TESTING key into its
 * testing object. Writing back stores only the testing's SID, taken from GetTestingSID.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.Model.Testing;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    public static class NCRECBTTestingCenterFactory
    {
        public static NCRECBTTestingCenter MakeTestingCenterFromEntity(WELSAVIO_CBT_TESTING_CENTER entity_TestingCenter, ICBTTestingSource testingSource)
        {
            // The assert only fires in debug builds. In release builds, a null source throws at
            // the lookup below for any non-null row.
            Debug.Assert(testingSource != null);
            if (entity_TestingCenter == null)
            {
                return null;
            }
            // The `as` cast gives a null testing, not an exception, when the source returns an
            // object of another type.
            return new NCRECBTTestingCenter(
                    entity_TestingCenter.SID,
                    entity_TestingCenter.NAME,
                    entity_TestingCenter.CODE,
                    testingSource.GetCBTTestingBySID(entity_TestingCenter.TESTING) as NCRECBTTesting
                );
        }

        public static NCRECBTTestingCenterList MakeTestingCentersFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_CENTER> 
                                                                              entity_TestingCenters,
                                                                              ICBTTestingSource testingSource)
        {
            Debug.Assert(testingSource != null);
            NCRECBTTestingCenterList result = new NCRECBTTestingCenterList();
            // A null row adds a null entry instead of being skipped, so the list length always
            // matches the input count.
            foreach (WELSAVIO_CBT_TESTING_CENTER entity in entity_TestingCenters)
            {
                result.Add(MakeTestingCenterFromEntity(entity, testingSource));
            }
            return result;
        }

        public static WELSAVIO_CBT_TESTING_CENTER MakeEntityFromTestingCenter(NCRECBTTestingCenter testingCenter)
        {
            if (testingCenter == null)
            {
                return null;
            }
            WELSAVIO_CBT_TESTING_CENTER entity = new WELSAVIO_CBT_TESTING_CENTER(
                testingCenter.SID, testingCenter.Code, testingCenter.Name, 
                testingCenter.GetTestingSID());
            return entity;
        }
    }
}
