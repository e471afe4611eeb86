/*
 * Stores marking paper results keyed by the paper SID each result reports, with lookups that
 * return null when the SID is absent or the stored result is not the requested type.
 */
using System.Collections.Generic;


namespace TelleRio.Biz.Model.Mark.Marking.Result {
	public class MarkingPaperResultDictionaryPaperKey : Dictionary<string, MarkingPaperResultBase>, IMarkingPaperResultCollection {

		#region 方法

		public void AddMarkingPaperResult(MarkingPaperResultBase markingPaperResult) {
			// Dictionary.Add throws when a result with the same paper SID is already present.
			Add(markingPaperResult.GetPaperSID(), markingPaperResult);
		}


		public MarkingPaperResultBase GetMarkingPaperResultByPaperSID(string paperSID) {
			if (ContainsKey(paperSID)) {
				return this[paperSID];
			}

			return null;
		}

		public T GetMarkingPaperResultByPaperSID<T>(string paperSID) where T : MarkingPaperResultBase {
			MarkingPaperResultBase markingPaperResult = GetMarkingPaperResultByPaperSID(paperSID);
			if (markingPaperResult == null || !(markingPaperResult is T)) {
				return null;
			}

			return markingPaperResult as T;
		}


		/// <summary>
		/// foreach on a variable of this class yields the results, not key/value pairs.
		/// </summary>
		public new IEnumerator<MarkingPaperResultBase> GetEnumerator() {
			return Values.GetEnumerator();
		}

		#endregion
	}
}
