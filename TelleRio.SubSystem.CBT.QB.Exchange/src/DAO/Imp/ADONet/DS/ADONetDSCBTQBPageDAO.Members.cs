/*
 * Inserts pages into CBT_QB_PAGES of the shared DataSet and loads the pages of one paper, chosen
 * by PAPER_SID and divVal.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONetDS;
using TelleRio.SubSystem.CBT.DAL.Reader;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS
{
    public partial class ADONetDSCBTQBPageDAO
    {
        private const string TABLE_NAME = "CBT_QB_PAGES";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertPages(IEnumerable<CBT_QB_PAGE> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }

        public List<CBT_QB_PAGE> LoadPagesByPaperSID(string paperSID, string divVal)
        {
            DataTable table = GetDataTableByName(TABLE_NAME);
            // The single paperSID is wrapped in an array because Select takes a set of values;
            // every page of that paper under divVal is returned.
            return ADONetDSCBTQBRows.Read(table, ADONetDSCBTQBRows.Select(table, divVal, "PAPER_SID", new[] { paperSID }), CBT_QB_PAGE.ReadFromDataReader);
        }
    }
}
