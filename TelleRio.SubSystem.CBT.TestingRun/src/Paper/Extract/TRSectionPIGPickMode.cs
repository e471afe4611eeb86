using System;
using System.Xml.Serialization;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
	/// <summary>
	/// Serialized as the numeric strings "1" to "3", so renumbering these values breaks stored
	/// data.
	/// </summary>
	[XmlType()]
	public enum TRSectionPIGPickMode
	{
		/// <summary>
		/// 随机挑选
		/// </summary>
		[XmlEnum(@"1")]
		Random = 1,
		/// <summary>
		/// 挑选次数最小的题目组
		/// </summary>
		[XmlEnum(@"2")]
		MinCountThenFirst = 2,
		/// <summary>
		/// 待选题项组为空，则随机挑选题目组；
		/// 待选题项组不为空，则流量最小的题项组中随机挑选题目组
		/// </summary>
		[XmlEnum(@"3")]
		MinCountThenRandom = 3
	}
}
