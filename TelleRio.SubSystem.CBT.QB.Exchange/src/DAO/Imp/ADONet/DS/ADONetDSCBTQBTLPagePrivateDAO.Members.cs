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
    public partial class ADONetDSCBTQBTLPagePrivateDAO
    {
        private const string TABLE_NAME = "CBT_QB_TL_PAGE_PRIVATES";

        /// <summary>
        /// Adds one row per entity to the table; returns the number of rows added.
        /// </summary>
        public int InsertTLPagePrivates(IEnumerable<CBT_QB_TL_PAGE_PRIVATE> entities)
        {
            return ADONetDSCBTQBRows.Insert(GetDataTableByName(TABLE_NAME), entities);
        }
    }
}
