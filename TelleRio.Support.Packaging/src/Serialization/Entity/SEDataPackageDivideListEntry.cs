/*
 * Serializable mirror of a divide list entry: segment name, check and load become XML attributes,
 * and Behavior becomes a child element. FromEntity and ToEntity copy the three strings and convert
 * Behavior through SEDataPackageDivideListEntryBehavior in each direction.
 */
using System.Xml.Serialization;

using TelleRio.Support.Packaging.Division;

namespace TelleRio.Support.Packaging.Serialization.Entity
{
    /// <summary>
    /// Saved XML uses DataPackageSegmentListEntry as the type name, so changing it stops text
    /// written with the old name from reading back.
    /// </summary>
    [XmlType(TypeName="DataPackageSegmentListEntry")]
    public class SEDataPackageDivideListEntry
    {
        #region 序列化/反序列化
        public static DataPackageDivideListEntry FromEntity(SEDataPackageDivideListEntry entity)
        {
            DataPackageDivideListEntry result = new DataPackageDivideListEntry(
                entity.SegmentName, entity.SegmentCheck, entity.SegmentLoad);

            result.Behavior = SEDataPackageDivideListEntryBehavior.FromEntity(entity.Behavior);

            return result;
        }

        public static SEDataPackageDivideListEntry ToEntity(DataPackageDivideListEntry listEntry)
        {
            SEDataPackageDivideListEntry result = new SEDataPackageDivideListEntry(
                listEntry.SegmentName, listEntry.SegmentCheck, listEntry.SegmentLoad);

            result.Behavior = SEDataPackageDivideListEntryBehavior.ToEntity(listEntry.Behavior);

            return result;
        }
        #endregion

        #region
        [XmlAttribute]
        public string SegmentName;
        [XmlAttribute]
        public string SegmentCheck;
        [XmlAttribute]
        public string SegmentLoad;
        #endregion

        #region
        /// <summary>
        /// Initialised to a default instance, so Behavior is not null after construction even if
        /// the XML has no Behavior element.
        /// </summary>
        [XmlElement]
        public SEDataPackageDivideListEntryBehavior Behavior = new SEDataPackageDivideListEntryBehavior();
        #endregion

        #region
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public SEDataPackageDivideListEntry()
        { }

        public SEDataPackageDivideListEntry(string segName, string segCheck, string segLoad)
        {
            this.SegmentName = segName;
            this.SegmentCheck = segCheck;
            this.SegmentLoad = segLoad;
        }
        #endregion
    }
}
