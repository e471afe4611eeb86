using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;


namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	public partial class MainForm : Form
	{
		//Form 重写 Dispose，以清理组件列表。
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try {
				if ((disposing)) {
					if ((components != null)) {
						components.Dispose();
					}
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		public MainForm()
		{
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Leave += new System.EventHandler(this.MainForm_Leave);

			InitializeComponent();
		}

		private System.ComponentModel.IContainer components;
		private int T;
		private int T0;
	}
}
