/*
 * Small form that turns clicks on its two buttons into the VMStarting and VMStopping events;
 * subscribers do the actual starting and stopping. With no subscriber, a click does nothing.
 */
using System;
using System.Windows.Forms;

namespace TelleRio.SubSystem.CBT.Presentation.VM.VBox
{
    public partial class TRVBoxVMOptionWindow : Form
    {
        public TRVBoxVMOptionWindow()
        {
            InitializeComponent();

            Init();
        }

        public event EventHandler VMStarting;
        protected void OnVMStarting(EventArgs e)
        {
            if (this.VMStarting != null)
                this.VMStarting(this, e);
        }

        public event EventHandler VMStopping;
        protected void OnVMStopping(EventArgs e)
        {
            if (this.VMStopping != null)
                this.VMStopping(this, e);
        }

        private void Init()
        {
            // The handlers are attached in Init, which runs after InitializeComponent, because the
            // buttons do not exist before InitializeComponent creates them.
            this.btnVMStart.Click += new EventHandler(btnVMStart_Click);
            this.btnVMStop.Click += new EventHandler(btnVMStop_Click);
        }

        private void btnVMStop_Click(object sender, EventArgs e)
        {
            this.OnVMStopping(e);
        }

        private void btnVMStart_Click(object sender, EventArgs e)
        {
            this.OnVMStarting(e);
        }
    }
}
