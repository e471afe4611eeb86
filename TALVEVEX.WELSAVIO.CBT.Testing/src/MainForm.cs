/*
 * Provides the exam window's tick-counting timer and a static store of session buffers.
 * InitializeComponent assigns Timer1 through its property, whose setter hooks Timer1_Tick, so each
 * tick raises T1 by one. StateBuffers fills itself in its static constructor by first calling
 * ClearStateBuffers and then allocating its arrays. Its array fields are typed object, so callers
 * must cast them before indexing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace TALVEVEX.WELSAVIO.CBT.Testing
{
	public partial class MainForm
	{
		/// <summary>
		/// The timer is created inside components, so Dispose on the form also disposes it.
		/// </summary>
		[DebuggerStepThrough()]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);

			this.Timer1.Interval = 300;
		}

		#region "定时器 Timer1 一些事情"
		/// <summary>
		/// The attribute ties this field to the Timer1 property, so the Tick wiring happens only
		/// through the setter.
		/// </summary>
		[field: AccessedThroughProperty("Timer1")]
		private Timer _Timer1;

		internal virtual Timer Timer1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerNonUserCode()]
			get
			{
				return this._Timer1;
			}
			// Synchronized locks on the form instance, so two assignments cannot interleave their
			// detach and attach steps.
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set
			{
				EventHandler handler = this.Timer1_Tick;
				// The handler is detached from the old timer first, so it is never attached to two
				// timers; assigning null just unhooks it.
				if (this._Timer1 != null) {
					this._Timer1.Tick -= handler;
				}
				this._Timer1 = value;
				if (this._Timer1 != null) {
					this._Timer1.Tick += handler;
				}
			}
		}
		#endregion

		/// <summary>
		/// T1 holds ticks, not milliseconds: elapsed time is about T1 × 300 ms, so 10 ticks is
		/// about 3 s.
		/// </summary>
		int T1;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Shown(object sender, EventArgs e)
		{
	
		}

		Graphics G;
		SolidBrush GLB;
		Pen GPen;
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private void MainForm_Load(object sender, EventArgs e)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Timer1_Tick(object sender, EventArgs e)
		{
			// The Windows Forms timer raises Tick on the UI thread, so this increment needs no
			// lock.
			T1 += 1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Leave(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Resize(object sender, EventArgs e)
		{
		}
	}



}

namespace StartupState
{
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	internal sealed class StateBuffers
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static StateBuffers()
		{
			ClearStateBuffers();
			TextCellsA = new string[81];
			IntIndex = 0;
			TextCellsB = new string[81];
			TextCellsE = new string[81];
			TextCellsF = new string[81];
			TextCellsD = new string[81];
			// 81 × 81 gives 6561 cells, and every cell is null until it is assigned.
			TextMatrix = new string[81, 81];
			TextBuffer8 = new string[8];
			IntBuffer8 = new int[8];
			TextCells = new string[81];
			FloatValue = 0f;
			IntCells = new int[81];
			FloatBuffer9 = new float[9];
			TextBuffer4 = new string[4];
			TextBuffer9 = new string[9];
			InternetCachePath = GetSpecialFolderPath(Environment.SpecialFolder.InternetCache);
		}

        public static object ObjectSlot1;

        public static object ObjectSlot2;

        public static object ObjectSlot3;

        public static object ObjectSlot4;

        public static object ObjectSlot5;

        /// <summary>
        /// This field is typed object and holds a string[81] (valid indices 0 to 80), so it must be
        /// cast before use.
        /// </summary>
        public static object TextCellsA;

        public static int IntIndex;

        public static int IntCount;

        public static object TextCellsB;

        public static object TextCellsE;

        public static object TextCellsF;

        public static object TextCellsD;

        public static object TextMatrix;

        public static object TextBuffer8;

        public static object IntBuffer8;

        public static object TextCells;

        public static object ObjectSlot11;

        public static float FloatValue;

        public static object ObjectSlot6;

        public static object ObjectSlot7;

        public static object ObjectSlot8;

        public static object ObjectSlot9;

        public static object ObjectSlot10;

        public static object IntCells;

        public static object FloatBuffer9;

        public static object TextBuffer4;

        public static object TextBuffer9;

        public static object ObjectSlot12;

        public static object ObjectSlot13;

        public static int IntLimit;

        public static int IntOffset;

        public static object ObjectSlot14;

        public static object ObjectSlot15;

        public static object ObjectSlot16;

        public static object ObjectSlot17;

        public static object InternetCachePath;
        /// <summary>
        /// This resets only the scalar fields and the cache path; array contents and the ObjectSlot
        /// fields keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearStateBuffers()
        {
            IntIndex = -1;
            IntCount = 0;
            FloatValue = 0f;
            IntLimit = 0;
            IntOffset = 0;
            InternetCachePath = GetSpecialFolderPath(Environment.SpecialFolder.InternetCache);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(Environment.SpecialFolder folder)
        {
            // The result is returned as object, so the string is handed out uncast.
            return Environment.GetFolderPath(folder);
		}
    }
}
