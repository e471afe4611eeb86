/*
 * Converts a SimpleMarkCoefficientRule to and from XML. Its feedback and comparison answer are
 * stored as child elements through their own PF converters, and its match operator as a versioned
 * string attribute. Loading prefers that string and rebuilds the operator from OperatorFamilyCode
 * only when the string is absent. The debug assertions require non-null feedback and comparison,
 * and on saving a non-null operator; they do not run in release builds.
 */
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Profile.Entity.Mark.Answer;
using TelleRio.Biz.Profile.Entity.Mark.Feedback;
using TelleRio.Support.Specification.Operator;
using TelleRio.Support.Specification.Operator.Match;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TelleRio.Biz.Profile.Entity.Mark.Rule
{
	/// <summary>
	/// SimpleMarkCoefficientRule
	/// </summary>
	[XmlType(TypeName = "SimpleMarkCoefficientRule")]
	public class PFSimpleMarkCoefficientRule : PFMarkCoefficientRuleBase
	{
		// feedback 继承自 PFMarkCoefficientRuleBase, 这里重写一次用作重新定义XmlElement
		[XmlElement]
		public PFMarkCoefficientFeedback Feedback;

		[XmlElement]
		public PFMarkAnswer Comparison;

		[XmlAttribute]
		public string Operator;

		[XmlAttribute]//13年1月29日 添加运算符编号
		public string OperatorFamilyCode;

		#region To and From Real Object

		/// <summary>
		/// This method fills Operator but never sets OperatorFamilyCode, which stays null in the
		/// saved record.
		/// </summary>
		public static PFSimpleMarkCoefficientRule FromSimpleMarkCoefficientRule(SimpleMarkCoefficientRule simpleMarkCoefficientRule)
		{
			Debug.Assert(simpleMarkCoefficientRule.Feedback != null);
			Debug.Assert(simpleMarkCoefficientRule.Comparison != null);
			Debug.Assert(simpleMarkCoefficientRule.Operator != null);

			PFSimpleMarkCoefficientRule pfSimpleMarkCoefficientRule = new PFSimpleMarkCoefficientRule();
			pfSimpleMarkCoefficientRule.Feedback = PFMarkCoefficientFeedback.FromMarkCoefficientFeedback(simpleMarkCoefficientRule.Feedback);
			pfSimpleMarkCoefficientRule.Comparison = PFMarkAnswer.FromMarkAnswer(simpleMarkCoefficientRule.Comparison);
			pfSimpleMarkCoefficientRule.Operator = OperatorFactory.SaveToStringWithVersion(simpleMarkCoefficientRule.Operator);

			return pfSimpleMarkCoefficientRule;
		}

		public static SimpleMarkCoefficientRule ToSimpleMarkCoefficientRule(PFSimpleMarkCoefficientRule pfSimpleMarkCoefficientRule)
		{
			Debug.Assert(pfSimpleMarkCoefficientRule.Feedback != null);
			Debug.Assert(pfSimpleMarkCoefficientRule.Comparison != null);

			//13年1月29日 如果保存了运算符编号，那么按编号加载运算符
			OperatorBase operatorBase;

			// A null Operator means the attribute was missing from the XML, so the operator is
			// looked up by its family code instead.
			if (pfSimpleMarkCoefficientRule.Operator != null)
			{
				operatorBase = OperatorFactory.LoadFromStringWithVersion(pfSimpleMarkCoefficientRule.Operator);
			}
			else
			{
				operatorBase = OperatorFamily.MakeOperatorByCode(pfSimpleMarkCoefficientRule.OperatorFamilyCode);
			}


			// The as cast yields null when the loaded operator is not a MatchOperatorBase, and
			// that null is what the constructor receives.
			return 
				new SimpleMarkCoefficientRule(
					PFMarkCoefficientFeedback.ToMarkCoefficientFeedback(pfSimpleMarkCoefficientRule.Feedback),
					PFMarkAnswer.ToMarkAnswer(pfSimpleMarkCoefficientRule.Comparison),
					operatorBase as MatchOperatorBase);
		}

		#endregion

		/// <summary>
		/// Serialization
		/// </summary>
		public PFSimpleMarkCoefficientRule()
		{

		}
	}
}
