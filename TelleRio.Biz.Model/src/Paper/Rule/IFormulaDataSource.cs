/*
 * Callback signature for the formula-computed event that ISRFormula raises.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public delegate void FormulaComputedHandler(Object sender, FormulaComputedEventArgs args);
}
