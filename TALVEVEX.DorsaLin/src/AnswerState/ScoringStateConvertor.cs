/*
 * Builds a scoring determination from a state determination. It copies each entry's value, with
 * that entry's value type turned into an integer by ConvertToInteger_EntryValueType.
 */
using System;

using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.CommonUtils;


namespace TALVEVEX.DorsaLin.AnswerState
{
    public class ScoringStateConvertor
    {
        public static WELSAVIO12MKAnswerScoringDetermine ConvertStateToScoringDetermine(
            WELSAVIO12MKAnswerStateDetermine state)
        {
            
            WELSAVIO12MKAnswerScoringDetermine sd = new WELSAVIO12MKAnswerScoringDetermine();

            // A null state gives back an empty scoring determination, not null.
            if (state != null)
            {
                foreach (WELSAVIO12MKAnswerStateDetermine.Entry entry in state.Entries)
                {
                    sd.AddEntry(entry.Value,
                        WELSAVIO12MKAnswerStateDetermine.ConvertToInteger_EntryValueType(
                           entry.ValueType));
                }
            }

            return sd;
        }
    }
}
