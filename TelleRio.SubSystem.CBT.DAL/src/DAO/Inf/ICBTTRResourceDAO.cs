/*
 * Declares insert, delete, load and count of resource records by SID or by testing, with no
 * ICBTRecordImport base and no reader-based import or export.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRResourceDAO
    {
        int InsertTRResource(CBT_TR_RESOURCE entity);

        int DeleteTRResourceBySID(string testingRunResourceSID);

        int DeleteTRResourcesByTesting(string testingSID);

        List<CBT_TR_RESOURCE> LoadTRResourcesByTesting(string testingSID);

        int LoadTRResourceCountByTesting(string testingSID);
    }
}
