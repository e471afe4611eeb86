/*
 * A list of mark answers with lookups by capture point SID. Batch lookups reuse the single lookup,
 * which returns the first match or null.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Mark.Answer.Set
{
    /// <summary>
    /// 标记答案列表
    /// </summary>
	public class MarkAnswerList : List<MarkAnswerBase>, IMarkAnswerSet, IMarkAnswerCollection, IEnumerable<MarkAnswerBase>, System.Collections.IEnumerable
    {
		public MarkAnswerList()
		{
		}

		public MarkAnswerList(IEnumerable<MarkAnswerBase> collection) : base(collection)
		{
		}

		public MarkAnswerList(params MarkAnswerBase[] collection) : base(collection)
		{
		}

		public void AddMarkAnswer(MarkAnswerBase markAnswer)
		{
			this.Add(markAnswer);
		}

        public int GetMarkAnswerCount()
		{
			return this.Count;
		}

        public MarkAnswerBase GetMarkAnswerByCapturePointSID(string capturePointSID)
		{
			// string.Equals compares ordinally, and a null SID matches an answer whose SID is also
			// null.
			return this.Find((MarkAnswerBase item) => string.Equals(item.CapturePointSID, capturePointSID));
		}

		public IMarkAnswerCollection GetMarkAnswersByCapturePointSIDs(IdentifierList capturePointSIDs)
		{
			MarkAnswerList markAnswerList = new MarkAnswerList();
			// The result follows the order of the requested SIDs. SIDs without an answer are
			// skipped, and a repeated SID adds the same answer again.
			foreach (string current in capturePointSIDs)
			{
				MarkAnswerBase markAnswerByCapturePointSID = this.GetMarkAnswerByCapturePointSID(current);
				if (markAnswerByCapturePointSID != null)
				{
					markAnswerList.Add(markAnswerByCapturePointSID);
				}
			}
			return markAnswerList;
		}

		public bool ExistsNotEmptyMarkAnswer()
		{
			// This is true only if at least one answer reports it is not empty, so an empty list
			// gives false.
			return this.Exists((MarkAnswerBase answer) => !answer.IsEmpty());
		}

		public bool ExistsMarkAnswers()
		{
			return this.Count > 0;
		}
	}
}
