/*
 * Hosts a VirtualBox guest in a borderless, maximized, topmost form and keeps the listed shortcut
 * keys from being passed on while the form is visible. Construction builds the display container,
 * the VM object, a system keyboard hook and the toolbar handlers. When the handle is created the
 * VM starts, and when the handle is destroyed it stops, unless ExternalOptionFlag is set.
 * VMViewDisplayed starts a one-second timer that copies TimingInfo into the timing label, and
 * VMViewHided stops it. The close button first checks the guest for running exam and material
 * programs and shows their names as a tip instead of hiding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TelleRio.Biz.Model.External.Application;
using TelleRio.Support.OS.Windows.Hook;
using TelleRio.Support.OS.Windows.Keyboard;
using TelleRio.Support.VirtualMachine;
using TelleRio.Support.VirtualMachine.CommandLine;
using TelleRio.Support.VirtualMachine.GuestOS;
using TelleRio.Support.VirtualMachine.VirtualBox;
using TelleRio.SubSystem.CBT.Presentation.VM.Common;
using TelleRio.SubSystem.CBT.TestingRun.External.Application;


namespace TelleRio.SubSystem.CBT.Presentation.VM.VBox
{
    /// <summary>
    /// 屏蔽系统快捷键：Win、Alt+Tab、Alt+Esc、Alt+F4、Alt+Space、Ctrl+Esc、Ctrl+Space、Ctrl+Shift
    /// </summary>
    public class TRVBoxVMWndKeyboardFilter : WinKeyboardFilter
    {
        /// <summary>
        /// Returns true when any of the base class checks matches the key. OnHookKeyboardEvent
        /// turns a true result into CallNext = false, so the key is not passed on.
        /// </summary>
        public override bool IsShielded( KeyboardHookStruct keyboardHookStruct )
        {
            // The || chain stops at the first matching check, so the order only affects how many
            // checks run.
            return ( Is_Window( keyboardHookStruct ) ||
                Is_Alt_Tab( keyboardHookStruct ) ||
                Is_Alt_Esc( keyboardHookStruct ) ||
                Is_Alt_F4( keyboardHookStruct ) ||
                Is_Alt_Space( keyboardHookStruct ) ||
                Is_Ctrl_Esc( keyboardHookStruct ) ||
                Is_Ctrl_Space( keyboardHookStruct ) ||

                Is_Ctrl_Shift( keyboardHookStruct ) );
        }
    }

    /// <summary>
    /// 开始模拟考试独立程序
    /// The start of the mock test independent application
    /// </summary>
    public class TRVBoxVMWindow : Form,
        ITRVMWindow, ITRVMWindowInterop
    {
        /// <summary>
        /// The container is docked inside panelVMDisplayViewContainer and supplies the VM display
        /// view, the material view, the content view and the tip display.
        /// </summary>
        private TRVBoxVMDisplayViewContainer vmDisplayViewContainer_vbox_tr;
        private VBoxContext context_vbox;
        /// <summary>
        /// Init reads the VM name, the list of process names to kill and the guest account from
        /// this context.
        /// </summary>
        private VBoxVMContext vmContext_vbox;
        private VBoxVirtualMachineManagerBase vmManager_vbox;
        /// <summary>
        /// Every start, stop, process query and guest command goes through this object, which is
        /// also exposed as VM.
        /// </summary>
        private VBoxVirtualMachineBase vm_vbox;
        private SysTimerTimingView viewTiming;
        /// <summary>
        /// The keyboard hook is installed only while the form is visible; see OnViewVisibleChanged.
        /// </summary>
        private WinHookBase winHook;
        private TRVBoxVMWndKeyboardFilter keyboardFilter;

        //-----------------------------------------
        //-----------------------------------------
        //这里的构造函数不能调用，其中调用了需要初始化的函数
        //Here the constructor can not call, which calls the need to initialize the function
        private TRVBoxVMWindow()
        {
            // The designer controls must exist before Init, because Init attaches to panels,
            // buttons and labels created here.
            InitializeComponent( );
        }
        //-----------------------------------------

        public TRVBoxVMWindow( VBoxContext context_vbox,
            VBoxVMContext vmContext_vbox )
            :this( )
        {
            // Both contexts must be stored before Init runs, because Init reads vmContext_vbox to
            // build the VM.
            this.context_vbox = context_vbox;
            this.vmContext_vbox = vmContext_vbox;

            Init( );
        }

        //-----------------------------------------
        private bool externalOptionFlag = false;//外部选项标记，如果为真，表示不自行执行StartVM/StopVM。
        /// <summary>
        /// 外部选项标记，如果为真，表示不自行执行StartVM/StopVM。
        /// </summary>
        public bool ExternalOptionFlag
        {
            // Set this before the handle is created, because OnHandleCreated reads it once to
            // decide whether to start the VM. A later change only affects the stop in
            // OnHandleDestroyed.
            set { this.externalOptionFlag = value; }
            get { return ( this.externalOptionFlag ); }
        }
        //-----------------------------------------

        public VirtualMachineBase VM { get { return ( this.vm_vbox ); } }

        /// <summary>
        /// Raised by StartVM and by DisplayVMWindow. The window subscribes itself in Init, so
        /// raising it also starts the timing view.
        /// </summary>
        public event EventHandler VMViewDisplayed;
        protected void OnVMViewDisplayed( EventArgs e )
        {
            if ( null != this.VMViewDisplayed )
            {
                VMViewDisplayed( this, e );
            }
        }

        /// <summary>
        /// Raised only by HideVMWindow, after Hide has run.
        /// </summary>
        public event EventHandler VMViewHided;
        protected void OnVMViewHided( EventArgs e )
        {
            if ( null != this.VMViewHided )
            {
                VMViewHided( this, e );
            }
        }

        /// <summary>
        /// 素材选择事件
        /// </summary>
        public event MaterialSelectingEventHandler MaterialSelecting;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">MaterialSelectingEventArgs</param>
        protected void OnMaterialSelecting( object sender,
            MaterialSelectingEventArgs e )
        {
            // The material view's own sender is passed through, so subscribers see that view as
            // the sender, not this window.
            if ( null != this.MaterialSelecting )
            {
                MaterialSelecting( sender, e );
            }
        }
        //-----------------------------------------
        private void Init( )
        {
            // With no border and a maximized state, the form covers the whole screen.
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;

            // Handlers that bring up tips, material or content set TopMost back to false, so that
            // content can appear above this window. DisplayVMWindow and ShowVMWindow set it to
            // true again.
            TopMost = true;// for windows xp，windows 7
            // Keeps the hook's lifetime tied to visibility, so shortcuts work normally while the
            // window is hidden.
            this.VisibleChanged += OnViewVisibleChanged;

            this.vmDisplayViewContainer_vbox_tr = new TRVBoxVMDisplayViewContainer( );
            this.vmDisplayViewContainer_vbox_tr.Parent = this.panelVMDisplayViewContainer;
            this.vmDisplayViewContainer_vbox_tr.Dock = DockStyle.Fill;
            this.vmDisplayViewContainer_vbox_tr.TRVMItemMaterialView.MaterialSelecting += OnMaterialSelecting;

            this.vmManager_vbox = new COMVBoxVirtualMachineManager( );//VBoxVirtualMachineManager
            // The VM name is passed for both name arguments. The guest account is passed as a
            // Clone() of the context's account, not as the context's instance.
            this.vm_vbox = this.vmManager_vbox.InitVBoxVM(
                new VBoxVirtualMachineInfo( this.vmContext_vbox.VBoxVMName,
                    this.vmContext_vbox.VBoxVMName,
                    this.vmContext_vbox.VBoxVMProcessNameKills ),
                this.vmContext_vbox.VBoxVMGuestOSAccount.Clone( ) );

            // hook
            winHook = WinHookFactory.MakeWinSysHook( );
            // The hook raises this event for each keystroke; the handler decides whether the key
            // goes on.
            winHook.KeyboardEvent += OnHookKeyboardEvent;

            keyboardFilter = new TRVBoxVMWndKeyboardFilter( );

            this.btnClose.Click += btnClose_Click;
            this.btnHide.Click += btnHide_Click;
            this.btnHideWithForce.Click += btnHideWithForce_Click;
            this.btnMng.Click += btnMng_Click;
            this.btnItemResourceDirOpen.Click += btnItemResourceDirOpen_Click;
            // A mouse press on the toolbar or the tip label moves focus to btnHide.
            this.panelTool.MouseDown += OnViewMouseDown;
            this.editTip.MouseDown += OnViewMouseDown;

            this.btnItemContentOpen.Click += btnItemContentOpen_Click;
            this.btnItemMaterialOpen.Click += btnItemMaterialOpen_Click;



            // Wraps the timing label; its Start and Stop are driven by the two events subscribed
            // below.
            this.viewTiming = new SysTimerTimingView( this.editTRTiming );
            VMViewDisplayed += TRVBoxVMWindow_VMViewDisplayed;
            VMViewHided += TRVBoxVMWindow_VMViewHided;
        }

        /// <summary>
        /// Calls ClearProcesses on the VM and hides at once. Unlike btnHide_Click, it does not
        /// check for running exam programs.
        /// </summary>
        private void btnHideWithForce_Click( object sender, EventArgs e )
        {
            TopMost = false;// for windows xp，windows 7
            this.vm_vbox.ClearProcesses( );
            HideVMWindow( );
        }

        private void btnItemMaterialOpen_Click( object sender, EventArgs e )
        {
            // TopMost is cleared so the material view can come in front of this window.
            TopMost = false;// for windows xp，windows 7
            this.vmDisplayViewContainer_vbox_tr.ShowItemMaterial( );
        }

        private void btnItemContentOpen_Click( object sender, EventArgs e )
        {
            TopMost = false;// for windows xp，windows 7
            this.vmDisplayViewContainer_vbox_tr.ShowItemContent( );
        }

        //当View可见性变化事件
        private void OnViewVisibleChanged( object sender, EventArgs e )
        {
            // Any change of Visible, including Show and Hide, installs or removes the hook.
            if ( this.Visible )
            {
                InstallHook( );
            }
            else
            {
                UninstallHook( );
            }
        }

        //-----------------------------------------
        private void OnHookKeyboardEvent( object sender, WinHookEventArgs e )
        {
            KeyboardHookStruct keyboardHookStruct = KeyboardHookStruct.MakeFromWinMsg( e.WinMsg );

            // Example: Alt+Tab makes IsShielded return true, CallNext becomes false, and the key
            // is not passed to the next hook. Keys that are not shielded keep CallNext true.
            e.CallNext = ( !this.keyboardFilter.IsShielded( keyboardHookStruct ) );
        }

        private void OnViewMouseDown( object sender, MouseEventArgs e )
        {
            // A button takes no text input, so later keystrokes do not reach a text control.
            this.btnHide.Focus( );//用于防止键盘输入中文
        }

        //-----------------------------------------
        private void TRVBoxVMWindow_VMViewHided( object sender,
            EventArgs e )
        {
            // Stopping the timer leaves the label showing the last text it was given.
            this.viewTiming.Stop( );
        }
        private void TRVBoxVMWindow_VMViewDisplayed( object sender,
            EventArgs e )
        {
            this.viewTiming.Start( );
        }

        //-----------------------------------------
        //打开考生目录
        //Open Candidates Directory
        private void btnItemResourceDirOpen_Click( object sender, EventArgs e )
        {
            // The path comes from the button's Tag, which SetTRItemResourceDirPath stores.
            OpenVMDir( GetTRItemResourceDirPath( ) );
        }

        //-----------------------------------------
        private void btnMng_Click( object sender, EventArgs e )
        {
            // A new option window is made on each click. Its start and stop requests call StartVM
            // and StopVM, which do nothing once the handle is gone.
            TRVBoxVMOptionWindow trDevOptionWindow = new TRVBoxVMOptionWindow( );
            trDevOptionWindow.VMStarting += ( object sender1, EventArgs e1 )
                =>
                {
                    StartVM( );
                };

            trDevOptionWindow.VMStopping += ( object sender1, EventArgs e1 )
                =>
                {
                    StopVM( );
                };

            // Shown modeless, so this window stays usable alongside it.
            trDevOptionWindow.Show( );
        }

        //-----------------------------------------
        private void btnHide_Click( object sender, EventArgs e )
        {
            TopMost = false;//注意：for windows xp，windows 7

            // The list holds the exam application first, then one entry per material application;
            // this window supplies it as its own interop.
            VMGusetOSAPPInfoList dhdAPPInfos = GetValidTRVMWindowInterop( ).GetDisplayHideDetectGusetOSAPPInfos( );
            Debug.Assert( null != dhdAPPInfos );

            // Keying by Caption removes duplicates. If the exam application and a material resolve
            // to the same family name, only the first is listed.
            Dictionary<string, VMGusetOSAPPInfo> existsAPPInfoDic = new Dictionary<string, VMGusetOSAPPInfo>( );
            foreach ( VMGusetOSAPPInfo appInfo in dhdAPPInfos )
            {
                if ( vm_vbox.ExistsProcessByExecutablePath( appInfo.ExecutablePath ) )
                {
                    if ( !existsAPPInfoDic.ContainsKey( appInfo.Caption ) )
                    {
                        existsAPPInfoDic.Add( appInfo.Caption, appInfo );
                    }
                }
            }

            // With no checked program running in the guest, the window hides; otherwise it stays
            // visible and shows the tip.
            if ( 0 == existsAPPInfoDic.Count )
            {
                HideVMWindow( );
            }
            else
            {
                // The message is a heading line, a blank line, then one bracketed caption per
                // running program, for example "[Name]".
                StringBuilder sb = new StringBuilder( );
                sb.AppendLine( "请先保存并关闭以下程序" );
                sb.AppendLine( );

                foreach ( VMGusetOSAPPInfo appInfo in existsAPPInfoDic.Values )
                {
                    sb.AppendLine( String.Format( "[{0}]",
                        appInfo.Caption ) );
                }

                vmDisplayViewContainer_vbox_tr.ShowTip( sb.ToString( ) );
            }
        }
        private void btnClose_Click( object sender, EventArgs e )
        {
            CloseVMWindow( );
        }

        //-----------------------------------------
        protected ITRVMWindowInterop GetValidTRVMWindowInterop( )
        {
            // Debug.Assert runs only in debug builds. GetTRVMWindowInterop returns this window, so
            // the value is never null here.
            Debug.Assert( null != GetTRVMWindowInterop( ) );
            return ( GetTRVMWindowInterop( ) );
        }
        //-----------------------------------------

        /// <summary>
        /// 重载以方式在View还没处理完它的系统级事件处理程序前
        /// realHandle为真，但Handle还为假的问题
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated( EventArgs e )
        {
            // The base runs first so IsHandleCreated is already true when StartVM checks it.
            base.OnHandleCreated( e );

            if ( !ExternalOptionFlag )
            {
                StartVM( );
            }
        }

        protected override void OnHandleDestroyed( EventArgs e )
        {
            // The VM is stopped before base processing, the reverse of OnHandleCreated, where it
            // starts after the base call.
            if ( !ExternalOptionFlag )
            {
                StopVM( );
            }

            base.OnHandleDestroyed( e );
        }
        //-----------------------------------------
        /// <summary>
        /// 安装钩子
        /// </summary>
        protected void InstallHook( )
        {
            // Installs the hook for the WinHook object created in Init; OnViewVisibleChanged is
            // the caller.
            this.winHook.InstallKeyboardHook( );
        }
        /// <summary>
        /// 卸载钩子
        /// </summary>
        protected void UninstallHook( )
        {
            this.winHook.UninstallKeyboardHook( );
        }
        //-----------------------------------------
        /// <summary>
        /// 启动虚拟机
        /// </summary>
        public void StartVM( )
        {
            // Calls made before the handle exists do nothing. When ExternalOptionFlag is false,
            // OnHandleCreated calls this again once the handle is ready.
            if ( !IsHandleCreated )//fixed bug:as tested in windows 7
            {
                return;
            }

            // The VM is started before GetView is called, and the view it returns is handed to the
            // display container.
            this.vm_vbox.Start( );

            this.vmDisplayViewContainer_vbox_tr.VMDisplayView.BeginDisplay( this.vm_vbox.GetView( ) );

            OnVMViewDisplayed( EventArgs.Empty );
        }
        /// <summary>
        /// 停止虚拟机
        /// </summary>
        public void StopVM( )
        {
            if ( !IsHandleCreated )//fixed bug:当启动虚拟机窗口为模式对话框，然后关闭当前窗口，以及虚拟机窗口，这时，虚拟机模式对话框还处于打开状态，用户再次关闭它时，由于窗口句柄已经不存在，因此还未删除的模式对话框窗口已无法再接收到事件。as tested in windows 7
            {
                return;
            }

            // The display is detached before the VM is stopped, the reverse of the order in
            // StartVM.
            this.vmDisplayViewContainer_vbox_tr.VMDisplayView.EndDisplay( );
            this.vm_vbox.Stop( );
        }

        public void ExecuteCommandLine( VMCommandLineBase commandLine )
        {
            this.vm_vbox.ExecuteCommandLine( commandLine );
        }

        /// <summary>
        /// 打开指定目录
        /// </summary>
        public void OpenVMDir( string dirPath )
        {
            // Looks up an application family by a fixed registry code. Its default start file is
            // run inside the guest, with dirPath as the argument.
            ExternalAPPFamily family = ExternalAPPFamily._Registry.GetFamilyByCode( "11141101" );
            Debug.Assert( null != family );
            string exeFilePath = family.GetValidDefaultStartFilePath( );

            VMCommandLineBase commandLine = new SimpleVMCommandLine( exeFilePath,
                dirPath );
            ExecuteCommandLine( commandLine );
        }
        //-----------------------------------------

        /// <summary>
        /// 当前虚拟机窗口是否正在显示
        /// </summary>
        /// <returns></returns>
        public bool IsVMWindowDisplaying( )
        {
            // Reports only the form's Visible state; the VM may still be running while the window
            // is hidden.
            return ( this.Visible );
        }
        /// <summary>
        /// 显示虚拟机窗口
        /// </summary>
        public void DisplayVMWindow( )
        {
            // DisplayVMWindow re-shows a window whose handle already exists, for example after
            // HideVMWindow, and raises VMViewDisplayed. ShowVMWindow covers the first showing.
            if ( !IsHandleCreated )
            {
                return;
            }
            TopMost = true;// for windows xp，windows 7

            Show( );

            OnVMViewDisplayed( EventArgs.Empty );
        }
        /// <summary>
        /// 隐藏虚拟机窗口
        /// </summary>
        public void HideVMWindow( )
        {
            if ( !IsHandleCreated )
            {
                return;
            }

            //清除未在运行的指定进程
            this.vm_vbox.ClearProcessesByUnRunning( );//注意：因为有这些情况：素材器进程可能会自动退出（退出之时可能会弹出新进行，因为之前有设过过期），标记为进程在运行，但实际未在运行。

            // Hide keeps the handle, so the VM keeps running and DisplayVMWindow can show it
            // again.
            Hide( );

            OnVMViewHided( EventArgs.Empty );//注意：此事件一定要放到后面
        }
        /// <summary>
        /// 显示虚拟机窗口
        /// </summary>
        public void ShowVMWindow( )
        {
            // Works only before the first showing. Show creates the handle, which leads to
            // OnHandleCreated and, when ExternalOptionFlag is false, to StartVM and
            // VMViewDisplayed.
            if ( IsHandleCreated )
            {
                return;
            }

            TopMost = true;// for windows xp，windows 7

            Show( );
        }
        /// <summary>
        /// 关闭虚拟机窗口
        /// </summary>
        public void CloseVMWindow( )
        {
            if ( !IsHandleCreated )
            {
                return;
            }

            // Close destroys the handle, which runs OnHandleDestroyed and stops the VM when
            // ExternalOptionFlag is false.
            Close( );
        }

        //-----------------------------------------
        /// <summary>
        /// 设置模拟考试提示信息
        /// </summary>
        /// <param name="trTipInfo"></param>
        public void SetTRTipInfo( string trTipInfo )
        {
            // TopMost is cleared before the tip is shown through the display container.
            TopMost = false;// for windows xp，windows 7
            this.vmDisplayViewContainer_vbox_tr.ShowTip( trTipInfo );
        }

        /// <summary>
        /// 设置计时信息
        /// </summary>
        /// <param name="trTimingInfo"></param>
        public void SetTRTimingInfo( string trTimingInfo )
        {
            // Only stores the text; the label is updated on the timer's next tick, within about
            // one second, and only while the timer is running.
            this.viewTiming.TimingInfo = trTimingInfo;
        }

        public void SetTRItemMaterials( ExternalMaterialAPPInfoList trItemMaterials )
        {
            // Material entries go to the material view, whose MaterialSelecting event is relayed
            // through OnMaterialSelecting.
            this.vmDisplayViewContainer_vbox_tr.TRVMItemMaterialView.SetMaterialInfos( trItemMaterials );
        }

        /// <summary>
        /// 设置模拟考试试题等体信息
        /// </summary>
        /// <param name="trItemContent"></param>
        public void SetTRItemContent( string trItemContent )
        {
            this.vmDisplayViewContainer_vbox_tr.TRVMItemContentView.SetItemContent( trItemContent );
        }

        public void SetTRItemResourceDirPath( string itemResourceDirPath )
        {
            // The button's Tag holds the candidate folder path until the button is clicked.
            this.btnItemResourceDirOpen.Tag = itemResourceDirPath;
        }
        public string GetTRItemResourceDirPath( )
        {
            // Convert.ToString turns a Tag that was never set into an empty string rather than
            // null.
            return ( Convert.ToString( this.btnItemResourceDirOpen.Tag ) );
        }

        #region ITRVMWindow Members

        /// <summary>
        /// 
        /// </summary>
        /// <returns>ITRVMWindowInterop</returns>
        public ITRVMWindowInterop GetTRVMWindowInterop( )
        {
            // The window serves as its own interop, so GetValidTRVMWindowInterop always returns
            // this instance.
            return ( this );
        }

        #endregion
        //-----------------------------------------

        #region ITRVMWindowInterop Members

        /// <summary>
        /// 获取显示隐藏检测的GuestOS应用程序信息集
        /// </summary>
        /// <returns>VMGusetOSAPPInfoList</returns>
        public VMGusetOSAPPInfoList GetDisplayHideDetectGusetOSAPPInfos( )
        {
            VMGusetOSAPPInfoList dhdAPPInfos = new VMGusetOSAPPInfoList( );
            // Reads the last external interaction context and its interaction info. The final
            // application family of that info becomes the first entry.
            ExternalInteractionAPPInfo eiaInfo = TRExternalInteractionAPPContext.GetValidLast( ).GetValidEIAInfo( );
            ExternalAPPFamily eiaPF = eiaInfo.GetFinalExternalAPPFamily( );
            Debug.Assert( null != eiaPF );
            // The family Name is passed as both the first and third arguments, with the process
            // name and default start path between and after them.
            dhdAPPInfos.Add( new VMGusetOSAPPInfo( eiaPF.Name,
                eiaPF.ProcessName,
                eiaPF.Name,
                eiaPF.GetValidDefaultStartFilePath( ) ) );

            // Each material in the interaction parameters adds one entry, built the same way from
            // its own family, so duplicates can occur here.
            foreach ( ExternalMaterialAPPInfo appInfo in eiaInfo.EIAParameters.GetEMAInfos( ) )
            {
                ExternalAPPFamily family = appInfo.GetFinalExternalAPPFamily( );
                Debug.Assert( null != family );

                dhdAPPInfos.Add( new VMGusetOSAPPInfo( family.Name,
                    family.ProcessName,
                    family.Name,
                    family.GetValidDefaultStartFilePath( ) ) );
            }
            return ( dhdAPPInfos );
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // The designer components container, the timing view and the keyboard hook are
            // released here.
            if ( disposing && (  null != components ) )
            {
                components.Dispose( );
            }

            if ( disposing )
            {
                if ( null != this.viewTiming )
                {
                    this.viewTiming.Dispose( );
                }
                if ( null != this.winHook )
                {
                    this.winHook.UninstallKeyboardHook( );
                }
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.panelTool = new System.Windows.Forms.Panel();
            this.btnItemContentOpen = new System.Windows.Forms.Button();
            this.btnHideWithForce = new System.Windows.Forms.Button();
            this.btnItemMaterialOpen = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.btnItemResourceDirOpen = new System.Windows.Forms.Button();
            this.editTRTiming = new System.Windows.Forms.Label();
            this.editTip = new System.Windows.Forms.Label();
            this.btnMng = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.panelVMDisplayViewContainer = new System.Windows.Forms.Panel();
            this.panelTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTool
            // 
            this.panelTool.BackColor = System.Drawing.Color.Gray;
            this.panelTool.Controls.Add(this.btnItemContentOpen);
            this.panelTool.Controls.Add(this.btnHideWithForce);
            this.panelTool.Controls.Add(this.btnItemMaterialOpen);
            this.panelTool.Controls.Add(this.btnDetails);
            this.panelTool.Controls.Add(this.btnItemResourceDirOpen);
            this.panelTool.Controls.Add(this.editTRTiming);
            this.panelTool.Controls.Add(this.editTip);
            this.panelTool.Controls.Add(this.btnMng);
            this.panelTool.Controls.Add(this.btnClose);
            this.panelTool.Controls.Add(this.btnHide);
            this.panelTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTool.Location = new System.Drawing.Point(0, 0);
            this.panelTool.Name = "panelTool";
            this.panelTool.Size = new System.Drawing.Size(719, 33);
            this.panelTool.TabIndex = 0;
            // 
            // btnItemContentOpen
            // 
            this.btnItemContentOpen.BackColor = System.Drawing.Color.Blue;
            this.btnItemContentOpen.ForeColor = System.Drawing.Color.White;
            this.btnItemContentOpen.Location = new System.Drawing.Point(183, 4);
            this.btnItemContentOpen.Name = "btnItemContentOpen";
            this.btnItemContentOpen.Size = new System.Drawing.Size(75, 23);
            this.btnItemContentOpen.TabIndex = 9;
            this.btnItemContentOpen.Text = "试题内容";
            this.btnItemContentOpen.UseVisualStyleBackColor = false;
            // 
            // btnHideWithForce
            // 
            this.btnHideWithForce.BackColor = System.Drawing.Color.Blue;
            this.btnHideWithForce.ForeColor = System.Drawing.Color.White;
            this.btnHideWithForce.Location = new System.Drawing.Point(345, 4);
            this.btnHideWithForce.Name = "btnHideWithForce";
            this.btnHideWithForce.Size = new System.Drawing.Size(75, 23);
            this.btnHideWithForce.TabIndex = 8;
            this.btnHideWithForce.Text = "强制关闭";
            this.btnHideWithForce.UseVisualStyleBackColor = false;
            this.btnHideWithForce.Visible = false;
            // 
            // btnItemMaterialOpen
            // 
            this.btnItemMaterialOpen.BackColor = System.Drawing.Color.Blue;
            this.btnItemMaterialOpen.ForeColor = System.Drawing.Color.White;
            this.btnItemMaterialOpen.Location = new System.Drawing.Point(264, 4);
            this.btnItemMaterialOpen.Name = "btnItemMaterialOpen";
            this.btnItemMaterialOpen.Size = new System.Drawing.Size(75, 23);
            this.btnItemMaterialOpen.TabIndex = 8;
            this.btnItemMaterialOpen.Text = "试题素材";
            this.btnItemMaterialOpen.UseVisualStyleBackColor = false;
            this.btnItemMaterialOpen.Visible = false;
            // 
            // btnDetails
            // 
            this.btnDetails.BackColor = System.Drawing.Color.Blue;
            this.btnDetails.ForeColor = System.Drawing.Color.White;
            this.btnDetails.Location = new System.Drawing.Point(525, 4);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(75, 23);
            this.btnDetails.TabIndex = 8;
            this.btnDetails.Text = "详细";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Visible = false;
            // 
            // btnItemResourceDirOpen
            // 
            this.btnItemResourceDirOpen.BackColor = System.Drawing.Color.Blue;
            this.btnItemResourceDirOpen.ForeColor = System.Drawing.Color.White;
            this.btnItemResourceDirOpen.Location = new System.Drawing.Point(87, 4);
            this.btnItemResourceDirOpen.Name = "btnItemResourceDirOpen";
            this.btnItemResourceDirOpen.Size = new System.Drawing.Size(90, 23);
            this.btnItemResourceDirOpen.TabIndex = 7;
            this.btnItemResourceDirOpen.Text = "考生文件夹";
            this.btnItemResourceDirOpen.UseVisualStyleBackColor = false;
            // 
            // editTRTiming
            // 
            this.editTRTiming.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editTRTiming.ForeColor = System.Drawing.Color.White;
            this.editTRTiming.Location = new System.Drawing.Point(632, 5);
            this.editTRTiming.Name = "editTRTiming";
            this.editTRTiming.Size = new System.Drawing.Size(81, 23);
            this.editTRTiming.TabIndex = 4;
            this.editTRTiming.Text = "[00:00:00]";
            this.editTRTiming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // editTip
            // 
            this.editTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editTip.ForeColor = System.Drawing.Color.Yellow;
            this.editTip.Location = new System.Drawing.Point(231, 5);
            this.editTip.Name = "editTip";
            this.editTip.Size = new System.Drawing.Size(288, 23);
            this.editTip.TabIndex = 3;
            this.editTip.Text = "注意：如果鼠标指针消失，请按“Ctrl+Alt”键";
            this.editTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMng
            // 
            this.btnMng.Location = new System.Drawing.Point(410, 3);
            this.btnMng.Name = "btnMng";
            this.btnMng.Size = new System.Drawing.Size(75, 23);
            this.btnMng.TabIndex = 2;
            this.btnMng.Text = "管理";
            this.btnMng.UseVisualStyleBackColor = true;
            this.btnMng.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(329, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "强制关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            // 
            // btnHide
            // 
            this.btnHide.BackColor = System.Drawing.Color.Blue;
            this.btnHide.ForeColor = System.Drawing.Color.White;
            this.btnHide.Location = new System.Drawing.Point(6, 4);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(75, 23);
            this.btnHide.TabIndex = 0;
            this.btnHide.Text = "关闭";
            this.btnHide.UseVisualStyleBackColor = false;
            // 
            // panelVMDisplayViewContainer
            // 
            this.panelVMDisplayViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVMDisplayViewContainer.Location = new System.Drawing.Point(0, 33);
            this.panelVMDisplayViewContainer.Name = "panelVMDisplayViewContainer";
            this.panelVMDisplayViewContainer.Size = new System.Drawing.Size(719, 454);
            this.panelVMDisplayViewContainer.TabIndex = 1;
            // 
            // TRVBoxVMWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 487);
            this.Controls.Add(this.panelVMDisplayViewContainer);
            this.Controls.Add(this.panelTool);
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.Name = "TRVBoxVMWindow";
            this.Text = "VBoxVMTRWindow";
            this.panelTool.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTool;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Panel panelVMDisplayViewContainer;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnMng;
        private System.Windows.Forms.Label editTip;
        private System.Windows.Forms.Label editTRTiming;
        /// <summary>
        /// This button's Tag holds the candidate folder path used by btnItemResourceDirOpen_Click.
        /// </summary>
        private System.Windows.Forms.Button btnItemResourceDirOpen;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.Button btnItemContentOpen;
        private System.Windows.Forms.Button btnItemMaterialOpen;
        private System.Windows.Forms.Button btnHideWithForce;
        //-----------------------------------------
        public class SysTimerTimingView : IDisposable
        {
            /// <summary>
            /// Shows externally supplied timing text in a label; it does not count time by itself.
            /// </summary>
            public SysTimerTimingView( Label labelTimingDisplay )
            {
                this.labelTimingDisplay = labelTimingDisplay;

                this.timerTiming = new System.Windows.Forms.Timer( );
                // The label is refreshed once per second from TimingInfo.
                this.timerTiming.Interval = 1000;
                this.timerTiming.Tick += OnTimerTimingTick;
            }

            private System.Windows.Forms.Timer timerTiming = null;
            private Label labelTimingDisplay = null;

            /// <summary>
            /// While this stays null, ticks do nothing and the label keeps its earlier text, such
            /// as the designer's "[00:00:00]".
            /// </summary>
            private string timingInfo = null;
            public string TimingInfo
            {
                set { this.timingInfo = value; }
                get { return ( this.timingInfo ); }
            }

            //计时
            private void OnTimerTimingTick( object sender,
                EventArgs e )
            {
                if ( null != TimingInfo )
                {
                    // If a tick arrives on a thread other than the label's, the update is
                    // marshalled to the label's thread through Invoke.
                    if ( this.labelTimingDisplay.InvokeRequired )
                    {
                        this.labelTimingDisplay.Invoke( new UpdateTimingInfoViewHandler( ProxyUpdateTimingInfoView ),
                            TimingInfo );
                    }
                    else
                    {
                        ProxyUpdateTimingInfoView( TimingInfo );
                    }
                }
            }

            /// <summary>
            /// 委托计时信息视图更新窗体
            /// </summary>
            /// <param name="timingInfo"></param>
            protected void ProxyUpdateTimingInfoView( string timingInfo )
            {
                this.labelTimingDisplay.Text = timingInfo;
            }

            public void Start( )
            {
                this.timerTiming.Start( );
            }
            public void Stop( )
            {
                this.timerTiming.Stop( );
            }

            #region IDisposable Members
            /// <summary>
            /// Clearing the field makes later Dispose calls do nothing. Start or Stop after Dispose
            /// would hit a null timer.
            /// </summary>
            public void Dispose( )
            {
                if ( null != this.timerTiming )
                {
                    this.timerTiming.Stop( );
                    this.timerTiming.Dispose( );
                    this.timerTiming = null;
                }
            }
            #endregion
            //----------------------------------------
            private delegate void UpdateTimingInfoViewHandler( string timingInfo );
        }
    }
}
