/*
 * Keeps ADONetDSCBTQBDatabase instances in a case-sensitive dictionary keyed by each database's
 * Name at the moment it is added.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct.ADONet.DS
{
	public class ADONetDSCBTQBDatabasePool
	{
		public ADONetDSCBTQBDatabasePool()
		{
			this.name_database_coll = new Dictionary<string, ADONetDSCBTQBDatabase>();
		}
		public void                                           ClearDatabases()
		{
			this.name_database_coll.Clear();
		}
		public bool                                           ExistsDatabaseByName(string name)
		{
			return this.name_database_coll.ContainsKey(name);
		}
		public ADONetDSCBTQBDatabase                          GetDatabaseByName(string name)
		{
			// Throws KeyNotFoundException for an unknown name; check ExistsDatabaseByName first
			// when the name may be missing.
			return this.name_database_coll[name];
		}
		public void                                           AddDatabase(ADONetDSCBTQBDatabase database)
		{
			// A name that is already present makes Dictionary.Add throw, so an existing entry is
			// never replaced.
			this.name_database_coll.Add(database.Name, database);
		}
		public bool                                           RemoveDatabaseByName(string name)
		{
			return this.name_database_coll.Remove(name);
		}
		private Dictionary<string, ADONetDSCBTQBDatabase>     name_database_coll;
	}
}
