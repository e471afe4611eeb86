/*
 * Whether a formula applies to whole items or to sub-items.
 */
using System.ComponentModel;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public enum SRFormulaApplyRange : int
    {
        [Description("应用于试题")]
        Item = 1,

        [Description("应用于子题")]
        SubItem = 2
    }
}
