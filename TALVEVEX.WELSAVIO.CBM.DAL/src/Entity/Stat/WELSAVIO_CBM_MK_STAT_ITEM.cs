/*
 * Holds one marking statistics row per item, plus item text, choice data and per-blank statistic
 * data that other code fills in after the row is read. The static readers map the current reader
 * row by column name into the six row-backed properties and leave every other property untouched.
 * MakeFromDataReader and MakeAllFromDataReader advance the reader themselves, so a caller that
 * calls Read first skips a row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TelleRio.Biz.Model;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Profile;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL;

namespace TALVEVEX.WELSAVIO.CBM.DAL.Entity.Stat
{
	public class CBT_MK_STAT_ITEM
	{
		private string body;

		public CBT_MK_STAT_ITEM() 
		{
			// The object initializers in the readers run this constructor, so JHdata is never null
			// after a read, while the other dictionaries stay null until something assigns them.
			JHdata = new Dictionary<string, JHData>();
		}

        /// <summary>
        /// Reads the row the reader is already positioned on without calling Read, and each named
        /// column must be present in the result set.
        /// </summary>
        public static CBT_MK_STAT_ITEM ReadFromDataReader(IDataReader reader)
        {
			return new CBT_MK_STAT_ITEM
			{
				Paper = SQLValue.GetString(reader["Paper"]),
				PaperName = SQLValue.GetString(reader["PaperName"]),
				Item = SQLValue.GetString(reader["ITEM"]),
				SECTION_STRUCT_SEQ = SQLValue.GetInt(reader["SECTION_STRUCT_SEQ"]),
				SECTION_STRUCT_PARTITION_SEQ = SQLValue.GetInt(reader["SECTION_STRUCT_PARTITION_SEQ"]),
				ITEM_STRUCT_SEQ = SQLValue.GetInt(reader["ITEM_STRUCT_SEQ"]),
			};
		}

		public static CBT_MK_STAT_ITEM MakeFromDataReader(IDataReader reader)
		{
			// Advances exactly one row, so an empty result gives null and any later rows stay
			// unread for the caller.
			if (reader.Read())
				return ReadFromDataReader(reader);
			else
				return null;
		}

		public static List<CBT_MK_STAT_ITEM> MakeAllFromDataReader(IDataReader reader)
		{
			List<CBT_MK_STAT_ITEM> entitys = new List<CBT_MK_STAT_ITEM>();
			// Consumes every remaining row and leaves the reader at its end; a result with no rows
			// yields an empty list rather than null.
			while (reader.Read())
			{
				entitys.Add(ReadFromDataReader(reader));
			}
			return entitys;
		}

		public string Paper { get; set; }
		public string PaperName { get; set; }
		public string Item { get; set; }
		public int SECTION_STRUCT_SEQ { get; set; }
		public int SECTION_STRUCT_PARTITION_SEQ { get; set; }
		public int ITEM_STRUCT_SEQ { get; set; }
		public Dictionary<string, JHData> JHdata { get; set; }

		/// <summary>
		/// 试题的code
		/// </summary>
        public string ItemCode { get; set; }
		/// <summary>
		///题本试题的plaintext 
		/// </summary>
		public string ItemPlainText { get; set; }
		/// <summary>
		///题本试题的familycode 
		/// </summary>
		public string ItemFamilyCode { get; set; }
		/// <summary>
		/// 交互sid-判分标准
		/// </summary>
		public Dictionary<string, Dictionary<string, List<string>>> Dic_Interaction_MarkStandard_InteractionList { get; set; }
		/// <summary>
		/// 下拉选项列表
		/// </summary>
		public Dictionary<string, string> ChoiceOptionList { get; set; }

		/// <summary>
		/// 选项sid与prompttext对应的集合
		/// </summary>
		public Dictionary<string, string> Dic_ChoiceInteractionSid_PromptText { get; set; }
		/// <summary>
		/// 题文（去除div标签）
		/// </summary>
		public string Body
		{
			get
			{
				// Strips div tags and turns "&nbsp;" into a space on every read; the stored value
				// keeps the markup. Null stays null.
				return body == null ? null : body.Replace("<div>","").Replace("</div>","").Replace("&nbsp;", " ");
			}
			set
			{
				this.body = value;
			}
		}

		/// <summary>
		/// 填空个数
		/// </summary>
		public int SubCount { get; set; }
	}

	public class JHData
	{
		/// <summary>
		/// 同一个小题，对应多个选项（文本输入），集合id
		/// </summary>
		public string JHSidList { get; set; }
		/// <summary>
		/// 题本sid
		/// </summary>
		public string MarkSid { get; set; }
		/// <summary>
		/// 缩减题文(用于文本框显示)
		/// </summary>
		public string TitleName { get; set; }
		/// <summary>
		/// 考生统计数据
		/// </summary>
		public List<string[]> AnswerStatData { get; set; }
		/// <summary>
		/// 提示语信息（文本题）
		/// </summary>
		public string PromptText { get; set; }
	}
}
