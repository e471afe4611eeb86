/*
 * Adapts an AttributeDef to AttributeBase, reporting the definition's SID and Name as the
 * attribute's SID and name, and holds only that definition.
 */
using TelleRio.SubSystem.CBT.Model.Attribute;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;

namespace TelleRio.SubSystem.CBT.Review.Model
{
    public class QBBZAttribute : AttributeBase
    {
        private AttributeDef attrDef;

        public QBBZAttribute(AttributeDef attrDef)
        {
            this.attrDef = attrDef;
        }

        public override string GetSID()
        {
            return attrDef.SID;
        }

        public override string GetName()
        {
            return attrDef.Name;
        }
    }
}
