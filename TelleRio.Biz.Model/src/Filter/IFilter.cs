/*
 * Contract for one query condition on T: a Key, an operator from FilterOperator and an array of
 * values, so one condition can carry several operands. ParseLambda turns the condition into an
 * expression tree for the given FilterMode, and FilterQuery applies it to a query.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace TelleRio.Biz.Model.Filter
{
    /// <summary>
    /// 查询过滤条件
    /// </summary>
    public interface IFilter<T> where T : class
    {
        string Key { get; set; }
        FilterOperator Operator { get; set; }
        object[] Value { get; set; }
        bool HasValue { get; }
        Expression<Func<T, bool>> ParseLambda(FilterMode filterMode);
        IQueryable<T> FilterQuery(IQueryable<T> query);
    }

    /// <summary>
    /// 过滤在数据库端(Server)还是在内存中(Client)进行
    /// </summary>
    public enum FilterMode
    {
        Client,
        Server
    }

    public enum FilterOperator
    {
        Equal,
        NotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
        Contains,
        NotContains,
        StartsWith,
        NotStartsWith,
        EndsWith,
        NotEndsWith,
        Between,
        In,
        IsNull
    }
}
