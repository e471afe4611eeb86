/*
 * Builds marking statistics for CBT items on SQL Server: which answers candidates gave to each
 * interaction, how many gave each one, and the top score for each answer. LoadMKStatItems and
 * LoadMKStatItemSidList find the items with mark_mode 1 for one paper and testing. The two
 * BuildingMKStatItemsComplete methods walk each item's map from interaction to mark standard to
 * interaction list. For each mark standard they look up the marking units with GetMarkUnitSids,
 * generate a joined grouping query with GetSQL, and bind its parameters with AddSQLParameters.
 * Each result row becomes an answer, count and score triple in the item's JHdata; the items are
 * changed in place and the same list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.Common;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Stat.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 微软SQL Server 数据库下的基于EntLib数据库操作组件 阅卷统计数据访问组件
    /// </summary>
    /// <version>1.0</version>
    /// <date>2013-06-24</date>
    public class EntLibMSSQLCBTMKStatDAO : EntLibMSSQLDAO, ICBTMKStatDAO
    {
        /// <summary>
        /// 微软SQL Server 数据库下的基于EntLib数据库操作组件 阅卷统计数据访问组件构造函数
        /// </summary>
        /// <version>1.0</version>
        /// <date>2013-06-24</date>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibMSSQLCBTMKStatDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Returns distinct rows across marking items, units, marking papers and CBT_TR_PAPERS for
        /// one paper and testing, keeping only items with mark_mode 1. Rows are ordered by paper,
        /// then partition, section and item sequence, so the list follows the paper's structure.
        /// </summary>
        public List<TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat.CBT_MK_STAT_ITEM> LoadMKStatItems(string trPaperSid
            , string trTestingSid)
        {
            string strSQLCommand = @"select distinct pps.TR_paper as Paper,mis.SECTION_STRUCT_SEQ,mis.SECTION_STRUCT_PARTITION_SEQ,mis.ITEM_STRUCT_SEQ, tps.name papername,mis.ITEM from WELSAVIO_CBM_MARKING_ITEMS mis,WELSAVIO_CBM_MARKING_UNITS mus,CBT_TR_PAPERS tps, WELSAVIO_CBM_MARKING_PAPERS pps " +
" where mis.UNIT=mus.SID and mark_mode=1  and pps.sid = mus.mK_PAPER and pps.paper = tps.paper_sid and  pps.mk_testing = tps.testing  and pps.paper =@TR_PAPER and pps.mk_testing =@TR_TESTING " +
@" order by pps.paper,mis.SECTION_STRUCT_PARTITION_SEQ,mis.SECTION_STRUCT_SEQ,mis.ITEM_STRUCT_SEQ";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(dbCommand, "TR_PAPER", System.Data.DbType.String, trPaperSid);
            this.Database.AddInParameter(dbCommand, "TR_TESTING", System.Data.DbType.String, trTestingSid);
            using (IDataReader idr = this.Database.ExecuteReader(dbCommand))
            {
                return CBT_MK_STAT_ITEM.MakeAllFromDataReader(idr);
            }
        }

        /// <summary>
        /// Expects each item to already hold Dic_Interaction_MarkStandard_InteractionList,
        /// ChoiceOptionList and JHdata, since all three are used directly. Each mark-standard entry
        /// costs two database round trips: one for unit sids and one for the answer statistics.
        /// </summary>
        public List<TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat.CBT_MK_STAT_ITEM> BuildingMKStatItemsComplete(List<TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat.CBT_MK_STAT_ITEM> items)
        {
            foreach (CBT_MK_STAT_ITEM item in items)
            {
                foreach (KeyValuePair<string, Dictionary<string, List<string>>> kv_01 in item.Dic_Interaction_MarkStandard_InteractionList)
                {
                    Dictionary<string, List<string>> value = kv_01.Value;
                    foreach (KeyValuePair<string, List<string>> kv_02 in value)
                    {
                        List<string> jhsidlist = kv_02.Value;

                        string paper = item.Paper;
                        string itemSid = item.Item;
                        string itemCode = item.ItemCode;
                        string keyvalue = kv_02.Key;
                        // Units are limited to this item's paper and the current mark standard;
                        // their sids feed both the UNIT IN list in the SQL text and its
                        // parameters.
                        List<string> list = this.GetMarkUnitSids(paper, keyvalue);
                        // GetSQL and AddSQLParameters receive the same two lists, so every
                        // @INTERACTIONn and @UNITn placeholder in the text gets a matching
                        // parameter.
                        string strSQLCommand = GetSQL(jhsidlist, list);
                        DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
                        this.AddSQLParameters(dbCommand, jhsidlist, list);
                        // ExecuteDataSet loads all result rows into memory; Tables[0] holds the
                        // grouped answers, already sorted by score, count and answer text.
                        DataTable dt =  this.Database.ExecuteDataSet(dbCommand).Tables[0];

                        foreach (DataRow dr in dt.Rows)
                        {
                            List<string> temppromptlist = new List<string>();
                            // Each interaction sid becomes a label 交互N, where N is its 1-based
                            // position among the keys of the outer dictionary. For keys A, B, C
                            // and a list B, C the labels are 交互2 and 交互3, joined as 交互2\n交互3; a
                            // sid that is not among the keys gives 交互0.
                            foreach (var unit in jhsidlist)
                            {
                                temppromptlist.Add(String.Format("交互{0}", item.Dic_Interaction_MarkStandard_InteractionList.Keys.ToList().IndexOf(unit) + 1));

                            }
                            string jhstr = string.Join("\n", temppromptlist);
                            // Convert.ToString turns a DBNull answer into an empty string; with
                            // SQL Server's default settings, the + concatenation in the query
                            // yields NULL when any interaction's answer_content is NULL.
                            string answerstring = Convert.ToString(dr["answerstring"]);
                            // For choice items, each comma-separated part is replaced by its
                            // option text when ChoiceOptionList has that key and kept as is
                            // otherwise; for example, a,c with a mapped to Red and no entry for c
                            // becomes Red\nc.
                            if (item.ChoiceOptionList.Count > 0)
                            {
                                List<string> temptlist = new List<string>();
                                List<string> templist = answerstring.Split(',').ToList();
                                foreach (var temps in templist)
                                {
                                    if (item.ChoiceOptionList.ContainsKey(temps))
                                    {
                                        temptlist.Add(item.ChoiceOptionList[temps]);
                                    }
                                    else
                                    {
                                        temptlist.Add(temps);
                                    }
                                }
                                answerstring = string.Join("\n", temptlist);
                            }

                            // Triple layout is answer text, candidate count and max score, all as
                            // strings.
                            string[] vs = new string[3]
							{
								answerstring,
								Convert.ToString(dr["cnt"]),
								Convert.ToString(dr["score"])
							};
                            // Rows are grouped by label string. The first row for a label creates
                            // the JHData with this mark standard's sid and interaction list; later
                            // rows append to it, even ones from another mark standard with the
                            // same label.
                            if (item.JHdata.ContainsKey(jhstr))
                            {
                                item.JHdata[jhstr].AnswerStatData.Add(vs);
                            }
                            else
                            {
                                item.JHdata.Add(jhstr, new JHData
                                {
                                    JHSidList = string.Join(",", jhsidlist),
                                    MarkSid = keyvalue,
                                    TitleName = jhstr,
                                    AnswerStatData = new List<string[]>
												  { vs}
                                });
                            }
                        }
                    }
                }
            }
            // Returns the same list instance that was passed in, now with JHdata filled.
            return items;
        }

        /// <summary>
        /// Every row read is used, so all matching unit sids come back.
        /// </summary>
        private List<string> GetMarkUnitSids(string paperSid, string markSid)
        {
            List<string> result = new List<string>();
            // Joins units to marking papers, items and item standards, so only units of the given
            // paper that hold an item under the given mark standard qualify; null arguments are
            // bound as empty strings.
            string strSql = "select distinct WELSAVIO_CBM_MARKING_UNITS.sid from WELSAVIO_CBM_MARKING_UNITS,WELSAVIO_CBM_MARKING_PAPERS,WELSAVIO_CBM_MARKING_ITEMS,WELSAVIO_CBM_MARKING_ITEM_STANDARDS where  mk_paper = WELSAVIO_CBM_MARKING_PAPERS.sid and unit = WELSAVIO_CBM_MARKING_UNITS.sid and marking_item = WELSAVIO_CBM_MARKING_ITEMS.sid and paper = @PAPER and MARK_STANDARD = @MARK_STANDARD";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSql);
            this.Database.AddInParameter(dbCommand, "PAPER", System.Data.DbType.String, paperSid ?? string.Empty);
            this.Database.AddInParameter(dbCommand, "MARK_STANDARD", System.Data.DbType.String, markSid ?? string.Empty);
            using (IDataReader idr = this.Database.ExecuteReader(dbCommand))
            {
                while (idr.Read())
                {
                    result.Add(SQLValue.GetString(idr["sid"]));
                }
            }
            return result;
        }

        private string GetSQL(List<string> interactionSidList, List<string> unitSidList)
        {
            string sql = @" select answerstring, count(*) cnt,max(score) score from ({0}) table1 group by answerstring order by score desc, cnt desc,answerstring";
            string tabtable = @"(select answer_content,CANDIDATE_PAPER_RESULT,score from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES,WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS where WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES.CANDIDATE_UNIT_RESULT=WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS.sid and  interaction =@INTERACTION{0} and UNIT in ({1}) ) tabletemp{2}";
            List<string> unitParameterNames = new List<string>();
            for (int i = 0; i < unitSidList.Count; i++)
            {
                unitParameterNames.Add($"@UNIT{i}");
            }
            // With no units the list becomes '', which keeps the IN clause well formed; it then
            // matches only a UNIT equal to the empty string.
            string unitSidStr = unitParameterNames.Count > 0 ? string.Join(",", unitParameterNames) : "''";

            List<string> answerColumnStrList = new List<string>();
            for (int i = 0; i < interactionSidList.Count; i++)
            {
                answerColumnStrList.Add($"tabletemp{i}.answer_content");
            }

            // tabletemp0 is always emitted and referenced, so interactionSidList needs at least
            // one sid.
            string table0 = string.Format(tabtable, 0, unitSidStr, 0);

            // Answers are concatenated with a newline between interactions, and the score column
            // comes from tabletemp0 only.
            string frominnerjoin = $"select {string.Join("+'\n'+", answerColumnStrList)} answerstring,tabletemp0.score from {table0}";
            for (int i = 1; i < interactionSidList.Count; i++)
            {
                string tablestr = string.Format(tabtable, i, unitSidStr, i);
                frominnerjoin += $" inner join {tablestr} on tabletemp{i - 1}.CANDIDATE_PAPER_RESULT = tabletemp{i}.CANDIDATE_PAPER_RESULT ";
            }

            // The outer query groups identical answer strings, counting them as cnt and keeping
            // max(score). It orders by score and then count, both descending, then by answer text.
            return string.Format(sql, frominnerjoin);
        }

        private void AddSQLParameters(DbCommand dbCommand, List<string> interactionSidList, List<string> unitSidList)
        {
            // Parameter names must mirror those GetSQL writes, INTERACTIONi and UNITi by list
            // position; null sids are bound as empty strings.
            for (int i = 0; i < interactionSidList.Count; i++)
            {
                this.Database.AddInParameter(dbCommand, "INTERACTION" + i, System.Data.DbType.String, interactionSidList[i] ?? string.Empty);
            }
            for (int i = 0; i < unitSidList.Count; i++)
            {
                this.Database.AddInParameter(dbCommand, "UNIT" + i, System.Data.DbType.String, unitSidList[i] ?? string.Empty);
            }
        }

        /// <summary>
        /// Uses the same joins and filters as LoadMKStatItems but returns only the distinct ITEM
        /// sids, with no ordering.
        /// </summary>
        public List<string> LoadMKStatItemSidList(string trPaperSid, string trTestingSid)
        {
            List<string> itemSids = new List<string>();
            string strSQLCommand = @"select distinct mis.ITEM from WELSAVIO_CBM_MARKING_ITEMS mis,WELSAVIO_CBM_MARKING_UNITS mus,CBT_TR_PAPERS tps, WELSAVIO_CBM_MARKING_PAPERS pps " +
                @" where mis.UNIT=mus.SID and mark_mode=1  and pps.sid = mus.mK_PAPER and pps.paper = tps.paper_sid and  pps.mk_testing = tps.testing  and pps.paper =@TR_PAPER and pps.mk_testing =@TR_TESTING ";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(dbCommand, "TR_PAPER", System.Data.DbType.String, trPaperSid);
            this.Database.AddInParameter(dbCommand, "TR_TESTING", System.Data.DbType.String, trTestingSid);
            using (IDataReader idr = this.Database.ExecuteReader(dbCommand))
            {
                while (idr.Read())
                {
                    itemSids.Add(SQLValue.GetString(idr["ITEM"]));
                }
            }
            return itemSids;
        }

        /// <summary>
        /// Differs from BuildingMKStatItemsComplete in two ways: units are not restricted to the
        /// item's paper, and PromptText is set on each new JHData.
        /// </summary>
        public List<TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat.CBT_MK_STAT_ITEM> BuildingMKStatItemsComplete_NoPaperInfo(List<TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat.CBT_MK_STAT_ITEM> items)
        {
            foreach (CBT_MK_STAT_ITEM item in items)
            {
                foreach (KeyValuePair<string, Dictionary<string, List<string>>> kv_01 in item.Dic_Interaction_MarkStandard_InteractionList)
                {
                    Dictionary<string, List<string>> value = kv_01.Value;
                    foreach (KeyValuePair<string, List<string>> kv_02 in value)
                    {
                        List<string> jhsidlist = kv_02.Value;
                        string itemSid = item.Item;
                        string itemCode = item.ItemCode;
                        string itemPlainText = item.ItemPlainText;
                        string itemFamilyCode = item.ItemFamilyCode;
                        string keyvalue = kv_02.Key;
                        // Without the paper filter, units of any paper using this mark standard
                        // can match, and all of them are used.
                        List<string> list = this.GetMarkUnitSids(keyvalue);
                        string strSQLCommand = GetSQL(jhsidlist, list);
                        DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSQLCommand);
                        this.AddSQLParameters(dbCommand, jhsidlist, list);
                        DataTable dt = this.Database.ExecuteDataSet(dbCommand).Tables[0];
                        foreach (DataRow dr in dt.Rows)
                        {
                            List<string> temppromptlist = new List<string>();
                            foreach (var unit in jhsidlist)
                            {
                                temppromptlist.Add(String.Format("交互{0}", item.Dic_Interaction_MarkStandard_InteractionList.Keys.ToList().IndexOf(unit) + 1));

                            }
                            string jhstr = string.Join("\n", temppromptlist);
                            string answerstring = Convert.ToString(dr["answerstring"]);
                            if (item.ChoiceOptionList.Count > 0)
                            {
                                List<string> temptlist = new List<string>();
                                List<string> templist = answerstring.Split(',').ToList();
                                foreach (var temps in templist)
                                {
                                    if (item.ChoiceOptionList.ContainsKey(temps))
                                    {
                                        temptlist.Add(item.ChoiceOptionList[temps]);
                                    }
                                    else
                                    {
                                        temptlist.Add(temps);
                                    }
                                }
                                answerstring = string.Join("\n", temptlist);
                            }
                            string[] vs = new string[3]
							{
								answerstring,
								Convert.ToString(dr["cnt"]),
								Convert.ToString(dr["score"])
							};
                            if (item.JHdata.ContainsKey(jhstr))
                            {
                                item.JHdata[jhstr].AnswerStatData.Add(vs);
                            }
                            else
                            {
                                // PromptText is the prompt of the first interaction in the list
                                // when Dic_ChoiceInteractionSid_PromptText has it, and the item's
                                // plain text otherwise. jhsidlist must be non-empty for
                                // jhsidlist[0], and the value is set only when the entry is first
                                // created.
                                item.JHdata.Add(jhstr, new JHData
                                {
                                    JHSidList = string.Join(",", jhsidlist),
                                    MarkSid = keyvalue,
                                    TitleName = jhstr,
                                    AnswerStatData = new List<string[]> { vs },
                                    PromptText = item.Dic_ChoiceInteractionSid_PromptText.ContainsKey(jhsidlist[0]) ?item.Dic_ChoiceInteractionSid_PromptText[jhsidlist[0]] :  item.ItemPlainText
                                });
                            }

                        }
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// A lookup by mark standard alone, using the same joins as the paper overload minus
        /// WELSAVIO_CBM_MARKING_PAPERS and its paper filter.
        /// </summary>
        private List<string> GetMarkUnitSids(string markSid)
        {
            List<string> result = new List<string>();
            string strSql = "select distinct WELSAVIO_CBM_MARKING_UNITS.sid from WELSAVIO_CBM_MARKING_UNITS,WELSAVIO_CBM_MARKING_ITEMS,WELSAVIO_CBM_MARKING_ITEM_STANDARDS where unit = WELSAVIO_CBM_MARKING_UNITS.sid and marking_item = WELSAVIO_CBM_MARKING_ITEMS.sid and MARK_STANDARD = @MARK_STANDARD";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, strSql);
            this.Database.AddInParameter(dbCommand, "MARK_STANDARD", System.Data.DbType.String, markSid ?? string.Empty);
            using (IDataReader idr = this.Database.ExecuteReader(dbCommand))
            {
                while (idr.Read())
                {
                    result.Add(SQLValue.GetString(idr["sid"]));
                }
            }
            return result;
        }
    }
}
