/*
 * Lists the timing-lines table as three string columns, SID, PAPER_SID and DIV_VAL, and
 * CreateTable adds them in that order.
 */
using System.Collections.Generic;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct
{
	public class TABLE_CBT_QB_TIMING_LINES
	{
		public const string FIELD_NAME_SID = "SID";
		public const string FIELD_NAME_PAPER_SID = "PAPER_SID";
		public const string FIELD_NAME_DIV_VAL = "DIV_VAL";
		public static IEnumerable<CBT.DAL.Util.DataField> GetFields()
		{
			return new CBT.DAL.Util.DataField[] {
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_PAPER_SID),
				CBT.DAL.Util.DataField.MakeStringField(FIELD_NAME_DIV_VAL),
			};
		}
	}
}
