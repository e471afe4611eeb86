/*
 * Keeps a static registry of formatter families, each pairing a code with a formatter's full type
 * name and assembly name so the formatter can be created by reflection. The static constructor
 * fills the registry with five built-in families before Familys is first read. Lookups go through
 * two dictionaries kept in step, one keyed by code and one by type full name. Both lookups return
 * null rather than throw on an unknown key.
 */
namespace TelleRio.Support.Specification.Formatter {
	public class SpecAttrValueFormatterFamily {
		#region Entity
		/// <summary>
		/// Both maps hold the same family objects, and Regist and Clear always update both.
		/// </summary>
		public class SpecAttrValueFormatterFamilyCollection : System.Collections.Generic.IEnumerable<SpecAttrValueFormatterFamily> {
			private System.Collections.Generic.Dictionary<string, SpecAttrValueFormatterFamily> code_family_map;
			private System.Collections.Generic.Dictionary<string, SpecAttrValueFormatterFamily> typefullname_family_map;

			public SpecAttrValueFormatterFamilyCollection() {
				code_family_map = new System.Collections.Generic.Dictionary<string, SpecAttrValueFormatterFamily>();
				typefullname_family_map = new System.Collections.Generic.Dictionary<string, SpecAttrValueFormatterFamily>();
			}
			public void Clear() {
				code_family_map.Clear();
				typefullname_family_map.Clear();
			}
			public bool ContainsByCode(string code) { return code_family_map.ContainsKey(code); }
			/// <summary>
			/// A null code makes ContainsKey throw ArgumentNullException rather than return null.
			/// </summary>
			public SpecAttrValueFormatterFamily GetByCode(string code) { return code_family_map.ContainsKey(code) ? code_family_map[code] : null; }
			public SpecAttrValueFormatterFamily GetByTypeFullName(string typeFullName) { return typefullname_family_map.ContainsKey(typeFullName) ? typefullname_family_map[typeFullName] : null; }
			public void Regist(SpecAttrValueFormatterFamily family) {
				// Dictionary.Add throws ArgumentException on a duplicate key and
				// ArgumentNullException on a null one. A family made by MakeFamilyWithNoCode
				// therefore cannot be registered here.
				code_family_map.Add(family.Code, family);
				typefullname_family_map.Add(family.TypeFullName, family);
			}
			public void RegistRange(System.Collections.Generic.IEnumerable<SpecAttrValueFormatterFamily> familys) {
				foreach (var family in familys) { this.Regist(family); }
			}
			/// <summary>
			/// Enumeration walks the code-keyed map, so each registered family is yielded once.
			/// </summary>
			public System.Collections.Generic.IEnumerator<SpecAttrValueFormatterFamily> GetEnumerator() { return code_family_map.Values.GetEnumerator(); }
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
			public SpecAttrValueFormatterFamily this[string code] {
				get { return GetByCode(code); }
			}
		}
		#endregion Entity
		private static SpecAttrValueFormatterFamilyCollection familys;
		public static SpecAttrValueFormatterFamilyCollection Familys { get { return familys; } private set { familys = value; } }
		/// <summary>
		/// The runtime runs this once, before the first use of any static member, so callers never
		/// see a null Familys.
		/// </summary>
		static SpecAttrValueFormatterFamily() {
			Familys = new SpecAttrValueFormatterFamilyCollection();
			InitFamilys();
		}
		private static void InitFamilys() {
			// Clearing first means a repeated call would not run into duplicate-key errors in
			// Regist.
			Familys.Clear();
			Familys.Regist(new SpecAttrValueFormatterFamily("FORM_FAMI_0001", Functions.ReflectHelper.GetTypeFullName<Formatter.Extends.StringSpecAttrValueFormatter>(), TelleRio.Support.Functions.ReflectHelper.GetTypeAssemblyName<Formatter.Extends.StringSpecAttrValueFormatter>()));
			Familys.Regist(new SpecAttrValueFormatterFamily("FORM_FAMI_0002", Functions.ReflectHelper.GetTypeFullName<Formatter.Extends.IntegerSpecAttrValueFormatter>(), TelleRio.Support.Functions.ReflectHelper.GetTypeAssemblyName<Formatter.Extends.IntegerSpecAttrValueFormatter>()));
			Familys.Regist(new SpecAttrValueFormatterFamily("FORM_FAMI_0003", Functions.ReflectHelper.GetTypeFullName<Formatter.Extends.FloatSpecAttrValueFormatter>(), TelleRio.Support.Functions.ReflectHelper.GetTypeAssemblyName<Formatter.Extends.FloatSpecAttrValueFormatter>()));
			Familys.Regist(new SpecAttrValueFormatterFamily("FORM_FAMI_0004", Functions.ReflectHelper.GetTypeFullName<Formatter.Extends.DateTimeSpecAttrValueFormatter>(), TelleRio.Support.Functions.ReflectHelper.GetTypeAssemblyName<Formatter.Extends.DateTimeSpecAttrValueFormatter>()));
			Familys.Regist(new SpecAttrValueFormatterFamily("FORM_FAMI_0005", Functions.ReflectHelper.GetTypeFullName<Formatter.Extends.StringListSpecAttrValueFormatter>(), TelleRio.Support.Functions.ReflectHelper.GetTypeAssemblyName<Formatter.Extends.StringListSpecAttrValueFormatter>()));
		}
		/// <summary>
		/// Builds a family with a null Code, so it carries only the type and assembly names.
		/// </summary>
		public static SpecAttrValueFormatterFamily MakeFamilyWithNoCode(string typeFullName, string typeAssemblyName) { return new SpecAttrValueFormatterFamily(null, typeFullName, typeAssemblyName); }
		/// <summary>
		/// Leaves all three properties null until they are set.
		/// </summary>
		public SpecAttrValueFormatterFamily() {}
		public SpecAttrValueFormatterFamily(string code, string typeFullName, string typeAssemblyName) : this() {
			Code = code;
			TypeFullName = typeFullName;
			TypeAssemblyName = typeAssemblyName;
		}
		public string Code { get; set; }
		public string TypeFullName { get; set; }
		public string TypeAssemblyName { get; set; }
	}
}
