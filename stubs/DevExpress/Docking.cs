/*
 * Stand-in for DevExpress XtraBars docking (DockManager, DockPanel, ControlContainer,
 * BarAndDockingController): a dock panel is a plain Panel; floating it shows its controls in a
 * small owned tool window, hiding it hides that window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.XtraBars
{
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockFill { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool ShowAutoHideButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class ControlContainer : Panel
    {
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container) { container?.Add(this); }
        public BarAndDockingController Controller { get; set; }
        public ContainerControl Form { get; set; }
        public List<DockPanel> HiddenPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public void BeginInit() { }
        public void EndInit()
        {
            // Only panels in HiddenPanels get this manager; other panels keep a null Manager,
            // while DevExpress links every panel to its manager.
            foreach (DockPanel panel in HiddenPanels)
            {
                panel.Manager = this;
            }
        }
    }

    public class DockPanel : Panel
    {
        private Form floatForm;
        private DockVisibility visibility = DockVisibility.Visible;

        /// <summary>
        /// Setting Dock here only stores the style and leaves the panel's WinForms docking as it
        /// is; a real DevExpress DockPanel moves to that side.
        /// </summary>
        public new DockingStyle Dock { get; set; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public int SavedIndex { get; set; }
        public string TabText { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public DockManager Manager { get; internal set; }

        public DockVisibility Visibility
        {
            get { return visibility; }
            // A docked panel stays visible whatever value is set; only the floating window reacts.
            // In DevExpress, Hidden hides the panel wherever it is docked.
            set
            {
                visibility = value;
                if (floatForm != null)
                {
                    floatForm.Visible = value == DockVisibility.Visible;
                }
            }
        }

        public void MakeFloat()
        {
            MakeFloat(FloatLocation);
        }

        /// <summary>Moves the panel into a tool window at the given point of the manager's form.</summary>
        public void MakeFloat(Point location)
        {
            FloatLocation = location;
            if (floatForm == null)
            {
                floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.Manual, ShowInTaskbar = false, Text = Text };
                floatForm.FormClosing += (s, e) => { e.Cancel = true; Visibility = DockVisibility.Hidden; };
                Form owner = Manager?.Form as Form;
                if (owner != null) floatForm.Owner = owner;
                Parent = floatForm;
                base.Dock = DockStyle.Fill;
            }
            Control form = Manager?.Form;
            floatForm.Location = form != null ? form.PointToScreen(location) : location;
            if (!FloatSize.IsEmpty) floatForm.Size = FloatSize;
        }
    }
}
