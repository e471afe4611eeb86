/*
 * Carries an entry behavior's two flags in XML form and converts to and from
 * DataPackageDivideListEntryBehavior by copying CheckSegment and CheckPackage. XmlType makes the
 * serialized type name DataPackageSegmentListEntryBehavior, and both flags are written as
 * attributes.
 */
using TelleRio.Support.Packaging.Division;
using System.Xml.Serialization;

namespace TelleRio.Support.Packaging.Serialization.Entity
{
    [XmlType(TypeName = "DataPackageSegmentListEntryBehavior")]
    public class SEDataPackageDivideListEntryBehavior
    {
        [XmlAttribute]
        public bool CheckSegment;

        [XmlAttribute]
        public bool CheckPackage;

        public static DataPackageDivideListEntryBehavior FromEntity(SEDataPackageDivideListEntryBehavior entity)
        {
            return new DataPackageDivideListEntryBehavior(
                entity.CheckSegment
                , entity.CheckPackage);
        }

        public static SEDataPackageDivideListEntryBehavior ToEntity(DataPackageDivideListEntryBehavior behavior)
        {
            return new SEDataPackageDivideListEntryBehavior(
                behavior.CheckSegment
                , behavior.CheckPackage);

        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public SEDataPackageDivideListEntryBehavior()
        {

        }

        public SEDataPackageDivideListEntryBehavior(bool checkSegment, bool checkPackage)
        {
            this.CheckSegment = checkSegment;
            this.CheckPackage = checkPackage;
        }

    }
}
