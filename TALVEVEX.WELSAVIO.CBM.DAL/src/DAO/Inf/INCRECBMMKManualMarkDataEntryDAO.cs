/*
 * Declares access to manual mark data entries. It covers checking for and creating a data file,
 * exporting entries through an IDataReader, inserting one entity, and loading distinct string
 * lists for two fields.
 */
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMMKManualMarkDataEntryDAO
    {
        bool ExistsDataFile();
        void CreateDataFile();

        IDataReader ExportMarkingManualMarkDataEntries();

        int InsertMarkingManualMarkDataEntry(WELSAVIO_CBM_MARKING_MANUAL_MARK_DATA_ENTRY entity);

        List<string> LoadDistinctKMHs();
        List<string> LoadDistinctINCodes();
    }
}
