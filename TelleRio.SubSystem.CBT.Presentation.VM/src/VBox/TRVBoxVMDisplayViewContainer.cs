/*
 * Fills this control with the VM display view and places the item content and item material views
 * in two floating DevExpress dock panels, with a third panel holding a tip label. The designer
 * adds all three panels to HiddenPanels, so each one appears only when a Show method floats it and
 * makes it visible; the Hide methods set it back to Hidden. Each panel's Tag holds a DockPanelTag
 * that counts shows. Only the first show gives the panel a fixed size and centres it on this
 * control; later shows float it again without setting a size or position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelleRio.SubSystem.CBT.Presentation.VM.Common;
using TelleRio.SubSystem.CBT.Presentation.VM.VBox;
using DevExpress.XtraBars.Docking;

namespace TelleRio.SubSystem.CBT.Presentation.VM.VBox
{
    public class  TRVBoxVMDisplayViewContainer : UserControl
    {
        public TRVBoxVMDisplayViewContainer()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// These properties expose the child views created in Init so callers can fill them, for
        /// example through SetItemContent or SetMaterialInfos. The setters are protected, so only
        /// this class or a subclass can replace a view.
        /// </summary>
        public VBoxVMDisplayView VMDisplayView
        {
            get { return vmView; }
            protected set { vmView = value; }
        }

        public TRVMItemContentView TRVMItemContentView
        {
            get { return viContentView; }
            protected set { viContentView = value; }
        }
        public TRVMItemMaterialView TRVMItemMaterialView
        {
            get { return viMaterialView; }
            protected set { viMaterialView = value; }
        }

        private void Init()
        {
            //注意：子控件的创建 必须 在 InitializeComponent() 方法后。
            //保证 IDE 对此代码的编辑操作。
            VMDisplayView = new VBoxVMDisplayView();
            VMDisplayView.Parent = this;
            VMDisplayView.Dock = DockStyle.Fill;

            TRVMItemContentView = new TRVMItemContentView();
            // The content view fills its dock panel, so its size follows the float size that
            // ShowDockPanel gives the panel.
            TRVMItemContentView.Parent = dockPanel_ItemContent;
            TRVMItemContentView.Dock = DockStyle.Fill;

            TRVMItemMaterialView = new TRVMItemMaterialView();
            TRVMItemMaterialView.Parent = dockPanel_ItemMaterial;
            TRVMItemMaterialView.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Creates the panel's DockPanelTag the first time it is requested, so the show count stays
        /// with the panel itself; if Tag already holds an object of another type, the cast throws.
        /// </summary>
        protected DockPanelTag GetDockPanelTag(DockPanel panel)
        {
            if (panel.Tag == null)
            {
                panel.Tag = new DockPanelTag();
            }
            return (DockPanelTag)panel.Tag;
        }

        protected void ShowDockPanel(DockPanel panel, int panelWidth, int panelHeight)
        {
            DockPanelTag tag = GetDockPanelTag(panel);

            if (tag.IsFirstShow())
            {
                //Show in the center of containor
                int x = (this.Width - panelWidth) / 2;
                // Example with the designer size of 535×391 and the 600×450 content panel: x =
                // (535-600)/2 = -32 and y = (391-450)/2 = -29, so a panel larger than this control
                // gets negative offsets.
                int y = (this.Height - panelHeight) / 2;

                panel.Dock = DockingStyle.Float;
                panel.FloatSize = new Size(panelWidth,panelHeight);
                panel.MakeFloat(this.PointToScreen(new Point(x, y)));
                panel.Visibility = DockVisibility.Visible;
                panel.Focus();
            }
            else
            {
                // Dock is reset to Float on every show, which covers a panel the user has docked;
                // the tip panel does not disable docking.
                panel.Dock = DockingStyle.Float;
                panel.MakeFloat();
                panel.Visibility = DockVisibility.Visible;
                panel.Focus();
            }

            // The count is raised only after the panel is shown, so the first call sees
            // IsFirstShow as true and every later call takes the else branch.
            tag.AddShowCount();

        }

        protected void HideDockPanel(DockPanel dockPanel)
        {
            // Hiding keeps the panel and its tag, so showing it again is not treated as a first
            // show.
            dockPanel.Visibility = DockVisibility.Hidden;
        }

        public void ShowTip(string tipText)
        {
            // The text is set before the panel is shown; on its first show the tip panel is
            // 400×150.
            editTip.Text = tipText;

            ShowDockPanel(dockPanel_Tip, 400, 150);
        }

        public void ShowItemContent()
        {
            this.Focus();

            ShowDockPanel(dockPanel_ItemContent, 600, 450);
        }


        public void HideItemContent()
        {
            HideDockPanel(dockPanel_ItemContent);
        }


        public void ShowItemMaterial()
        {
            this.Focus();

            ShowDockPanel(dockPanel_ItemMaterial, 600, 450);
        }

        public void HideItemMaterial()
        {
            HideDockPanel(dockPanel_ItemMaterial);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code generated by the Windows Form Designer

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dockMng = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockPanel_Tip = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.editTip = new System.Windows.Forms.Label();
            this.dockPanel_ItemMaterial = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanel_ItemContent = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dockMng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            this.dockPanel_Tip.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            this.dockPanel_ItemMaterial.SuspendLayout();
            this.dockPanel_ItemContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockMng
            // 
            this.dockMng.Controller = this.barAndDockingController1;
            this.dockMng.Form = this;
            this.dockMng.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel_Tip,
            this.dockPanel_ItemMaterial,
            this.dockPanel_ItemContent});
            this.dockMng.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // dockPanel_Tip
            // 
            this.dockPanel_Tip.Controls.Add(this.controlContainer1);
            this.dockPanel_Tip.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanel_Tip.ID = new System.Guid("6cc09e8d-064a-4ee9-96f3-fbcb279ee499");
            this.dockPanel_Tip.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanel_Tip.Name = "dockPanel_Tip";
            this.dockPanel_Tip.OriginalSize = new System.Drawing.Size(430, 200);
            this.dockPanel_Tip.SavedIndex = 0;
            this.dockPanel_Tip.Size = new System.Drawing.Size(200, 200);
            this.dockPanel_Tip.Text = "提示";
            this.dockPanel_Tip.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.editTip);
            this.controlContainer1.Location = new System.Drawing.Point(4, 22);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(192, 174);
            this.controlContainer1.TabIndex = 0;
            // 
            // editTip
            // 
            this.editTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editTip.Location = new System.Drawing.Point(0, 0);
            this.editTip.Name = "editTip";
            this.editTip.Size = new System.Drawing.Size(192, 174);
            this.editTip.TabIndex = 0;
            this.editTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dockPanel_ItemMaterial
            // 
            this.dockPanel_ItemMaterial.Controls.Add(this.controlContainer2);
            this.dockPanel_ItemMaterial.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanel_ItemMaterial.FloatLocation = new System.Drawing.Point(269, 252);
            this.dockPanel_ItemMaterial.FloatSize = new System.Drawing.Size(272, 200);
            this.dockPanel_ItemMaterial.ID = new System.Guid("71da598e-4cb3-46ed-9059-939442c70d08");
            this.dockPanel_ItemMaterial.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanel_ItemMaterial.Name = "dockPanel_ItemMaterial";
            this.dockPanel_ItemMaterial.Options.AllowDockBottom = false;
            this.dockPanel_ItemMaterial.Options.AllowDockFill = false;
            this.dockPanel_ItemMaterial.Options.AllowDockLeft = false;
            this.dockPanel_ItemMaterial.Options.AllowDockRight = false;
            this.dockPanel_ItemMaterial.Options.AllowDockTop = false;
            this.dockPanel_ItemMaterial.Options.ShowAutoHideButton = false;
            this.dockPanel_ItemMaterial.Options.ShowMaximizeButton = false;
            this.dockPanel_ItemMaterial.OriginalSize = new System.Drawing.Size(400, 200);
            this.dockPanel_ItemMaterial.SavedIndex = 0;
            this.dockPanel_ItemMaterial.Size = new System.Drawing.Size(272, 200);
            this.dockPanel_ItemMaterial.TabText = "试题素材  ";
            this.dockPanel_ItemMaterial.Text = "试题素材";
            this.dockPanel_ItemMaterial.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer2
            // 
            this.controlContainer2.Location = new System.Drawing.Point(4, 22);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(264, 174);
            this.controlContainer2.TabIndex = 0;
            // 
            // dockPanel_ItemContent
            // 
            this.dockPanel_ItemContent.Controls.Add(this.dockPanel1_Container);
            this.dockPanel_ItemContent.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanel_ItemContent.FloatLocation = new System.Drawing.Point(270, 229);
            this.dockPanel_ItemContent.ID = new System.Guid("d00041b5-c73f-439c-8421-3a90408083cd");
            this.dockPanel_ItemContent.Location = new System.Drawing.Point(-32768, -32768);
            this.dockPanel_ItemContent.Name = "dockPanel_ItemContent";
            this.dockPanel_ItemContent.Options.AllowDockBottom = false;
            this.dockPanel_ItemContent.Options.AllowDockFill = false;
            this.dockPanel_ItemContent.Options.AllowDockLeft = false;
            this.dockPanel_ItemContent.Options.AllowDockRight = false;
            this.dockPanel_ItemContent.Options.AllowDockTop = false;
            this.dockPanel_ItemContent.Options.ShowAutoHideButton = false;
            this.dockPanel_ItemContent.Options.ShowMaximizeButton = false;
            this.dockPanel_ItemContent.OriginalSize = new System.Drawing.Size(400, 200);
            this.dockPanel_ItemContent.SavedIndex = 0;
            this.dockPanel_ItemContent.Size = new System.Drawing.Size(200, 200);
            this.dockPanel_ItemContent.TabText = "试题内容  ";
            this.dockPanel_ItemContent.Text = "试题内容";
            this.dockPanel_ItemContent.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 22);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(192, 174);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // TRVBoxVMDisplayViewContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TRVBoxVMDisplayViewContainer";
            this.Size = new System.Drawing.Size(535, 391);
            ((System.ComponentModel.ISupportInitialize)(this.dockMng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            this.dockPanel_Tip.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            this.dockPanel_ItemMaterial.ResumeLayout(false);
            this.dockPanel_ItemContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Docking.DockManager dockMng;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_ItemContent;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_Tip;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
        private System.Windows.Forms.Label editTip;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel_ItemMaterial;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer2;

        /// <summary>
        /// Show counter stored in a DockPanel's Tag; ShowCount stays at zero until the first
        /// ShowDockPanel call for that panel finishes.
        /// </summary>
        public class DockPanelTag
        {
            public int ShowCount = 0;

            public void AddShowCount()
            {
                this.ShowCount++;
            }

            public bool IsFirstShow()
            {
                return (ShowCount == 0);
            }
        }

        private VBoxVMDisplayView vmView;
        private TRVMItemContentView viContentView;
        private TRVMItemMaterialView viMaterialView;

        private IContainer components = null;
    }
}
