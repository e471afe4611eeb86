/*
 * Builds a topic-number string for each candidate paper result and stores it through the marking
 * DAO. For each province/assessment pair, one SQL query joins paper results, unit results and item
 * rows, grouped by paper result SID and the two section sequences and sorted by them. Rows are
 * folded into one TopicNoBuilder per paper result SID. The finished strings are then saved as
 * SID/topic-number pairs in a single DAO update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
	public class NCRECBMMKTopicNoService
	{

		public class ProvinceAssessment
		{
			public string Province;
			public string Assessment;
		}

		public class TopicNoEntry
		{
			public string MKCPRID;
			public string TopicNo;
			public static IEnumerable<KeyValuePair<string, string>> MakePair(IEnumerable<TopicNoEntry> topicNoEntries)
			{
				List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
				foreach (var entry in topicNoEntries)
				{
					pairs.Add(new KeyValuePair<string, string>(entry.MKCPRID, entry.TopicNo));
				}
				return pairs;
			}
			public TopicNoEntry(string mkcprSID, string topicNo)
			{
				MKCPRID = mkcprSID;
				TopicNo = topicNo;
			}
		}

		public class TopicNoBuilder
		{
			StringBuilder sb = new StringBuilder();
			/// <summary>
			/// Writes both numbers zero-padded to two digits, comma-separated from earlier codes;
			/// Append(1,2) then Append(3,10) yields "0102,0310". Values of 100 or more print three
			/// digits, so codes then lose their fixed width.
			/// </summary>
			public TopicNoBuilder Append(int mokh, int taoh)
			{
				if (sb.Length > 0)
				{
					sb.Append(",");
				}
				sb.AppendFormat("{0:D2}{1:D2}", mokh, taoh);
				return this;
			}

			public string GetText()
			{
				return sb.ToString();
			}
		}

		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal; null stays null,
		/// which string.Format renders as nothing.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		protected Dictionary<string, TopicNoBuilder> LoadAndCalcTopicNoByProvinceAndAssessnemt(INCRECBMMKDAOFactory cbmMKDAOFactory, ProvinceAssessment province_assessment, string testingSID)
		{
			// Table names come from the factory unescaped; only the three filter values are
			// escaped. The ORDER BY on both sequences fixes the order in which each builder
			// receives its codes.
			string strSql = string.Format(@"select view_stat.* from {0} mkcprs_out,(select mkcprs.SID 'MKCPRS_SID',mkis.SECTION_STRUCT_SEQ,mkis.SECTION_STRUCT_PARTITION_SEQ from {0} mkcprs, {1} mkcurs, {2} mkis where mkcprs.SID=mkcurs.CANDIDATE_PAPER_RESULT and mkcurs.UNIT=mkis.UNIT group by mkcprs.SID,mkis.SECTION_STRUCT_SEQ,mkis.SECTION_STRUCT_PARTITION_SEQ) view_stat where mkcprs_out.SID=view_stat.MKCPRS_SID and mkcprs_out.ASSESSMENT_CODE='{3}' and mkcprs_out.PROVINCE_CODE='{4}' and mkcprs_out.TESTING='{5}' order by view_stat.MKCPRS_SID,view_stat.SECTION_STRUCT_SEQ,view_stat.SECTION_STRUCT_PARTITION_SEQ"
			, cbmMKDAOFactory.GetTableName_MKCPRS(), cbmMKDAOFactory.GetTableName_MKCURS(), cbmMKDAOFactory.GetTableName_MKIS(), EscapeSqlLiteral(province_assessment.Assessment), EscapeSqlLiteral(province_assessment.Province), EscapeSqlLiteral(testingSID));
			using (var rsReader = cbmMKDAOFactory.GetCommandExecuteDAO().ExecuteReader(strSql, null))
			{
				Dictionary<string, TopicNoBuilder> results = new Dictionary<string, TopicNoBuilder>();
				while (rsReader.Read())
				{
					string key = SQLValue.GetString(rsReader["MKCPRS_SID"]);
					if (!results.ContainsKey(key))
					{
						results.Add(key, new TopicNoBuilder());
					}
					results[key].Append(SQLValue.GetInt(rsReader["SECTION_STRUCT_SEQ"]), SQLValue.GetInt(rsReader["SECTION_STRUCT_PARTITION_SEQ"]));
				}
				return results;
			}
		}

		/// <summary>
		/// Results are appended without de-duplication, so repeating a pair in the input repeats
		/// its entries.
		/// </summary>
		public List<TopicNoEntry> GenerateTopicNoByProvinceAndAssessnemts(INCRECBMMKDAOFactory cbmMKDAOFactory, IEnumerable<ProvinceAssessment> province_assessments, string testingSID)
		{
			List<TopicNoEntry> ret = new List<TopicNoEntry>();
			foreach (var entry in province_assessments)
			{
				var results = LoadAndCalcTopicNoByProvinceAndAssessnemt(cbmMKDAOFactory, entry, testingSID);
				foreach (var result in results)
				{
					ret.Add(new TopicNoEntry(result.Key, result.Value.GetText()));
				}
			}
			return ret;
		}

		public void SaveTopicNoEntries(INCRECBMMKDAOFactory cbmMKDAOFactory, IEnumerable<TopicNoEntry> topicNoEntries)
		{
			cbmMKDAOFactory.GetCBMMarkingCandidatePaperResultDAO().UpdateMKCPRTopicNosWithTrans(TopicNoEntry.MakePair(topicNoEntries));
		}
	}
}
