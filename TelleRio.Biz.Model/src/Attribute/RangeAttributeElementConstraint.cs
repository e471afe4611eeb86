/*
 * Generic range check for attribute values, with optional MinValue and MaxValue bounds, a flag
 * choosing inclusive or exclusive bounds, and an empty-allowed flag. Verify takes the comparison
 * from the caller, so the ordering of T is whatever the caller's comparer defines. Clone
 * deep-copies the bounds through their own Clone.
 */
namespace TelleRio.Biz.Model.Attribute
{
	using TelleRio.Support.Functions;
	using System;

	public class RangeAttributeElementConstraint<T> : IAttributeElementConstraint<T> , ICloneable where T : class,IAttributeValueElement
	{
		#region 成员变量
		private T _minValue;
		private T _maxValue;
		private bool _isAllowBoundary;
		private bool _isAllowEmpty;
		#endregion

		#region 构造函数
		public RangeAttributeElementConstraint() { }
		#endregion

		#region 属性
		/// <summary>
		/// 属性值的最小值
		/// </summary>
		public virtual T MinValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}
		/// <summary>
		/// 属性值的最大值
		/// </summary>
		public virtual T MaxValue
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}
		/// <summary>
		/// 是否允许边界值
		/// </summary>
		public virtual bool IsAllowBoundary
		{
			get { return _isAllowBoundary; }
			set { _isAllowBoundary = value; }
		}
		/// <summary>
		/// 是否允许为空
		/// </summary>
		public virtual bool IsAllowEmpty
		{
			get { return _isAllowEmpty; }
			set { _isAllowEmpty = value; }
		}
		#endregion

		#region 派生方法
		/// <summary>
		/// 校验
		/// </summary>
		/// <param name="valueElement"></param>
		/// <param name="elementCompareMethod"></param>
		/// <param name="verifyMsg"></param>
		/// <returns></returns>
		public virtual bool Verify(T valueElement, Func<T, T, int> elementCompareMethod, out string verifyMsg)
		{
			if (valueElement == null)
			{
				throw new ArgumentNullException("The valueElement argument can not be null!");
			}
			if (elementCompareMethod == null)
			{
				throw new ArgumentNullException("The valueElement argument can not be null!");
			}

			verifyMsg = string.Empty;
			// elementCompareMethod(value, bound) must return below zero when value sorts before
			// bound. With MinValue 10, MaxValue 20 and IsAllowBoundary false, 10 compares as 0 and
			// fails. With IsAllowBoundary true, both 10 and 20 pass.
			if (this.MinValue != null)
			{
				if (this.IsAllowBoundary)
				{
					if (elementCompareMethod(valueElement, this.MinValue) < 0)
					{
						verifyMsg = "错误:不能小于最小值。";
						return false;
					}
				}
				else
				{
					if (elementCompareMethod(valueElement, this.MinValue) <= 0)
					{
						verifyMsg = "错误:不能小于最小值。";
						return false;
					}
				}
			}
			// A null bound leaves that side open, so with both bounds null every non-null value
			// passes.
			if (this.MaxValue != null)
			{
				if (this.IsAllowBoundary)
				{
					if (elementCompareMethod(valueElement, this.MaxValue) > 0)
					{
						verifyMsg = "错误:不能大于最大值。";
						return false;
					}
				}
				else
				{
					if (elementCompareMethod(valueElement, this.MaxValue) >= 0)
					{
						verifyMsg = "错误:不能大于或等于最大值。";
						return false;
					}
				}
			}
			return true;
		} 
		#endregion

		#region 实现IClone接口
		public virtual object Clone()
		{
			// Builds the base type, so subclasses with extra settings override Clone to copy them
			// too.
			RangeAttributeElementConstraint<T> tmp = new RangeAttributeElementConstraint<T>();
			tmp.MinValue = this.MinValue == null ? null : (this.MinValue.Clone() as T);
			tmp.MaxValue = this.MaxValue == null ? null : (this.MaxValue.Clone() as T);
			tmp.IsAllowBoundary = this.IsAllowBoundary;
			tmp.IsAllowEmpty = this.IsAllowEmpty;
			return tmp;
		} 
		#endregion
	}
}
