/*
 * Draws the tool strip's normal professional border, then adds a one-pixel inset line along its
 * top edge.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TALVEVEX.DorsaLin.IESimulator
{
    class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);
            // Widths are left 0, top 1, right 0, bottom 0, so only the top edge gets a visible
            // inset line in the Control color.
            ControlPaint.DrawBorder(e.Graphics, e.AffectedBounds, SystemColors.ControlDarkDark, 0, ButtonBorderStyle.None, SystemColors.Control, 1, ButtonBorderStyle.Inset, SystemColors.ControlDarkDark, 0, ButtonBorderStyle.None, SystemColors.ControlDark, 0, ButtonBorderStyle.None);
        }
    }
}
