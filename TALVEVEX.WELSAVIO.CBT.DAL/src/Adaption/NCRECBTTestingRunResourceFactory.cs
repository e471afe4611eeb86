/*
 * Converts testing-run resource entity rows to model objects and back. Reading builds the resource
 * from its SID, name, type and content, and links the owning testing only when a testing source is
 * passed in. Writing rebuilds an entity from the model's getters, which include the testing SID.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT考试资源特定的数据访问层转换器。
    /// </summary>
    public static class NCRECBTTestingRunResourceFactory
    {
        public static NCRECBTTestingRunResource MakeTestingRunResourceFromEntity(WELSAVIO_CBT_TESTING_RUN_RESOURCE entityResource, ICBTTestingSource testingSource = null)
        {
            if (entityResource == null) return null;

            NCRECBTTestingRunResource testingRunResource = new NCRECBTTestingRunResource(entityResource.SID, entityResource.NAME, entityResource.TYPE, entityResource.CONTENT);
            // Without a source, the Testing property keeps whatever the constructor gave it. With
            // a source, the direct cast throws InvalidCastException if the returned object is not
            // an NCRECBTTesting, while a null result passes through as null.
            if (testingSource != null)
            {
                testingRunResource.Testing = (NCRECBTTesting)testingSource.GetCBTTestingBySID(entityResource.TESTING);
            }

            return testingRunResource;
        }

        public static List<NCRECBTTestingRunResource> MakeTestingRunResourceFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_RUN_RESOURCE> entityResources, ICBTTestingSource testingSource)
        {
            List<NCRECBTTestingRunResource> testingRunResources = new List<NCRECBTTestingRunResource>();
            foreach (WELSAVIO_CBT_TESTING_RUN_RESOURCE entityResource in entityResources)
            {
                // The source is passed on unchanged, so a null source here means no resource gets
                // its Testing set. Null entities become null list entries.
                testingRunResources.Add(MakeTestingRunResourceFromEntity(entityResource, testingSource));
            }
            return testingRunResources;
        }

        public static WELSAVIO_CBT_TESTING_RUN_RESOURCE MakeEntityFromTestingRunResource(NCRECBTTestingRunResource testingRunResource)
        {
            if (testingRunResource == null) return null;

            WELSAVIO_CBT_TESTING_RUN_RESOURCE entityResource = new WELSAVIO_CBT_TESTING_RUN_RESOURCE(
                testingRunResource.GetSID(),
                testingRunResource.GetTestingSID(),
                testingRunResource.GetName(),
                testingRunResource.Type,
                testingRunResource.DataContent);

            return entityResource;
        }
    }
}
