/*
 * XML form of a segment manifest: the package name as an attribute plus one serialized entry per
 * segment. FromEntity and ToEntity rebuild one side from the other, converting each entry in list
 * order so that segment order survives a save and load.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Support.Packaging.Division;

namespace TelleRio.Support.Packaging.Serialization.Entity
{
    [XmlType(TypeName = "DataPackageSegmentList")]
    public class SEDataPackageDivideList
    {
        [XmlAttribute]
        public string PackageName;

        /// <summary>
        /// The list is created up front, so a manifest with no entries still has an empty, non-null
        /// list after construction.
        /// </summary>
        [XmlArray]

        public List<SEDataPackageDivideListEntry> ListEntries = new List<SEDataPackageDivideListEntry>();

        public static DataPackageDivideList FromEntity(SEDataPackageDivideList entity)
        {
            var result = new DataPackageDivideList(entity.PackageName);
            foreach (var se in entity.ListEntries)
                result.ListEntries.Add(SEDataPackageDivideListEntry.FromEntity(se));

            return result;
        }

        public static SEDataPackageDivideList ToEntity(DataPackageDivideList list)
        {
            var result = new SEDataPackageDivideList(list.PackageName);
            foreach (var se in list.ListEntries)
                result.ListEntries.Add(SEDataPackageDivideListEntry.ToEntity(se));

            return result;
        }

        public SEDataPackageDivideList()
        {

        }

        public SEDataPackageDivideList(string packageName)
        {
            this.PackageName = packageName;
        }
    }
}
