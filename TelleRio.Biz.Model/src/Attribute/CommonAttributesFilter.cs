/*
 * Filters items that own attribute values by a single attribute key, either as a dynamic
 * expression string or as a lambda over AttributeVals. GetFilterExpression writes a string that
 * tests StringVal, NumeralVal or DateTimeVal of the matching attribute, and picks the column from
 * each value's runtime type. ParseLambda passes every target except dates and times to
 * CommonFilter, and builds its own Between predicates for date and time targets: EntityFunctions
 * calls in server mode, plain DateTime members otherwise. Equals and GetHashCode add TargetType to
 * the filter's identity.
 */
using TelleRio.Biz.Model.Filter;
using TelleRio.Biz.Model.Item;
using LinqKit;
using System;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace TelleRio.Biz.Model.Attribute
{
    /// <summary>
    /// T must expose AttributeVals so that both the string and the lambda forms can reach each
    /// attribute's AttributeSID and its typed value columns.
    /// </summary>
    public class CommonAttributesFilter<T> : CommonFilter<T>
        where T : class, IAttributeValsOwner
    {
        /// <summary>
        /// Decides how ParseLambda treats the values. AttributeDateVal and AttributeTimeVal get the
        /// Between logic below; any other target uses the base lambda unchanged.
        /// </summary>
        public virtual AttributesFilterTargetType TargetType { get; set; }
        /// <summary>
        /// Besides the key, operator and values that CommonFilter compares, equal filters need the
        /// same TargetType, which changes the expression and is part of the hash as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj) && this.TargetType == ((CommonAttributesFilter<T>)obj).TargetType;
        }
        /// <summary>
        /// Mixes Key, TargetType, Operator and then each value in order with the
        /// multiply-by-23-and-add pattern. A null Key or a null value counts as the empty string,
        /// and the arithmetic wraps on overflow in C#'s default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + (Key ?? string.Empty).GetHashCode();
            hash = hash * 23 + this.TargetType.GetHashCode();
            hash = hash * 23 + this.Operator.GetHashCode();
            if (Value != null)
            {
                foreach (var val in Value)
                {
                    // Values are hashed through ToString, so a decimal 5 and a string "5" add the
                    // same amount here.
                    hash = hash * 23 + (val == null ? string.Empty : val.ToString()).GetHashCode();
                }
            }
            return hash;
        }
        /// <summary>
        /// Produces text of the form AttributeVals.Any(AttributeSID="key" &amp;&amp; (...)). The
        /// inner part comes from the operator format, filled with a column name as argument 0 and,
        /// where needed, value indexes as the later arguments.
        /// </summary>
        protected override string GetFilterExpression()
        {
            // Without a value there is nothing to compare, so the method throws
            // MethodAccessException rather than returning partial text.
            if (!HasValue) { throw new MethodAccessException(); };
            string exp = string.Empty;
            string format = GetOperatorFormat();
            exp = string.Format("AttributeVals.Any(AttributeSID=\"{0}\"", Key);
            exp += " && (";
            // IsNull passes only the column name, so all three typed columns must satisfy the
            // format together, joined with &&.
            if (Operator == FilterOperator.IsNull)
            {
                exp += string.Format(format, "StringVal");
                exp += " && ";
                exp += string.Format(format, "NumeralVal");
                exp += " && ";
                exp += string.Format(format, "DateTimeVal");
            }
            else if (Operator == FilterOperator.Between)
            {
                // The column comes from the second value's type alone, and both bounds are
                // referenced as indexes 0 and 1. A string or any other type throws
                // MethodAccessException, and a null second value throws NullReferenceException
                // from GetType.
                switch (Value[1].GetType().FullName.ToLower())
                {
                    case "system.decimal":
                        exp += string.Format(format, "NumeralVal", "0", "1");
                        break;
                    case "system.datetime":
                        exp += string.Format(format, "DateTimeVal", "0", "1");
                        break;
                    default:
                        throw new MethodAccessException();
                }
            }
            else
            {
                // Every other operator gets one parenthesised clause per value, joined with &&, so
                // all of them must hold. Example: values {"a", 5m} give (format(StringVal,0)) &&
                // (format(NumeralVal,1)) inside the outer group.
                for (int i = 0; i < Value.Length; i++)
                {
                    exp += "(";
                    // Only string, decimal and DateTime map to a column. Values such as int,
                    // double or bool throw MethodAccessException, and a null element throws
                    // NullReferenceException.
                    switch (Value[i].GetType().FullName.ToLower())
                    {
                        case "system.string":
                            exp += string.Format(format, "StringVal", i);
                            break;
                        case "system.decimal":
                            exp += string.Format(format, "NumeralVal", i);
                            break;
                        case "system.datetime":
                            exp += string.Format(format, "DateTimeVal", i);
                            break;
                        default:
                            throw new MethodAccessException();
                    }
                    exp += ")";
                    if (i != Value.Length - 1)
                    {
                        exp += " && ";
                    }
                }
            }
            // Closes both the group opened after the key test and the Any call.
            exp += "))";
            return exp;
        }
        #region ParseLambda
        /// <summary>
        /// Date and time targets support only Between with exactly two values. Either bound may be
        /// null, which leaves that side of the range open.
        /// </summary>
        public override Expression<Func<T, bool>> ParseLambda(FilterMode filterMode)
        {
            Boolean isDateOrTimeVal = TargetType == AttributesFilterTargetType.AttributeDateVal || TargetType == AttributesFilterTargetType.AttributeTimeVal;
            if (!isDateOrTimeVal)
            {
                return base.ParseLambda(filterMode);
            }
            if (Value != null && Value.Length == 2 && this.Operator == FilterOperator.Between)
            {
                // The as casts turn any bound that is not a DateTime into null, so such a bound
                // counts as open. For example, {null, someDate} takes the end-only branch.
                DateTime? dtStart = Value[0] as DateTime?;
                DateTime? dtEnd = Value[1] as DateTime?;

                // In server mode the comparisons go through EntityFunctions, which LINQ to
                // Entities translates into store functions. The other branch compares
                // DateTime.Date or TimeOfDay directly.
                if (filterMode == FilterMode.Server)
                {
                    if (TargetType == AttributesFilterTargetType.AttributeDateVal)
                    {
                        // Start only: the nested ternaries accept a value whose year difference
                        // from the start is positive, or zero with a positive month difference, or
                        // zero for both with a day difference not below zero. For instance, a
                        // start at 10:00 and a value at 08:00 on the same day give 0, 0 and 0 and
                        // pass.
                        if (dtStart.HasValue && dtEnd.HasValue == false)
                        {
                            // Attributes without a DateTimeVal never match. Key is read through
                            // this when the tree is evaluated or translated, while dtStart and
                            // dtEnd are captured locals.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && (EntityFunctions.DiffYears(dtStart, y.DateTimeVal) > 0 ? true
                                    : (EntityFunctions.DiffYears(dtStart, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMonths(dtStart, y.DateTimeVal) > 0 ? true
                                            : (EntityFunctions.DiffMonths(dtStart, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffDays(dtStart, y.DateTimeVal) >= 0 ? true : false)
                                                : false))
                                        : false)));
                        }
                        else if (dtStart.HasValue == false && dtEnd.HasValue)
                        {
                            // End only mirrors the start case with the signs reversed: a negative
                            // year difference, or zero years and negative months, or zero for both
                            // with a day difference of zero or less.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && (EntityFunctions.DiffYears(dtEnd, y.DateTimeVal) < 0 ? true
                                    : (EntityFunctions.DiffYears(dtEnd, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMonths(dtEnd, y.DateTimeVal) < 0 ? true
                                            : (EntityFunctions.DiffMonths(dtEnd, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffDays(dtEnd, y.DateTimeVal) <= 0 ? true : false)
                                                : false))
                                        : false)));
                        }
                        else if (dtStart.HasValue && dtEnd.HasValue)
                        {
                            // Both bounds join the two checks with &&, so the value's date must
                            // lie in the closed range, and a start later than the end matches
                            // nothing.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && (EntityFunctions.DiffYears(dtStart, y.DateTimeVal) > 0 ? true
                                    : (EntityFunctions.DiffYears(dtStart, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMonths(dtStart, y.DateTimeVal) > 0 ? true
                                            : (EntityFunctions.DiffMonths(dtStart, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffDays(dtStart, y.DateTimeVal) >= 0 ? true : false)
                                                : false))
                                        : false))
                                && (EntityFunctions.DiffYears(dtEnd, y.DateTimeVal) < 0 ? true
                                    : (EntityFunctions.DiffYears(dtEnd, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMonths(dtEnd, y.DateTimeVal) < 0 ? true
                                            : (EntityFunctions.DiffMonths(dtEnd, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffDays(dtEnd, y.DateTimeVal) <= 0 ? true : false)
                                                : false))
                                        : false)));
                        }
                    }
                    else if (TargetType == AttributesFilterTargetType.AttributeTimeVal)
                    {
                        // Time targets use the same cascade with hour, minute and second
                        // differences between the start and the value. A value passes on a
                        // positive hour difference, or zero hours with positive minutes, or both
                        // zero with seconds of zero or more.
                        if (dtStart.HasValue && dtEnd.HasValue == false)
                        {
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && (EntityFunctions.DiffHours(dtStart, y.DateTimeVal) > 0 ? true
                                    : (EntityFunctions.DiffHours(dtStart, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMinutes(dtStart, y.DateTimeVal) > 0 ? true
                                            : (EntityFunctions.DiffMinutes(dtStart, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffSeconds(dtStart, y.DateTimeVal) >= 0 ? true : false)
                                                : false))
                                        : false)));
                        }
                        else if (dtStart.HasValue == false && dtEnd.HasValue)
                        {
                            // Mirror for the end bound: a negative hour difference, or zero hours
                            // with negative minutes, or zero for both with seconds of at most
                            // zero.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && (EntityFunctions.DiffHours(dtEnd, y.DateTimeVal) < 0 ? true
                                    : (EntityFunctions.DiffHours(dtEnd, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMinutes(dtEnd, y.DateTimeVal) < 0 ? true
                                            : (EntityFunctions.DiffMinutes(dtEnd, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffSeconds(dtEnd, y.DateTimeVal) <= 0 ? true : false)
                                                : false))
                                        : false)));
                        }
                        else if (dtStart.HasValue && dtEnd.HasValue)
                        {
                            // Both time bounds must hold together, as in the date case.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && (EntityFunctions.DiffHours(dtStart, y.DateTimeVal) > 0 ? true
                                    : (EntityFunctions.DiffHours(dtStart, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMinutes(dtStart, y.DateTimeVal) > 0 ? true
                                            : (EntityFunctions.DiffMinutes(dtStart, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffSeconds(dtStart, y.DateTimeVal) >= 0 ? true : false)
                                                : false))
                                        : false))
                                && (EntityFunctions.DiffHours(dtEnd, y.DateTimeVal) < 0 ? true
                                    : (EntityFunctions.DiffHours(dtEnd, y.DateTimeVal) == 0
                                        ? (EntityFunctions.DiffMinutes(dtEnd, y.DateTimeVal) < 0 ? true
                                            : (EntityFunctions.DiffMinutes(dtEnd, y.DateTimeVal) == 0
                                                ? (EntityFunctions.DiffSeconds(dtEnd, y.DateTimeVal) <= 0 ? true : false)
                                                : false))
                                        : false)));
                        }
                    }
                }
                else
                {
                    // Here both bounds are inclusive and compared on DateTime.Date, so the clock
                    // time of the value and of the bounds is ignored.
                    if (TargetType == AttributesFilterTargetType.AttributeDateVal)
                    {
                        if (dtStart.HasValue && dtEnd.HasValue == false)
                        {
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && y.DateTimeVal.Value.Date >= dtStart.Value.Date);
                        }
                        else if (dtStart.HasValue == false && dtEnd.HasValue)
                        {
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && y.DateTimeVal.Value.Date <= dtEnd.Value.Date);
                        }
                        else if (dtStart.HasValue && dtEnd.HasValue)
                        {
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && y.DateTimeVal.Value.Date >= dtStart.Value.Date
                                && y.DateTimeVal.Value.Date <= dtEnd.Value.Date);
                        }
                    }
                    else if (TargetType == AttributesFilterTargetType.AttributeTimeVal)
                    {
                        if (dtStart.HasValue && dtEnd.HasValue == false)
                        {
                            // TimeOfDay drops the date, so values from different days compare only
                            // by their clock time.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && y.DateTimeVal.Value.TimeOfDay >= dtStart.Value.TimeOfDay);
                        }
                        else if (dtStart.HasValue == false && dtEnd.HasValue)
                        {
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && y.DateTimeVal.Value.TimeOfDay <= dtEnd.Value.TimeOfDay);
                        }
                        else if (dtStart.HasValue && dtEnd.HasValue)
                        {
                            // Example: bounds at 08:00 and 10:00 accept a value at 09:30 on any
                            // day, since 09:30 is at least 08:00 and at most 10:00.
                            return x => x.AttributeVals.Any(y => y.AttributeSID == Key && y.DateTimeVal.HasValue
                                && y.DateTimeVal.Value.TimeOfDay >= dtStart.Value.TimeOfDay
                                && y.DateTimeVal.Value.TimeOfDay <= dtEnd.Value.TimeOfDay);
                        }
                    }
                }
            }
            // Reached for any other operator, for a value count other than two, or when both
            // bounds are null or not DateTime. A date or time filter that can't be built then
            // matches no item rather than every item.
            return PredicateBuilder.False<T>();
        }
        #endregion
    }
}
