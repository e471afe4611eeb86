/*
 * Reads attribute metadata and values through DAOs from the injected factory, filtered by a
 * division value, and turns the entity rows into domain objects. Attribute sets are assembled from
 * three queries (definitions, sets and ASR link rows), and each ASR is wired to both its
 * definition and its set. Item attribute values come back as three dictionaries, for items,
 * sub-items and interactions, each keyed as the DAO keys them, with every entity copied into an
 * AttributeVal.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.Biz.Model.Item;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    /// <summary>
    /// 题库属性管理服务
    /// </summary>
    public class RVQBAttributeMngService
    {
        private ICBTQBDAOFactory cbtQBDAOFactory;

        public RVQBAttributeMngService(ICBTQBDAOFactory cbtQBDAOFactory)
        {
            this.cbtQBDAOFactory = cbtQBDAOFactory;
        }

        /// <summary>
        /// 按属性集SID列表加载题库内存属性集定义列表
        /// </summary>
        protected List<AttributeSet> LoadQBDMAttributeSetsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal)
        {
            ICBTQBAttributeSetDAO attrSetDAO = cbtQBDAOFactory.GetCBTQBAttributeSetDAO();
            ICBTQBAttributeDefDAO attrDefDAO = cbtQBDAOFactory.GetCBTQBAttributeDefDAO();
            ICBTQBASRDAO asrDAO = cbtQBDAOFactory.GetCBTQBASRDAO();

            List<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_SET> attrSets 
                = attrSetDAO.LoadAttributeSetsBySIDs(attrSetSIDs, divVal);
            List<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_DEF> attrDefs 
                = attrDefDAO.LoadAttributeDefsByAttrSetSIDs(attrSetSIDs, divVal);
            Dictionary<string, List<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ASR>> asrs 
                = asrDAO.LoadASRsByAttrSetSIDs(attrSetSIDs, divVal);

            // Definitions are indexed by SID for the ASR wiring below; Dictionary.Add throws
            // ArgumentException if the definition query returns the same SID twice.
            Dictionary<string, AttributeDef> attrDefDict = new Dictionary<string, AttributeDef>();
            foreach (TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_DEF entity_attr in attrDefs)
            {
                AttributeDef attrDef = new AttributeDef();
                attrDef.SID = entity_attr.SID;
                attrDef.Name = entity_attr.NAME;
                // Type and scope are stored as integers and are turned into wrappers here.
                attrDef.Type = AttriDefTypeWrapper.MakeFromIntValue(entity_attr.TYPE);
                attrDef.ApplyScope = AttriApplyScopeWrapper.MakeFromIntValue(entity_attr.APPLY_SCOPE);
                attrDefDict.Add(attrDef.SID, attrDef);
            }

            // The result order follows the order the set query returns.
            List<AttributeSet> attrSetList = new List<AttributeSet>();
            foreach (TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_SET entity_set in attrSets)
            {
                AttributeSet attrSet = new AttributeSet();
                attrSet.SID = entity_set.SID;
                attrSet.Name = entity_set.NAME;
                attrSetList.Add(attrSet);

                // A set with no ASR rows is still returned, just with no links added here.
                if (!asrs.ContainsKey(entity_set.SID))
                {
                    continue;
                }
                foreach (TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ASR entity_asr in asrs[entity_set.SID])
                {
                    ASR asr = new ASR();
                    asr.Seq = entity_asr.SEQ;
                    asr.ApplyType = entity_asr.APPLY_TYPE;
                    asr.DefSID = entity_asr.DEF_SID;
                    asr.SetSID = entity_asr.SET_SID;
                    // The indexer throws KeyNotFoundException when an ASR row names a definition
                    // that is absent from the definitions loaded for these sets.
                    asr.AttributeDef = attrDefDict[entity_asr.DEF_SID];
                    asr.AttributeSet = attrSet;
                    // Links go both ways, so the definition and the set each record the ASR.
                    // Because one AttributeDef object is shared per SID, a definition used by two
                    // loaded sets ends up with ASRs from both.
                    asr.AttributeDef.ASR.Add(asr);
                    asr.AttributeSet.ASR.Add(asr);
                }
            }
            return attrSetList;
        }

        /// <summary>
        /// 仅填充数据栏属性部分
        /// </summary>
        protected AttributeVal MakeAttrValFromEntity(TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL entity_attrVal)
        {
            // Copies the value columns one to one; the numeric column goes through
            // SQLValue.GetDecimalWithNull to fill the nullable NumeralVal.
            return new AttributeVal
            {
                SID = entity_attrVal.SID,
                RelateSID = entity_attrVal.RELATE_SID,
                AttributeSID = entity_attrVal.ATTRIBUTE_SID,
                BinaryVal = entity_attrVal.BINARY_VAL,
                DateTimeVal = entity_attrVal.DATETIME_VAL,
                NumeralVal = SQLValue.GetDecimalWithNull(entity_attrVal.NUMERAL_VAL),
                StringVal = entity_attrVal.STRING_VAL
            };
        }

        /// <summary>
        /// 按属性集SID列表加载属性集定义列表
        /// </summary>
        /// <param name="attrSetSIDs">属性集SID列表</param>
        public List<AttributeSet> GetAttributeSetsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal)
        {
            // Thin public entry point; callers get freshly built objects on each call, with no
            // caching.
            return LoadQBDMAttributeSetsByAttrSetSIDs(attrSetSIDs, divVal);
        }

        /// <summary>
        /// 按条目SID获取条目的属性值
        /// </summary>
        /// <param name="itemSIDs">条目SID列表</param>
        /// <param name="attrVals_item">返回：基准条目属性值</param>
        /// <param name="attrVals_subItem">返回：子条目属性值</param>
        /// <param name="attrVals_interaction">返回：交互属性值</param>
        public void GetAttributeValsByItemSIDs(IEnumerable<string> itemSIDs, string divVal, out Dictionary<string, List<AttributeVal>> attrVals_item, out Dictionary<string, List<AttributeVal>> attrVals_subItem, out Dictionary<string, List<AttributeVal>> attrVals_interaction)
        {
            // Three separate queries share the same item SIDs and division value, one for each
            // level: item, sub-item and interaction.
            ICBTQBAttributeValDAO dao = cbtQBDAOFactory.GetCBTQBAttributeValDAO();

            Dictionary<string, List<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL>> attrVals_item_entity
                = dao.LoadAttributeValsWithItemByItemSIDs(itemSIDs, divVal);
            Dictionary<string, List<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL>> attrVals_subItem_entity
                = dao.LoadAttributeValsWithSubItemByItemSIDs(itemSIDs, divVal);
            Dictionary<string, List<TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL>> attrVals_interaction_entity
                = dao.LoadAttributeValsWithInteractionByItemSIDs(itemSIDs, divVal);

            // Each output dictionary is created before its loop, so a query with no entries gives
            // an empty dictionary rather than null; keys are copied as the DAO returns them.
            attrVals_item = new Dictionary<string, List<AttributeVal>>();
            foreach (var pair in attrVals_item_entity)
            {
                attrVals_item.Add(pair.Key, new List<AttributeVal>());
                foreach (TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL entity_attrVal in pair.Value)
                {
                    TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL v = entity_attrVal;
                    attrVals_item[pair.Key].Add(MakeAttrValFromEntity(v));
                }
            }

            attrVals_subItem = new Dictionary<string, List<AttributeVal>>();
            foreach (var pair in attrVals_subItem_entity)
            {
                attrVals_subItem.Add(pair.Key, new List<AttributeVal>());
                foreach (TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL entity_attrVal in pair.Value)
                {
                    TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL v = entity_attrVal;
                    attrVals_subItem[pair.Key].Add(MakeAttrValFromEntity(v));
                }
            }

            // The interaction map is filled the same way as the item and sub-item maps, with one
            // AttributeVal per entity in the same order.
            attrVals_interaction = new Dictionary<string, List<AttributeVal>>();
            foreach (var pair in attrVals_interaction_entity)
            {
                attrVals_interaction.Add(pair.Key, new List<AttributeVal>());
                foreach (TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL entity_attrVal in pair.Value)
                {
                    TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity.CBT_QB_ATTRIBUTE_VAL v = entity_attrVal;
                    attrVals_interaction[pair.Key].Add(MakeAttrValFromEntity(v));
                }
            }
        }
    }
}
