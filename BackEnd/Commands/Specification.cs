/*
 * Command of 016 Support.Specification: load a saved match operator (the text that
 * OperatorFactory.SaveToStringWithVersion writes, or a bare family code) and match two values with it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TelleRio.Support.Specification.Define;
using TelleRio.Support.Specification.Operator;
using TelleRio.Support.Specification.Operator.Match;
using TelleRio.Support.Specification.Operator.Match.Extends;

namespace BackEnd
{
    internal static partial class Program
    {
        private class SpecValue : ISpecAttrValue
        {
            public object Value;
            public object GetCalcValue() { return Value; }
        }

        // The typed operators unbox their values, so the text is parsed to the type they compare.
        private static SpecValue ToSpecValue(MatchOperatorBase op, string text)
        {
            object v = text;
            if (op is IntegerEqualMatchOperator) v = int.Parse(text, CultureInfo.InvariantCulture);
            else if (op is FloatEqualMatchOperator) v = float.Parse(text, CultureInfo.InvariantCulture);
            else if (op is DateTimeEqualMatchOperator) v = DateTime.Parse(text, CultureInfo.InvariantCulture);
            else if (op is StringListOrderEqualMatchOperator) v = text.Split(',').ToList();
            return new SpecValue { Value = v };
        }

        private static int MatchSpecification(string[] args)
        {
            var op = (MatchOperatorBase)OperatorFactory.LoadFromStringWithVersion(File.ReadAllText(args[0]).Trim());
            bool matched = op.Match(ToSpecValue(op, args[1]), ToSpecValue(op, args[2]));
            OperatorFamily family = op.GetFamily();
            Console.WriteLine("{0} {1}: {2}", family.Code, family.Name, matched ? "match" : "no match");
            return 0;
        }
    }
}
