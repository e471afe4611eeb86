/*
 * String round-trip contract shared by rule sets, formulas and value ranges.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public interface IStatisRuleSerialization
    {
        String Serialize();
        void Deserialize(String content);
    }
}
