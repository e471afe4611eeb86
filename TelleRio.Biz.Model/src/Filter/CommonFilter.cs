/*
 * Describes one filter condition on T as a member name (Key), an operator and argument values, and
 * turns it into a predicate. GetFilterExpression builds a System.Linq.Dynamic expression string
 * whose @n placeholders index into Value, ParseLambda parses that string against Value, and
 * FilterQuery applies the result to a query. When the query's provider is ObjectQueryProvider,
 * FilterQuery wraps the query with LinqKit's AsExpandable first. Equals and GetHashCode compare
 * filters by their content.
 */
using System;
using System.Linq;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using LinqKit;
using LinqKit.Core;

namespace TelleRio.Biz.Model.Filter {
	public class CommonFilter<T> : IFilter<T> where T : class {
		private string key = null;
		public virtual string Key {
			get { return key; }
			set { key = value; }
		}

		public virtual FilterOperator Operator {
			get;
			set;
		}

		public virtual object[] Value {
			get;
			set;
		}

		/// <summary>
		/// True only when Value is non-null and has at least one element. GetFilterExpression
		/// throws without it, even for IsNull, which reads no value.
		/// </summary>
		public bool HasValue {
			get {
				return Value != null && Value.Length > 0;
			}
		}

		/// <summary>
		/// Equality compares key, operator and each value element, so values of different types
		/// are not treated as equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || this.GetType() != obj.GetType()) {
				return false;
			}

			CommonFilter<T> other = (CommonFilter<T>)obj;
			if (Key != other.Key || Operator != other.Operator) {
				return false;
			}
			// When either array is null, the filters are equal only if both are null, so a null
			// array never equals an empty one.
			if (Value == null || other.Value == null) {
				return Value == other.Value;
			}

			// Compares elements in order with their own Equals, so {1,2} differs from {2,1}, and a
			// boxed int 1 differs from a boxed long 1.
			return Value.SequenceEqual(other.Value);
		}

		public override int GetHashCode() {
			int hash = 17;
			// Multiply-add hash seeded with 17, where a null Key hashes like an empty string.
			hash = hash * 23 + (Key == null ? string.Empty : Key).GetHashCode();
			hash = hash * 23 + Operator.GetHashCode();
			if (Value != null) {
				foreach (object valueElement in Value) {
					// Each element feeds the hash through its ToString text, with null treated as
					// an empty string, so element order changes the hash as it changes Equals.
					hash = hash * 23 + (valueElement == null ? string.Empty : valueElement.ToString()).GetHashCode();
				}
			}

			return hash;
		}

		public virtual Expression<Func<T, bool>> ParseLambda(
			FilterMode filterMode
		) {
			string filterExpression = GetFilterExpression();
			// Value is the parameter list, so @0 and @1 in the expression bind to Value[0] and
			// Value[1].
			return System.Linq.Dynamic.DynamicExpression.ParseLambda<T, bool>(filterExpression, Value);
		}

		// 不建议使用这种过滤方式
		// 本意是对IQueryable进行结果集过滤，但结果集过滤时数据已经加载到了内存，在这里再过滤是没有意义的
		// 这是一种内存过滤，但无法准确知道HA Query执行时，是否已经将数据加载到内存
		public virtual IQueryable<T> FilterQuery(
			IQueryable<T> query
		) {
			// 这里使用全名称字符是因为，EF的命名空间System.Data.Entity总是要引用，如果使用的话则会增加多个引用
			FilterMode filterMode = (query.Provider.GetType().FullName == "System.Data.Objects.ELinq.ObjectQueryProvider") ? FilterMode.Server : FilterMode.Client;
			// 根据不同的Query环境使用不同的过滤器参数
			if (filterMode == FilterMode.Server) {
				// EF这种方式会来linqKit的引用，请QueryProvider原生数据来源是：System.Data.Objects.ELinq.ObjectQueryProvider
				return query.AsExpandable().Where(ParseLambda(filterMode));
			} else {
				return query.Where(ParseLambda(filterMode));
			}
		}

		/// <summary>
		/// {0} receives the Key and {1}/{2} receive placeholder indexes. In shares Equal's format
		/// because GetFilterExpression joins its terms with ||. Operators not listed leave the
		/// format null.
		/// </summary>
		protected virtual string GetOperatorFormat() {
			string operatorFormat = null;
			switch (Operator) {
				case FilterOperator.Equal:
				case FilterOperator.In:
					operatorFormat = "{0}==@{1}";
					break;
				case FilterOperator.NotEqual:
					operatorFormat = "{0}!=@{1}";
					break;
				case FilterOperator.Greater:
					operatorFormat = "{0}>@{1}";
					break;
				case FilterOperator.GreaterOrEqual:
					operatorFormat = "{0}>=@{1}";
					break;
				case FilterOperator.Less:
					operatorFormat = "{0}<@{1}";
					break;
				case FilterOperator.LessOrEqual:
					operatorFormat = "{0}<=@{1}";
					break;
				case FilterOperator.Contains:
					operatorFormat = "{0}.Contains(@{1})";
					break;
				case FilterOperator.NotContains:
					operatorFormat = "!{0}.Contains(@{1})";
					break;
				case FilterOperator.StartsWith:
					operatorFormat = "{0}.StartsWith(@{1})";
					break;
				case FilterOperator.NotStartsWith:
					operatorFormat = "!{0}.StartsWith(@{1})";
					break;
				case FilterOperator.EndsWith:
					operatorFormat = "{0}.EndsWith(@{1})";
					break;
				case FilterOperator.NotEndsWith:
					operatorFormat = "!{0}.EndsWith(@{1})";
					break;
				case FilterOperator.Between:
					operatorFormat = "{0}>=@{1} && {0}<=@{2}";
					break;
				case FilterOperator.IsNull:
					operatorFormat = "{0}==null";
					break;
			}

			return operatorFormat;
		}

		protected virtual string GetFilterExpression() {
			if (!HasValue) {
				throw new MethodAccessException();
			}

			string operatorFormat = GetOperatorFormat();
			string filterExpression = string.Empty;
			// IsNull builds Key==null from the Key alone and uses none of the values.
			if (Operator == FilterOperator.IsNull) {
				filterExpression = string.Format(operatorFormat, Key);
			} else {
				if (Operator == FilterOperator.Between) {
					// Between reads only Value[0] and Value[1], so Key Age gives Age>=@0 &&
					// Age<=@1.
					filterExpression += string.Format(operatorFormat, Key, "0", "1");
				} else {
					// One term per value, joined by || for In and by && otherwise. Key Id with In
					// and three values gives Id==@0 || Id==@1 || Id==@2, and Name with Contains
					// and two values gives Name.Contains(@0) && Name.Contains(@1).
					string logicalOperator = Operator == FilterOperator.In ? " || " : " && ";
					for (int i = 0; i < Value.Length; i++) {
						filterExpression += string.Format(operatorFormat, Key, i);
						if (i != Value.Length - 1) {
							filterExpression += logicalOperator;
						}
					}
				}
			}

			// The parentheses keep the whole condition, including any || chain, as one unit.
			filterExpression = string.Format("({0})", filterExpression);
			return filterExpression;
		}
	}
}
