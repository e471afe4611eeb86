/*
 * Holds the preprocessing results of an assessment's papers and stores them as XML. To save,
 * ToSerializableResult converts each paper result to its serializable form, SerializerHelper
 * writes the XML and SaveToFile writes it to disk. Loading runs the reverse: read text,
 * deserialize, then FromSerializableResult. The XmlType attribute sets the XML type name to
 * TestingAssessmentPreprocessResult, independent of the class name.
 */
using TelleRio.SubSystem.CBT.TestingRun;
namespace TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result {
	/// <summary>
	/// 考核预处理结果
	/// </summary>
	/// <remarks>
	/// FSM级别：L3
	/// </remarks>
	[System.Xml.Serialization.XmlType(TypeName="TestingAssessmentPreprocessResult")]
	public class TRAssessmentPreprocessResult 
	{
		
		
		
		
		


        
		/// <summary>
		/// Builds a new object and leaves the input unchanged, converting each paper result through
		/// TRPaperPreprocessResult.ToSerializableResult. A null input throws.
		/// </summary>
		public static TRAssessmentPreprocessResult ToSerializableResult(TRAssessmentPreprocessResult preprocessResult) {
			TRAssessmentPreprocessResult serializableResult = new TRAssessmentPreprocessResult(preprocessResult.AssessmentSID);
			foreach(TRPaperPreprocessResult cbtPaperPreprocessResult in preprocessResult.PaperPreprocessResults) {
				serializableResult.PaperPreprocessResults.Add(TRPaperPreprocessResult.ToSerializableResult(cbtPaperPreprocessResult));
			}
			return serializableResult;
		}

		public static TRAssessmentPreprocessResult FromSerializableResult(TRAssessmentPreprocessResult preprocessResult) {
			TRAssessmentPreprocessResult normalResult = new TRAssessmentPreprocessResult(preprocessResult.AssessmentSID);
			foreach (TRPaperPreprocessResult cbtPaperPreprocessResult in preprocessResult.PaperPreprocessResults) {
				normalResult.PaperPreprocessResults.Add(TRPaperPreprocessResult.FromSerializableResult(cbtPaperPreprocessResult));
			}
			return normalResult;
		}

		/// <summary>
		/// Always converts before serializing, so callers pass the normal form, not the
		/// serializable one.
		/// </summary>
		public static string SaveToXml(TRAssessmentPreprocessResult preprocessResult) {
			TRAssessmentPreprocessResult serializableResult = ToSerializableResult(preprocessResult);
			return TelleRio.Support.Functions.SerializerHelper.SaveXmlFromObj<TRAssessmentPreprocessResult>(serializableResult);
		}

		/// <summary>
		/// Null or empty text gives null. Otherwise the deserialized object is converted back to
		/// normal form before it is returned.
		/// </summary>
		public static TRAssessmentPreprocessResult LoadFromXml(string text) {
			if (string.IsNullOrEmpty(text)) {
				return null;
			}
			TRAssessmentPreprocessResult serializableResult = TelleRio.Support.Functions.SerializerHelper.LoadObjFromXML<TRAssessmentPreprocessResult>(text);
			return FromSerializableResult(serializableResult);
		}

		/// <summary>
		/// Creates a missing parent directory and deletes any existing file first, so the file is
		/// replaced rather than appended to.
		/// </summary>
		public static void SaveToFile(string filePath, TRAssessmentPreprocessResult preprocessingResult) {
			System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
			if (!System.IO.Directory.Exists(fi.Directory.FullName)) {
				System.IO.Directory.CreateDirectory(fi.Directory.FullName);
			}
			if (System.IO.File.Exists(fi.FullName)) {
				System.IO.File.Delete(fi.FullName);
			}
			Support.Functions.FileHelper.WriteText(filePath, SaveToXml(preprocessingResult));
		}

		/// <summary>
		/// A missing file gives null, the same as empty content.
		/// </summary>
		public static TRAssessmentPreprocessResult LoadFromFile(string filePath) {
			if (!System.IO.File.Exists(filePath)) {
				return null;
			}
			return LoadFromXml(Support.Functions.FileHelper.ReadText(filePath));
		}


		
		/// <summary>
		/// 应用SID
		/// </summary>
		public string AssessmentSID {
			// The only identity kept on save and load; both conversions copy it into the new
			// object.
			get;set;
		}


		/// <summary>
		/// 试卷预预处理结果集合
		/// </summary>
		/// <remarks>
		/// FSM级别：L3
		/// </remarks>
		public TRPaperPreprocessResultList PaperPreprocessResults {
			get;set;
		}



        /// <summary>
		/// 考核预处理结果
		/// </summary>
		public TRAssessmentPreprocessResult() {
			// XmlSerializer needs this parameterless constructor. It also keeps
			// PaperPreprocessResults non-null unless a caller sets it to null.
			this.PaperPreprocessResults = new TRPaperPreprocessResultList();
		}

        public TRAssessmentPreprocessResult(string assessmentSID)
            : this() {
            AssessmentSID = assessmentSID;
        }

	}

}
