/*
 * Validates a character-string attribute value in stages: the inherited range check against
 * MinValue and MaxValue runs first, then the optional minimum and maximum lengths, then an
 * optional regular expression. The first stage that fails sets its Chinese error text in verifyMsg
 * and stops the rest. Clone copies every setting, so a clone verifies the same way.
 */
namespace TelleRio.Biz.Model.Attribute
{
	using System;
	using System.Text.RegularExpressions;

	[Serializable]
	public class CharsAttributeElementConstraint : RangeAttributeElementConstraint<CharsValueElement>
	{
		#region 成员变量
		private int? _minLength;
		private int? _maxLength;
		private string _regxPattern;
		#endregion

		#region 构造函数
		public CharsAttributeElementConstraint() { }
		#endregion

		#region 属性
		/// <summary>
		/// 字符集属性字符串的最小长度属性
		/// </summary>
		public int? MinLength
		{
			get { return _minLength; }
			set { _minLength = value; }
		}
		/// <summary>
		/// 字符集属性字符串的最大长度属性
		/// </summary>
		public int? MaxLength
		{
			get { return _maxLength; }
			set { _maxLength = value; }
		}
		/// <summary>
		/// 字符集属性字符串的正则验证模式
		/// </summary>
		public string RegxPattern
		{
			get { return _regxPattern; }
			set { _regxPattern = value; }
		}
		#endregion

		#region 派生方法
		public override bool Verify(CharsValueElement valueElement, Func<CharsValueElement, CharsValueElement, int> elementCompareMethod, out string verifyMsg)
		{
			//基类验证不通过则无需验证
			bool ret = base.Verify(valueElement, elementCompareMethod, out verifyMsg);
			if (!ret)
			{
				return ret;
			}

			verifyMsg = string.Empty;
			// Length comes from ToString() while the pattern below tests Value. With MinLength 2
			// and MaxLength 4, "abcde" (length 5) fails the maximum and never reaches the pattern.
			int valLen = valueElement.ToString().Length;
			if (this.MinLength.HasValue)
			{
				if (valLen < this.MinLength.Value)
				{
					verifyMsg = string.Format("错误:低于最小长度{0}。", this.MinLength.Value);
					ret = false;
				}
			}
			if (ret)
			{
				if (this.MaxLength.HasValue)
				{
					if (valLen > this.MaxLength.Value)
					{
						verifyMsg = string.Format("错误:超出最大长度{0}。", this.MaxLength.Value);
						ret = false;
					}
				}
			}
			if (ret)
			{
				// A pattern mismatch returns false with a verifyMsg naming the pattern.
				if (this.RegxPattern != null)
				{
					// The pattern is compiled on each call and IsMatch is unanchored, so a pattern
					// such as \d+ accepts "a1b" unless it carries ^ and $.
					Regex reg = new Regex(this.RegxPattern);
					ret = reg.IsMatch(valueElement.Value);
					if (!ret)
					{
						verifyMsg = string.Format("错误:不符合验证模式{0}。", this.RegxPattern);
					}
				}
			}
			return ret;
		} 
		#endregion

		#region 实现IClone接口
		/// <summary>
		/// Overrides the base Clone, so a call through the base type or ICloneable also copies the
		/// length and pattern fields.
		/// </summary>
		public override object Clone()
		{
			return new CharsAttributeElementConstraint()
			{
				IsAllowEmpty = this.IsAllowEmpty,
				IsAllowBoundary = this.IsAllowBoundary,
				MaxLength = this.MaxLength,
				MinLength = this.MinLength,
				RegxPattern = this.RegxPattern,
				MinValue = this.MinValue == null ? null : (this.MinValue.Clone() as CharsValueElement),
				MaxValue = this.MaxValue == null ? null : (this.MaxValue.Clone() as CharsValueElement),
			};
		} 
		#endregion
	}

}
