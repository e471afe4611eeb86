/*
 * Declares insert, update and load of setting entries, with single entries looked up by parameter
 * name and no ICBTRecordImport base.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRSettingDAO
    {
        int InsertTRSettingEntry(CBT_TR_SETTING_ENTRY entity);

        int UpdateTRTestingEntry(CBT_TR_SETTING_ENTRY entity);

        List<CBT_TR_SETTING_ENTRY> LoadTRSettingEntrys();

        CBT_TR_SETTING_ENTRY LoadTRSettingEntryByParamName(string paramName);
    }
}
