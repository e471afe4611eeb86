// Stand-in for Microsoft.Office.Interop.Access.Dao, the DAO object model of Microsoft Access, which
// these machines lack. It holds only the types and members the scoring code calls; no database is
// ever opened through it (the Access stand-in refuses to open one), so the collections stay empty.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Access.Dao
{
    public enum RecordsetOptionEnum { dbFailOnError = 128 }

    public enum FieldAttributeEnum { dbFixedField = 1, dbAutoIncrField = 16 }

    public class Property
    {
        public string Name { get; set; }
        public dynamic Value { get; set; }
    }

    /// <summary>A named collection: by position or by name (a missing name throws, as in DAO).</summary>
    public class Named<T> : List<T> where T : class
    {
        private readonly System.Func<T, string> name;
        public Named(System.Func<T, string> name) { this.name = name; }
        public T this[string key]
        {
            // A missing name throws KeyNotFoundException here, where DAO raises a COMException
            // (error 3265), so code that catches only COMException will not see it.
            get { return this.FirstOrDefault(x => string.Equals(name(x), key, System.StringComparison.OrdinalIgnoreCase)) ?? throw new KeyNotFoundException("Item not found in this collection: " + key); }
        }
    }

    public class Properties : Named<Property> { public Properties() : base(p => p.Name) { } }

    public class Field
    {
        public string Name { get; set; }
        public int Attributes { get; set; }
        public string SourceTable { get; set; }
        public string SourceField { get; set; }
        public string ValidationRule { get; set; }
        public string ValidationText { get; set; }
        public dynamic Value { get; set; }
        public Properties Properties { get; } = new Properties();
    }

    public class Fields : Named<Field> { public Fields() : base(f => f.Name) { } }

    public class Index
    {
        public string Name { get; set; }
        public bool Unique { get; set; }
    }

    public class TableDef
    {
        public string Name { get; set; }
        public Fields Fields { get; } = new Fields();
        public List<Index> Indexes { get; } = new List<Index>();
        public Properties Properties { get; } = new Properties();
    }

    public class Recordset
    {
        public bool EOF { get; set; } = true;
        public Fields Fields { get; } = new Fields();
        /// <summary>
        /// A new recordset is always empty, and MoveNext only sets EOF; DAO moves to the next
        /// record and raises an error when already past the end.
        /// </summary>
        public void MoveNext() { EOF = true; }
        public void Close() { }
    }

    public class QueryDef
    {
        public string Name { get; set; }
        public string SQL { get; set; }
        public Fields Fields { get; } = new Fields();
        public Recordset OpenRecordset() { return new Recordset(); }
        /// <summary>
        /// Execute runs nothing and ignores the options, so dbFailOnError never raises an error
        /// here.
        /// </summary>
        public void Execute(object options) { }
    }

    public class Relation
    {
        public string Table { get; set; }
        public string ForeignTable { get; set; }
        public int Attributes { get; set; }
    }

    public class Database
    {
        public List<TableDef> TableDefs { get; } = new List<TableDef>();
        public List<QueryDef> QueryDefs { get; } = new List<QueryDef>();
        public List<Relation> Relations { get; } = new List<Relation>();
        public Properties Properties { get; } = new Properties();
        public Recordset OpenRecordset(string source) { return new Recordset(); }
        public void Close() { }
    }
}
