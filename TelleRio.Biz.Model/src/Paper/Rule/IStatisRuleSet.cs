/*
 * Serializable collection of StatisRule objects with add, update, remove and SID lookup; Make
 * builds a rule, optionally from a formula and value range pair.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public interface IStatisRuleSet : IStatisRuleSerialization
    {
        IEnumerable<StatisRule> StatRules { get; }
        Int32 Count { get; }

        void Clear();

        void Add(StatisRule statRule);
        void Update(StatisRule statRule);

        void Remove(StatisRule statRule);
        void RemoveById(String sid);

        StatisRule GetById(String sid);

        StatisRule Make();
        StatisRule Make(ISRFormula formula, ISRValueRange valueRange);
    }
}
