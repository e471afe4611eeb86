/*
 * Fills statistics item objects with question-bank data from SQL Server: item codes and text, each
 * item's interactions in subitem then interaction sequence order, the mark standards filed under
 * the first of their interactions, and choice options. BuildingMKStatItemsFromQB updates a list of
 * items it is given, querying per item. The list overload of BuildingMKStatItemsFromQB_NoPaperInfo
 * reads the marks of all items in one ordered query, collects rows per item and passes each group
 * to SaveItem. The string overload first collects item SIDs through caller-supplied SQL. All
 * queries run through the Database and GetSqlStringCommand members of the EntLibMSSQLDAO base.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.SqlClient;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Mark.Rule;
using TelleRio.Biz.Model.Mark.Standard;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Profile;
using TelleRio.Biz.Model.Extract.Condition;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat.Imp.EntLib.MSSQL;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Question-bank statistics DAO that opens its commands on the connection string given to the
    /// base class.
    /// </summary>
    public class EntLibMSSQLCBTMKStatDAOForQB : EntLibMSSQLDAO, ICBTMKStatDAOForQB
    {
        /// <summary>
        /// The connection string goes straight to EntLibMSSQLDAO, which provides the Database used
        /// by every query here.
        /// </summary>
        public EntLibMSSQLCBTMKStatDAOForQB(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 封装试题相关信息
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public List<CBT_MK_STAT_ITEM> BuildingMKStatItemsFromQB(List<CBT_MK_STAT_ITEM> items)
        {
            string sql;
            // Runs four separate queries per item, so cost grows linearly with the list; the
            // NoPaperInfo overloads fetch the marks, items and choices in one query and add one
            // query per item for its interactions.
            foreach (CBT_MK_STAT_ITEM item in items)
            {
                #region 试题信息
                // Item codes and text come from the Item row whose sid equals item.Item.
                sql = "select Code,PlainText,FamilyCode from Item where sid =@ItemSID";
                DbCommand itemCommand = GetSqlStringCommand(Database,sql);
                Database.AddInParameter(itemCommand, "@ItemSID", DbType.String, item.Item);
                using (IDataReader reader = Database.ExecuteReader(itemCommand))
                {
                    // If no Item row matches, the code and text fields keep whatever values the
                    // caller set.
                    if (reader.Read())
                    {
                        item.ItemCode = SQLValue.GetString(reader["Code"]);
                        item.ItemPlainText = SQLValue.GetString(reader["PlainText"]);
                        item.ItemFamilyCode = SQLValue.GetString(reader["FamilyCode"]);
                    }
                }
                #endregion

                #region 创建 以 InteractionSid 为主键的字典体
                // Keys are interaction SIDs. Each value maps a mark standard SID to the
                // interaction SIDs that standard captures.
                Dictionary<string, Dictionary<string, List<string>>> dic_InteractionSid_MarkStandard_InteractionList = new Dictionary<string, Dictionary<string, List<string>>>();//存储交互
                sql = "select interaction.sid from item,subitem,Interaction where item.sid = subitem.itemsid and subitem.sid=interaction.subitemsid and itemsid=@ItemSID order by subitem.seq,interaction.seq";
                DbCommand subItemCommand = GetSqlStringCommand(Database,sql);
                Database.AddInParameter(subItemCommand, "@ItemSID", DbType.String, item.Item);
                using (IDataReader reader = Database.ExecuteReader(subItemCommand))
                {
                    while (reader.Read())
                    {
                        // Dictionary.Add throws if the query returns the same interaction SID
                        // twice.
                        dic_InteractionSid_MarkStandard_InteractionList.Add(Convert.ToString(reader["sid"]), new Dictionary<string, List<string>>());
                    }
                }
                // Keys are listed in insertion order, which follows the query's subitem.seq,
                // interaction.seq ordering. IndexOf below uses that position as the interaction's
                // rank within the item.
                List<string> interactionSIDsInOrder = dic_InteractionSid_MarkStandard_InteractionList.Keys.ToList();
                #endregion

                #region 封装 以 InteractionSid 为主键的MarkStandard集
                // Mark rows without a SubItemSID hold joint standards spanning several
                // interactions. The rest are tied to a single interaction.
                sql = "select ItemMark.* from ItemMark where itemsid=@ItemSID";
                DbCommand itemMarkCommand = GetSqlStringCommand(Database,sql);
                Database.AddInParameter(itemMarkCommand, "@ItemSID", DbType.String, item.Item);
                using (IDataReader reader = Database.ExecuteReader(itemMarkCommand))
                {
                    while (reader.Read())
                    {
                        string xml = Convert.ToString(reader["MarkXml"]);
                        // Rows with blank MarkXml carry no standard and are skipped.
                        if (string.IsNullOrWhiteSpace(xml))
                        {
                            continue;
                        }
                        else if (string.IsNullOrEmpty(Convert.ToString(reader["SubItemSID"])))
                        {
                            //联合交互
                            List<MarkStandardBase> markStandards = ProfileFacade.LoadMarkStandardListFromString(Convert.ToString(reader["MarkXml"]));
                            // The foreach casts each loaded standard to EvaluationMarkStandard.
                            // Any other standard type in the list throws InvalidCastException.
                            foreach (EvaluationMarkStandard m in markStandards)
                            {
                                List<string> pointSids = m.GetCapturePointSIDs();
                                int pointInteractionMinIndex = 9999;//point 对应的交互列子串最早出现的序号
                                string pointInteractionMin = "";
                                foreach (string pointSid in pointSids)
                                {
                                    // For example, with interactions [A, B, C] and capture points
                                    // [C, A], the indexes are 2 and 0. A wins with 0, so the
                                    // standard is filed under A with the list [C, A].
                                    int indexTemp = interactionSIDsInOrder.IndexOf(pointSid);
                                    // Because of <=, ties go to the later point; a point not
                                    // found (IndexOf -1) is skipped.
                                    if (indexTemp >= 0 && indexTemp <= pointInteractionMinIndex)
                                    {
                                        pointInteractionMinIndex = indexTemp;
                                        pointInteractionMin = pointSid;
                                    }
                                }
                                // If none of the capture points is an interaction of this item,
                                // the key stays empty and the indexer throws KeyNotFoundException.
                                // A repeated standard SID under the same interaction makes Add
                                // throw.
                                dic_InteractionSid_MarkStandard_InteractionList[pointInteractionMin].Add(m.SID, pointSids);
                            }
                        }
                        else
                        {
                            //非联合交互
                            string interactionSid = Convert.ToString(reader["InteractionSID"]);
                            // Rows with a SubItemSID but no InteractionSID are ignored.
                            if (!string.IsNullOrEmpty(interactionSid))
                            {
                                MarkStandardBase markStandard = ProfileFacade.LoadMarkStandardFromString(xml);
                                // Only evaluation standards with at least one mark rule are kept.
                                if (markStandard is EvaluationMarkStandard && (markStandard as EvaluationMarkStandard).MarkRules.Count > 0)
                                {
                                    // The standard is filed under its own interaction, and its
                                    // list holds only that interaction. The indexer requires the
                                    // interaction to be one of the item's interactions from the
                                    // query above.
                                    dic_InteractionSid_MarkStandard_InteractionList[interactionSid].Add(markStandard.GetSID(), new List<string> { interactionSid });
                                }
                            }
                        }
                    }
                }
                #endregion

                #region 封装题
                // The dictionary is assigned by reference, so the filled standard map becomes the
                // item's map.
                item.Dic_Interaction_MarkStandard_InteractionList = dic_InteractionSid_MarkStandard_InteractionList;
                #endregion

                #region 交互选项
                List<ChoiceInteraction> listChoiceInteraction = new List<ChoiceInteraction>();
                // Only interactions that have a row in Interaction_ChoiceInteraction are returned,
                // so non-choice interactions contribute no options.
                sql = "SELECT [Interaction_ChoiceInteraction].* FROM [SubItem] ,[Interaction],[Interaction_ChoiceInteraction] where [ItemSID]=@ItemSID and [SubItem].sid = [Interaction].[SubItemSID] and [Interaction].sid= [Interaction_ChoiceInteraction].sid";
                DbCommand InteractionChoiceInteractionCommand = GetSqlStringCommand(Database,sql);
                Database.AddInParameter(InteractionChoiceInteractionCommand, "@ItemSID", DbType.String, item.Item);
                using (IDataReader reader = Database.ExecuteReader(InteractionChoiceInteractionCommand))
                {
                    while (reader.Read())
                    {
                        ChoiceInteraction ins = new ChoiceInteraction();
                        ins.SID = Convert.ToString(reader["SID"]);
                        // Convert.ToInt16 throws on a DBNull MaxChoices.
                        ins.MaxChoices = Convert.ToInt16(reader["MaxChoices"]);
                        ins.Prompt = Convert.ToString(reader["Prompt"]);
                        ins.Body = Convert.ToString(reader["Body"]);
                        listChoiceInteraction.Add(ins);
                    }
                }

                // Maps each choice SID to its body with HTML removed. Add throws if two choices
                // share a SID.
                Dictionary<string, string> dic_Interaction_Options = new Dictionary<string, string>();
                foreach (ChoiceInteraction ins in listChoiceInteraction)
                {
                    ChoiceInteraction choiceInteraction = ins;
                    IList<ChoiceInteraction.SimpleChoice> choices = choiceInteraction.GetSimpleChoices();
                    foreach (ChoiceInteraction.SimpleChoice a in choices)
                    {
                        dic_Interaction_Options.Add(a.SID, a.BodyWithNoHtml);
                    }
                }
                // This overload does not set Body, SubCount or
                // Dic_ChoiceInteractionSid_PromptText. The NoPaperInfo path sets them.
                item.ChoiceOptionList = dic_Interaction_Options;
                #endregion
            }

            // The list passed in is returned after its items have been updated in place.
            return items;
        }

        /// <summary>
        /// 封装试题相关信息(效率医改进版)
        /// </summary>
        /// <param name="itemSidList">条目sid</param>
        /// <returns>统计对象</returns>
        public List<CBT_MK_STAT_ITEM> BuildingMKStatItemsFromQB_NoPaperInfo(List<string> itemSidList)
        {
            // A null list throws at Count. An empty list returns an empty result without querying.
            List<CBT_MK_STAT_ITEM> res = new List<CBT_MK_STAT_ITEM>();
            if (itemSidList.Count == 0)
            {
                return res;
            }

            // Each SID is quoted with embedded single quotes doubled and null turned into an empty
            // string; an empty list returns the empty result above.
            string allIds = string.Join(",", itemSidList.Select(x => "'" + (x ?? string.Empty).Replace("'", "''") + "'"));
            // The statement is one row per ItemMark row, joined to its item. The left join adds
            // choice data when the interaction is a choice interaction. Items with no ItemMark row
            // produce no rows and get no result entry. Sorting by itemsid keeps each item's rows
            // together, which the grouping loop below depends on.
            string sql = string.Format(@"select im.itemsid,im.markxml,im.subitemsid,im.interactionsid,item.familycode,item.code,item.plaintext,item.body,item.subcount,
(select seq  from subitem where sid=im.subitemsid) subitemseq,(select seq  from Interaction where sid=im.interactionsid) interactionseq,
ic.sid icsid,ic.MaxChoices icMaxChoices,ic.Prompt icPrompt,ic.Body icBody 
from ItemMark im 
inner join item on item.sid=im.itemsid
left join Interaction_ChoiceInteraction ic on ic.sid=im.interactionsid
where im.itemsid in ({0}) order by im.itemsid,subitemseq,interactionseq", allIds);


            {
                // The command is created once for the SQL above. The per-item interaction query
                // gets its own command inside the loop.
                DbCommand itemCommand = GetSqlStringCommand(Database, sql);

                // Starts empty, so the first row always differs from it and begins the first item
                // without saving anything.
                string itemId = string.Empty;
                CBT_MK_STAT_ITEM item = null;

                //节点
                Dictionary<string, Dictionary<string, List<string>>> dic_InteractionSid_MarkStandard_InteractionList = null;
                //试题级
                List<string> markXmlList_联合交互 = null;
                //非联合交互
                Dictionary<string, string> dic_interactionSid_markXml = null;
                //选择题选项
                List<ChoiceInteraction> listChoiceInteraction = null;

                // While this reader stays open, a second reader runs for each new item's
                // interaction query.
                using (IDataReader reader = Database.ExecuteReader(itemCommand))
                {
                    while (reader.Read())
                    {
                        string itemIdTemp = SQLValue.GetString(reader["itemsid"]);
                        string subitemsidTemp = SQLValue.GetString(reader["subitemsid"]);
                        string interactionsidTemp = SQLValue.GetString(reader["interactionsid"]);
                        string markXmlTemp = SQLValue.GetString(reader["MarkXml"]);

                        //数据集分离
                        if (!itemId.Equals(itemIdTemp))//一个试题进行封装
                        {
                            // Saves the finished previous item before starting the new one.
                            // Results therefore follow the query's itemsid order.
                            if (!string.IsNullOrEmpty(itemId))
                            {
                                SaveItem(dic_InteractionSid_MarkStandard_InteractionList, markXmlList_联合交互, dic_interactionSid_markXml, listChoiceInteraction, item, res);
                            }

                            //数据初始化
                            item = new CBT_MK_STAT_ITEM();
                            dic_InteractionSid_MarkStandard_InteractionList = new Dictionary<string, Dictionary<string, List<string>>>();
                            markXmlList_联合交互 = new List<string>();
                            dic_interactionSid_markXml = new Dictionary<string, string>();
                            listChoiceInteraction = new List<ChoiceInteraction>();

                            // Every interaction of the item is a key, in subitem then interaction
                            // seq order, as in the per-item method, so a joint standard finds its
                            // interactions even when they have no mark row of their own.
                            DbCommand interactionCommand = GetSqlStringCommand(Database, "select interaction.sid from item,subitem,Interaction where item.sid = subitem.itemsid and subitem.sid=interaction.subitemsid and itemsid=@ItemSID order by subitem.seq,interaction.seq");
                            Database.AddInParameter(interactionCommand, "@ItemSID", DbType.String, itemIdTemp);
                            using (IDataReader interactionReader = Database.ExecuteReader(interactionCommand))
                            {
                                while (interactionReader.Read())
                                {
                                    dic_InteractionSid_MarkStandard_InteractionList.Add(Convert.ToString(interactionReader["sid"]), new Dictionary<string, List<string>>());
                                }
                            }

                            //当前试题试题 [仅一个]
                            item.Item = itemIdTemp;
                            // Item-level columns are read from the item's first row only. The join
                            // repeats the same values on every row of the item.
                            item.ItemCode = SQLValue.GetString(reader["Code"]);//code
                            item.ItemPlainText = SQLValue.GetString(reader["PlainText"]);//标题
                            item.ItemFamilyCode = SQLValue.GetString(reader["FamilyCode"]);//置顶code
                            item.Body = SQLValue.GetString(reader["body"]);//试题body
                            item.SubCount = SQLValue.GetInt(reader["subcount"]);//子试题数量
                            // Kept after the interaction keys are loaded, so later rows with the
                            // same itemsid only add marks.
                            itemId = itemIdTemp;
                        }

                        // A mark row's interaction that is not among the item's interactions is
                        // added as a key after them.
                        if (!string.IsNullOrWhiteSpace(markXmlTemp))
                        {
                            if (!string.IsNullOrEmpty(interactionsidTemp) && !dic_InteractionSid_MarkStandard_InteractionList.ContainsKey(interactionsidTemp))
                            {
                                dic_InteractionSid_MarkStandard_InteractionList.Add(interactionsidTemp, new Dictionary<string, List<string>>());
                            }

                            // A row without a subitem is an item-level joint standard. Its XML is
                            // kept for SaveItem to parse after all of the item's rows are read.
                            if (string.IsNullOrEmpty(subitemsidTemp))
                            {
                                //试题级
                                markXmlList_联合交互.Add(markXmlTemp);
                            }
                            else if (!string.IsNullOrEmpty(interactionsidTemp))
                            {
                                //非联合交互
                                dic_interactionSid_markXml.Add(interactionsidTemp, markXmlTemp);

                                //选择题选项
                                ChoiceInteraction ins = new ChoiceInteraction();
                                // For non-choice interactions the left join yields no icsid, and
                                // the value converts to an empty string.
                                ins.SID = Convert.ToString(reader["icSID"]);
                                if (string.IsNullOrEmpty(ins.SID))
                                {
                                    // Skips building a choice for a non-choice interaction. The
                                    // mark XML was already recorded above.
                                    continue;
                                }
                                ins.MaxChoices = Convert.ToInt16(reader["icMaxChoices"]);
                                ins.Prompt = Convert.ToString(reader["icPrompt"]);
                                ins.Body = Convert.ToString(reader["icBody"]);
                                listChoiceInteraction.Add(ins);
                            }
                        }

                    }

                    //对最后一次试题进行封装
                    if (!string.IsNullOrEmpty(itemId))
                    {
                        // The last item has no following row to trigger its save, so it is saved
                        // after the loop. When no rows come back, itemId stays empty and nothing
                        // is saved.
                        SaveItem(dic_InteractionSid_MarkStandard_InteractionList, markXmlList_联合交互, dic_interactionSid_markXml, listChoiceInteraction, item, res);
                    }
                }

            }

            // Holds one entry per item that has at least one mark row.
            return res;
        }

        /// <summary>
        /// Parses the collected mark XML of one item into the points map, builds the choice
        /// dictionaries, assigns all three to the item and appends it to res. The points dictionary
        /// is changed in place and becomes the item's map.
        /// </summary>
        private void SaveItem(Dictionary<string, Dictionary<string, List<string>>> points, List<string> markXmlList_联合交互, Dictionary<string, string> dic_interactionSid_markXml, List<ChoiceInteraction> listChoiceInteraction, CBT_MK_STAT_ITEM item, List<CBT_MK_STAT_ITEM> res)
        {
            // Ranks come from key order: the item's interactions in sequence, followed by any
            // mark-row interactions added later.
            List<string> interactionSIDsInOrder = points.Keys.ToList();//顺序key集合

            //联合交互 试题级
            foreach (string markXml in markXmlList_联合交互)
            {
                // Joint standards are all filed before the single-interaction ones. Ranking
                // follows the same earliest-interaction rule as the per-item method.
                List<MarkStandardBase> markStandards = ProfileFacade.LoadMarkStandardListFromString(markXml);
                foreach (EvaluationMarkStandard m in markStandards)
                {
                    List<string> pointSids = m.GetCapturePointSIDs();
                    int pointInteractionMinIndex = 9999;//point 对应的交互列子串最早出现的序号
                    string pointInteractionMin = "";
                    foreach (string pointSid in pointSids)
                    {
                        int indexTemp = interactionSIDsInOrder.IndexOf(pointSid);
                        if (indexTemp >= 0 && indexTemp <= pointInteractionMinIndex)
                        {
                            pointInteractionMinIndex = indexTemp;
                            pointInteractionMin = pointSid;
                        }
                    }
                    // Throws KeyNotFoundException when no capture point is a key, and throws on a
                    // standard SID already filed under that interaction.
                    points[pointInteractionMin].Add(m.SID, pointSids);
                }
            }

            //非联合交互 节点级
            foreach (KeyValuePair<string, string> temp in dic_interactionSid_markXml)
            {
                // Each key holds one XML string, because the dictionary Add above throws on a
                // second mark row for the same interaction.
                MarkStandardBase markStandardTemp = ProfileFacade.LoadMarkStandardFromString(temp.Value);
                if (markStandardTemp is EvaluationMarkStandard && (markStandardTemp as EvaluationMarkStandard).MarkRules.Count > 0)
                {
                    // Standards that are not evaluation standards, or that have no mark rules, are
                    // dropped.
                    points[temp.Key].Add(markStandardTemp.GetSID(), new List<string> { temp.Key });
                }
            }

            ////选择题选项
            Dictionary<string, string> dic_Interaction_Options = new Dictionary<string, string>();
            // Maps each choice interaction SID to its prompt with HTML removed.
            Dictionary<string, string> dic_Interaction_Stem = new Dictionary<string, string>();
            foreach (ChoiceInteraction ins in listChoiceInteraction)
            {
                // One entry per choice interaction that had a single-interaction mark row. Choices
                // are only collected for such rows.
                dic_Interaction_Stem.Add(ins.SID, ins.PromptWithNoHtml);
                IList<ChoiceInteraction.SimpleChoice> choices = ins.GetSimpleChoices();
                foreach (ChoiceInteraction.SimpleChoice a in choices)
                {
                    dic_Interaction_Options.Add(a.SID, a.BodyWithNoHtml);
                }
            }
            item.ChoiceOptionList = dic_Interaction_Options;
            item.Dic_ChoiceInteractionSid_PromptText = dic_Interaction_Stem;

            //封装题
            item.Dic_Interaction_MarkStandard_InteractionList = points;
            // The item is appended only here, so an item is in res once its standards and choices
            // are parsed.
            res.Add(item);
        }

        /// <summary>
        /// 封装试题相关信息,仅包括一级信息
        /// </summary>
        /// <param name="sql_getItemSid"></param>
        /// <returns></returns>
        public List<CBT_MK_STAT_ITEM> BuildingMKStatItemsFromQB_NoPaperInfo(string sql_getItemSid)
        {
            // Runs sql_getItemSid exactly as given. The result must have a column named Sid, and
            // each value becomes one item SID.
            List<string> itemSidList = new List<string>();
            string sql = sql_getItemSid;
            DbCommand itemCommand = GetSqlStringCommand(Database, sql);
            using (IDataReader reader = Database.ExecuteReader(itemCommand))
            {
                while (reader.Read())
                {
                    itemSidList.Add(SQLValue.GetString(reader["Sid"]));
                }
            }
            // Duplicate SIDs only repeat a value in the IN list of the single query, so each item
            // still appears once in the result.
            return BuildingMKStatItemsFromQB_NoPaperInfo(itemSidList);
        }
    }
}
