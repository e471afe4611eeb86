/*
 * Exercises marking. Rules pair an expected answer at a capture point with a match operator and a
 * coefficient feedback, and standards pick a matching rule or fall back to a default feedback. An
 * item handler marks every standard of an ItemMark and sums the coefficients. Other tests cover
 * scaling a coefficient to a score, union and gap-match rules, rebuilding an answer from its
 * family code, and the operators and answer types offered for each interaction type.
 */
using System.Linq;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.AnswerCapturePoint;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Marking.Handler.Extends.STD;
using TelleRio.Biz.Model.Mark.Marking.Result;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Score;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;

namespace TelleRio.Biz.Model.Tests
{
    public class MarkTests
    {
        /// <summary>
        /// Builds a rule that yields the given coefficient when the answer at the capture point
        /// equals the given text under string equality.
        /// </summary>
        private static SimpleMarkCoefficientRule Rule(string capturePoint, string answer, float coefficient)
        {
            return new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(coefficient)),
                new StringMarkAnswer(capturePoint, answer), new StringEqualMatchOperator());
        }

        [Theory]
        [InlineData("A", 1f)]
        [InlineData("B", 0.5f)]
        [InlineData("C", 0f)]
        public void EvaluationStandardGivesFirstMatchingRuleOrDefault(string answer, float expected)
        {
            // Zero is the feedback when no rule matches, so "C" gives 0 while "A" and "B" get
            // their own rule's coefficient.
            var standard = new EvaluationMarkStandard(new MarkCoefficientFeedback(MarkCoefficient.Zero));
            standard.MarkRules.Add(Rule("i1", "A", 1));
            standard.MarkRules.Add(Rule("i1", "B", 0.5f));

            var feedback = (MarkCoefficientFeedback)standard.Mark(new MarkAnswerList(new StringMarkAnswer("i1", answer)));

            Assert.Equal(expected, feedback.MarkCoefficient.Value);
            // The expected maximum is 1, the higher of the two rule coefficients. i1 is listed
            // only once although both rules use it.
            Assert.Equal(1f, standard.GetMaxMarkCoefficient().Value);
            Assert.Equal(new[] { "i1" }, standard.GetCapturePointSIDs());
            Assert.True(standard.IsMarkable());
        }

        [Fact]
        public void CoefficientConvertsToScore()
        {
            // A coefficient of 0.5 against a maximum of 1, on a full score of 4, gives a score of
            // 2.
            var score = MarkScore.ConvertToScore(MarkCoefficient.Make(0.5f), MarkCoefficient.Make(1), MarkScore.Make(4));
            Assert.Equal(2f, score.Value);
        }

        [Theory]
        [InlineData("A", "B", true)]
        [InlineData("A", "X", false)]
        public void UnionRuleNeedsEveryPart(string first, string second, bool expected)
        {
            // A union rule passes only when every simple rule it holds matches. With i2 answered
            // "X", the second part fails and so does the whole rule.
            var union = new UnionMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)));
            union.simpleRules.Add(Rule("i1", "A", 1));
            union.simpleRules.Add(Rule("i2", "B", 1));
            Assert.Equal(expected, union.Evaluate(new MarkAnswerList(new StringMarkAnswer("i1", first), new StringMarkAnswer("i2", second))));
            Assert.Equal(new[] { "i1", "i2" }, union.GetCapturePointSIDs());
        }

        [Theory]
        [InlineData("g1", true)]
        [InlineData("g2", false)]
        public void GapMatchRuleComparesChosenGapText(string chosen, bool expected)
        {
            var rule = new GapMatchMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer("gap", "g1"));
            Assert.Equal(expected, rule.Evaluate(new MarkAnswerList(new StringMarkAnswer("gap", chosen))));
            // An answer list without the gap capture point is expected to evaluate to false, not
            // to throw.
            Assert.False(rule.Evaluate(new MarkAnswerList()));
        }

        [Fact]
        public void MarkAnswerIsRebuiltFromItsFamilyCode()
        {
            var answer = new StringMarkAnswer("i1", "A,C", "alias");
            // The family is looked up by the code the answer reports. It then makes an empty
            // answer for the same capture point, which is filled from the serialized content.
            var family = MarkAnswerFamily.Familys[answer.GetFamily().Code];
            var copy = MarkAnswerFamily.MakeMarkAnswer(family, answer.CapturePointSID);
            copy.DeserializeContentFromString(answer.SerializeContentToString());
            Assert.IsType<StringMarkAnswer>(copy);
            Assert.Equal("A,C", ((StringMarkAnswer)copy).TextContent);
            Assert.Equal(MarkAnswerFamily.Familys.GetCodeByType<FileOperationsMarkAnswer>(), new FileOperationsMarkAnswer("f").GetFamily().Code);
            // An unknown code gives null from the family indexer.
            Assert.Null(MarkAnswerFamily.Familys["none"]);
        }

        [Fact]
        public void ManualAndFileStandardsDoNotScoreByRules()
        {
            var manual = new ManualMarkStandard("i1", "按要点给分");
            // A manual standard is not markable and reports a maximum of 0. The file standard's
            // maximum is its feedback coefficient, 3.
            Assert.False(manual.IsMarkable());
            Assert.Equal(0f, manual.GetMaxMarkCoefficient().Value);
            var file = new FileOperationsMarkStandard("s", "mark.xml", "i2", new MarkCoefficientFeedback(MarkCoefficient.Make(3)));
            Assert.Equal(3f, file.GetMaxMarkCoefficient().Value);
            Assert.Equal(new[] { "i2" }, file.GetCapturePointSIDs());
        }

        [Fact]
        public void ItemHandlerMarksEveryStandardAndSumsCoefficients()
        {
            var itemMark = new Mark.ItemMark("item");
            var standard = new EvaluationMarkStandard(new MarkCoefficientFeedback(MarkCoefficient.Zero));
            standard.MarkRules.Add(Rule("i1", "A", 2));
            itemMark.MarkStandards.Add(standard);
            itemMark.MarkStandards.Add(new ManualMarkStandard("i2", "essay"));

            // The handler marks both standards: the evaluation standard matches "A" for 2 and the
            // manual standard gives 0. The item feedback is their sum, 2.
            MarkingItemResultBase result = new STDMarkingEvaluationItemHandler().MarkItem(itemMark, new MarkAnswerList(new StringMarkAnswer("i1", "A")));

            Assert.Equal(new[] { 2f, 0f }, result.GetMarkingItemStandardResults().Select(x => ((MarkCoefficientFeedback)x.GetMarkFeedback()).MarkCoefficient.Value));
            Assert.Equal(2f, ((MarkCoefficientFeedback)result.GetMarkFeedback()).MarkCoefficient.Value);
            // For this answer list the answer state is expected to be Answerd.
            Assert.Equal(MarkAnswerState.StateValue.Answerd, result.GetAnswerState());
        }

        [Theory]
        [InlineData(typeof(Item.ChoiceInteraction), 2)]
        [InlineData(typeof(Item.TextEntryInteraction), 3)]
        [InlineData(typeof(Item.DocEditInteraction), 0)]
        public void CapturePointFamilyGivesOperatorsAndStringAnswers(System.Type interactionType, int operatorCount)
        {
            // Families are looked up by the interaction type's full name. Choice offers 2
            // operators, text entry 3 and doc edit none, yet each family makes a StringMarkAnswer.
            var family = MarkAnswerCapturePointFamily.Familys.GetByTypeFullName(interactionType.FullName);
            Assert.Equal(operatorCount, family.OperatorFamilys.Count());
            Assert.IsType<StringMarkAnswer>(family.MakeMarkAnswer(interactionType.FullName, "cp"));
        }
    }
}
