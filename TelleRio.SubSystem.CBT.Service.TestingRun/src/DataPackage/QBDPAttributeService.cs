/*
 * Turns question-bank attribute rows, fetched through DAOs from an injected factory, into domain
 * and business models, with every query filtered by the same division value. Attribute sets are
 * built from three queries (sets, definitions and the set–definition link rows called ASRs), and
 * the sets and definitions are then linked to each other in both directions. Attribute values for
 * items, sub-items and interactions are loaded as three keyed groups. Each group is converted row
 * by row with one shared mapper into its own output dictionary.
 */
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using System;
using System.Collections.Generic;

using ETBizModel = TelleRio.Biz.Model;
using TelleRio.Biz.Model.Item;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage
{
    public class QBDPAttributeService
    {
        /// <summary>
        /// The factory supplies every DAO this class uses, and each method asks it for its DAOs on
        /// every call.
        /// </summary>
        private ICBTQBDAOFactory cbtQBDAOFactory;

        public QBDPAttributeService(ICBTQBDAOFactory cbtQBDAOFactory)
        {
            this.cbtQBDAOFactory = cbtQBDAOFactory;
        }

        protected List<TelleRio.SubSystem.CBT.QB.Exchange.Domain.AttributeSet> LoadQBDMAttributeSetsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, String divVal)
        {
            ICBTQBAttributeSetDAO CBTQBAttributeSetDAO = cbtQBDAOFactory.GetCBTQBAttributeSetDAO();
            ICBTQBAttributeDefDAO CBTQBAttributeDefDAO = cbtQBDAOFactory.GetCBTQBAttributeDefDAO();
            ICBTQBASRDAO CBTQBASRDAO = cbtQBDAOFactory.GetCBTQBASRDAO();
            // All three queries use the same set SIDs and division value, so the definitions and
            // links line up with the sets being built.
            List<CBT_QB_ATTRIBUTE_SET> entity_attrSets = CBTQBAttributeSetDAO.LoadAttributeSetsBySIDs(attrSetSIDs, divVal);
            List<CBT_QB_ATTRIBUTE_DEF> entity_attrDefs = CBTQBAttributeDefDAO.LoadAttributeDefsByAttrSetSIDs(attrSetSIDs, divVal);
            Dictionary<string, List<CBT_QB_ASR>> entity_ASRs_Dict = CBTQBASRDAO.LoadASRsByAttrSetSIDs(attrSetSIDs, divVal);
            // Definitions are indexed by SID before any set is built, so each link row can find
            // its definition. Add throws if two definitions share a SID.
            Dictionary<String, AttributeDef> qbdmAttrDef_Dict = new Dictionary<String, AttributeDef>();
            AttributeDef qbdmAttrDef;
            foreach (var entity_attrDef in entity_attrDefs)
            {
                qbdmAttrDef = new AttributeDef();
                qbdmAttrDef.SID = entity_attrDef.SID;
                qbdmAttrDef.Name = entity_attrDef.NAME;
                qbdmAttrDef.Type = AttriDefTypeWrapper.MakeFromIntValue(entity_attrDef.TYPE);
                qbdmAttrDef.ApplyScope = AttriApplyScopeWrapper.MakeFromIntValue(entity_attrDef.APPLY_SCOPE);
                qbdmAttrDef_Dict.Add(qbdmAttrDef.SID, qbdmAttrDef);
            }
            List<AttributeSet> qbdmAttrSets = new List<AttributeSet>();
            AttributeSet qbdmAttrSet;
            ASR qbdmASR;
            // Output order follows the order of the rows the set DAO returns.
            foreach (CBT_QB_ATTRIBUTE_SET entity_attrSet in entity_attrSets)
            {
                qbdmAttrSet = new AttributeSet();
                qbdmAttrSet.SID = entity_attrSet.SID;
                qbdmAttrSet.Name = entity_attrSet.NAME;
                qbdmAttrSets.Add(qbdmAttrSet);
                // A set with no link rows is still in the result; it just gets no links.
                if (!entity_ASRs_Dict.ContainsKey(entity_attrSet.SID))
                    continue;
                foreach (CBT_QB_ASR entity_ASR in entity_ASRs_Dict[entity_attrSet.SID])
                {
                    qbdmASR = new ASR();
                    qbdmASR.Seq = entity_ASR.SEQ;
                    qbdmASR.ApplyType = entity_ASR.APPLY_TYPE;
                    qbdmASR.DefSID = entity_ASR.DEF_SID;
                    qbdmASR.SetSID = entity_ASR.SET_SID;
                    // The indexer throws KeyNotFoundException if a link row names a definition
                    // that the definition query did not return.
                    qbdmASR.AttributeDef = qbdmAttrDef_Dict[entity_ASR.DEF_SID];
                    qbdmASR.AttributeSet = qbdmAttrSet;
                    // Each link object is added to both its definition's and its set's ASR
                    // collections. A definition shared by two sets ends up holding links to both,
                    // so code can navigate from either end.
                    qbdmASR.AttributeDef.ASR.Add(qbdmASR);
                    qbdmASR.AttributeSet.ASR.Add(qbdmASR);
                }
            }
            return qbdmAttrSets;
        }

        /// <summary>
        /// Copies one value row into the business model. Only NUMERAL_VAL goes through the SQLValue
        /// helper; the other columns are assigned directly.
        /// </summary>
        protected AttributeVal MakeAttrValFromEntity(CBT_QB_ATTRIBUTE_VAL entity_attrVal)
        {
            return new TelleRio.Biz.Model.Item.AttributeVal()
            {
                SID = entity_attrVal.SID,
                RelateSID = entity_attrVal.RELATE_SID,
                AttributeSID = entity_attrVal.ATTRIBUTE_SID,
                BinaryVal = entity_attrVal.BINARY_VAL,
                DateTimeVal = entity_attrVal.DATETIME_VAL,
                NumeralVal = SQLValue.GetDecimalWithNull(entity_attrVal.NUMERAL_VAL),
                StringVal = entity_attrVal.STRING_VAL,
            };
        }

        // [1] 读取 AttributeSets
        public List<AttributeSet> GetAttributeSetsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, String divVal)
        {
            // This public entry point only delegates to the protected loader, which subclasses can
            // call directly.
            return LoadQBDMAttributeSetsByAttrSetSIDs(attrSetSIDs, divVal);
        }

        // [2] 读取 AttributeVals
        public void GetAttributeValsByItemSIDs(IEnumerable<string> itemSIDs, String divVal,
            out Dictionary<string, List<TelleRio.Biz.Model.Item.AttributeVal>> attrVals_item,
            out Dictionary<string, List<TelleRio.Biz.Model.Item.AttributeVal>> attrVals_subItem,
            out Dictionary<string, List<TelleRio.Biz.Model.Item.AttributeVal>> attrVals_interaction
            )
        {
            // Three separate queries use the same item SIDs and division value. Each returns lists
            // keyed by a string, and one output dictionary is built from each.
            ICBTQBAttributeValDAO CBTQBAttributeValDAO = cbtQBDAOFactory.GetCBTQBAttributeValDAO();
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> entity_attrVals_item = CBTQBAttributeValDAO.LoadAttributeValsWithItemByItemSIDs(itemSIDs, divVal);
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> entity_attrVals_subItem = CBTQBAttributeValDAO.LoadAttributeValsWithSubItemByItemSIDs(itemSIDs, divVal);
            Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> entity_attrVals_interaction = CBTQBAttributeValDAO.LoadAttributeValsWithInteractionByItemSIDs(itemSIDs, divVal);
            // The keys and per-key row order from the DAO are kept. A key whose list is empty
            // still gets an empty output list, so callers see it as present.
            attrVals_item = new Dictionary<string, List<AttributeVal>>();
            foreach (KeyValuePair<string, List<CBT_QB_ATTRIBUTE_VAL>> entity_attrVals_pair in entity_attrVals_item)
            {
                // The source is a dictionary, so its keys are unique and this Add cannot hit a
                // duplicate.
                attrVals_item.Add(entity_attrVals_pair.Key, new List<AttributeVal>());
                foreach (var entity_attrVal in entity_attrVals_pair.Value)
                {
                    attrVals_item[entity_attrVals_pair.Key].Add(MakeAttrValFromEntity(entity_attrVal));
                }
            }
            // Same conversion as for items, applied to the sub-item rows.
            attrVals_subItem = new Dictionary<string, List<AttributeVal>>();
            foreach (KeyValuePair<string, List<CBT_QB_ATTRIBUTE_VAL>> entity_attrVals_pair in entity_attrVals_subItem)
            {
                attrVals_subItem.Add(entity_attrVals_pair.Key, new List<AttributeVal>());
                foreach (var entity_attrVal in entity_attrVals_pair.Value)
                {
                    attrVals_subItem[entity_attrVals_pair.Key].Add(MakeAttrValFromEntity(entity_attrVal));
                }
            }
            // Same conversion again for interaction rows; all three out parameters are assigned
            // before the method returns.
            attrVals_interaction = new Dictionary<string, List<AttributeVal>>();
            foreach (KeyValuePair<string, List<CBT_QB_ATTRIBUTE_VAL>> entity_attrVals_pair in entity_attrVals_interaction)
            {
                attrVals_interaction.Add(entity_attrVals_pair.Key, new List<AttributeVal>());
                foreach (var entity_attrVal in entity_attrVals_pair.Value)
                {
                    attrVals_interaction[entity_attrVals_pair.Key].Add(MakeAttrValFromEntity(entity_attrVal));
                }
            }
        }
    }
}
