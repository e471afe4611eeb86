/*
 * Holds a serializable map from assessments to their papers: a list of AssessmentEntry, each
 * carrying an assessment SID and code plus a list of PaperEntry with a paper SID and code. The
 * static Load and Save pairs move the whole manifest to and from an XML string or file through
 * SerializerHelper. GetRelationCount totals the assessment-to-paper links across all entries.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.Paper;
using TelleRio.Infrastructure.DataType;
namespace TelleRio.Biz.Model.Assessment
{
	public class AssessmentPaperRelationshipManifest
	{
		#region 成员变量
		private List<AssessmentEntry> _assessments;
		#endregion

		#region 构造函数
		/// <summary>
		/// Starts with an empty list, so a new manifest can take entries at once and counts zero
		/// relations.
		/// </summary>
		public AssessmentPaperRelationshipManifest()
		{
			Assessments = new List<AssessmentEntry>();
		} 
		#endregion

		#region 静态方法
		public static AssessmentPaperRelationshipManifest LoadFromString(string s)
		{
			return SerializerHelper.LoadObjFromXML<AssessmentPaperRelationshipManifest>(s);
		}
		public static string SaveToString(AssessmentPaperRelationshipManifest obj)
		{
			return SerializerHelper.SaveXmlFromObj<AssessmentPaperRelationshipManifest>(obj);
		}
		public static AssessmentPaperRelationshipManifest LoadFromFile(string filePath)
		{
			return SerializerHelper.LoadObjFromXMLFile<AssessmentPaperRelationshipManifest>(filePath);
		}
		public static void SaveToFile(string filePath, AssessmentPaperRelationshipManifest obj)
		{
			SerializerHelper.SaveXmlFileFromObj<AssessmentPaperRelationshipManifest>(filePath, obj);
		}
		#endregion

		#region 属性
		public List<AssessmentEntry> Assessments
		{
			get { return _assessments; }
			set { _assessments = value; }
		} 
		#endregion

		#region 成员方法
		/// <summary>
		/// Sums Papers.Count over every entry. For example, two entries with 3 and 2 papers give 5.
		/// A paper listed under two assessments counts twice, and an entry whose Papers is null
		/// makes the loop throw NullReferenceException.
		/// </summary>
		public int GetRelationCount()
		{
			int allPaperCount = 0;
			foreach (var AssessmentEntry in Assessments)
			{
				allPaperCount += AssessmentEntry.Papers.Count;
			}
			return allPaperCount;
		}
		#endregion

		#region 内部类
		public class AssessmentEntry
		{
			#region 成员变量
			private string _assessmentSID;
			private string _assessmentCode;
			private List<PaperEntry> _papers;
			#endregion

			#region 构造函数
			/// <summary>
			/// Leaves Papers null, unlike the two-argument constructor, so code that builds an
			/// entry this way must set Papers before GetRelationCount runs.
			/// </summary>
			public AssessmentEntry() { }
			public AssessmentEntry(string assessmentSID, string assessmentCode)
			{
				AssessmentSID = assessmentSID;
				AssessmentCode = assessmentCode;
				Papers = new List<PaperEntry>();
			}
			#endregion

			#region 属性
			public string AssessmentSID
			{
				get { return _assessmentSID; }
				set { _assessmentSID = value; }
			}
			public string AssessmentCode
			{
				get { return _assessmentCode; }
				set { _assessmentCode = value; }
			}
			public List<PaperEntry> Papers
			{
				get { return _papers; }
				set { _papers = value; }
			} 
			#endregion
		}
		public class PaperEntry
		{
			#region 成员变量
			private string _paperSID;
			private string _paperCode;
			#endregion

			#region 构造函数
			public PaperEntry() { }
			public PaperEntry(string paperSID, string paperCode)
			{
				PaperSID = paperSID;
				PaperCode = paperCode;
			}
			#endregion

			#region 属性
			public string PaperSID
			{
				get { return _paperSID; }
				set { _paperSID = value; }
			}
			public string PaperCode
			{
				get { return _paperCode; }
				set { _paperCode = value; }
			} 
			#endregion
		}

		#endregion
	}
}
