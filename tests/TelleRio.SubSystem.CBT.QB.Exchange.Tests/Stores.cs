using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.ADONet.DS;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct.ADONet.DS;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;

// SQLite registers its SQL functions (getdate) on first use; parallel tests could open a
// connection while that happens.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TelleRio.SubSystem.CBT.QB.Exchange.Tests
{
    /// <summary>
    /// QB stores the tests make: SQLite files from the shipped schema, and DataSet stores.
    /// </summary>
    internal sealed class Stores : IDisposable
    {
        private readonly List<string> files = new List<string>();

        public string NewFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "qb_" + Guid.NewGuid().ToString("N") + ".db");
            CBTQBEmbeddedResource.CreateSQLiteTables(path);
            files.Add(path);
            return path;
        }

        public ICBTQBDAOFactory NewSQLite()
        {
            return new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(NewFile()));
        }

        public static ICBTQBDAOFactory NewDataSet()
        {
            return new ADONetDSCBTQBDAOFactory(ADONetDSCBTQBDatabase.CreateDatabase("qb").DataSet);
        }

        /// <summary>
        /// One row in every table through each DAO's Insert method; SID-like columns get sid, the
        /// division column divVal, other text columns their own name.
        /// </summary>
        public static void Fill(ICBTQBDAOFactory factory, string divVal, string sid = "S1")
        {
            foreach (var getter in typeof(ICBTQBDAOFactory).GetMethods())
            {
                object dao = getter.Invoke(factory, null);
                var insert = getter.ReturnType.GetMethods().Single(m => m.Name.StartsWith("Insert"));
                Type type = insert.GetParameters()[0].ParameterType.GetGenericArguments()[0];
                object entity = Activator.CreateInstance(type);
                foreach (var p in type.GetProperties())
                {
                    if (p.PropertyType == typeof(string))
                        p.SetValue(entity, p.Name == "DIV_VAL" ? divVal : p.Name.EndsWith("SID") || p.Name == "CODE" ? sid : p.Name);
                    else if (p.PropertyType == typeof(int))
                        p.SetValue(entity, 1);
                }
                Array one = Array.CreateInstance(type, 1);
                one.SetValue(entity, 0);
                insert.Invoke(dao, new object[] { one });
            }
        }

        /// <summary>
        /// Row count of every table of the division, in the factory's getter order.
        /// </summary>
        public static int[] Counts(ICBTQBDAOFactory factory, string divVal)
        {
            return typeof(ICBTQBDAOFactory).GetMethods().Select(getter =>
            {
                object dao = getter.Invoke(factory, null);
                var export = getter.ReturnType.GetMethods().Single(m => m.Name.StartsWith("Export") && m.Name.EndsWith("ByDivVal"));
                int count = 0;
                using (IDataReader reader = (IDataReader)export.Invoke(dao, new object[] { divVal }))
                {
                    while (reader.Read()) count++;
                }
                return count;
            }).ToArray();
        }

        public void Dispose()
        {
            foreach (string file in files)
            {
                File.Delete(file);
            }
        }
    }
}
