// Jobs of 023: the shortcut-blocking keyboard filter of the VM window, the start/stop option dialog,
// the material side panel and the VM window itself, shown under Xvfb (DISPLAY=:99).
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using TelleRio.Biz.Model.External.Application;
using TelleRio.SubSystem.CBT.Presentation.VM.Common;
using TelleRio.SubSystem.CBT.Presentation.VM.VBox;
using TelleRio.Support.OS.Windows.Keyboard;
using TelleRio.Support.VirtualMachine.GuestOS;
using TelleRio.Support.VirtualMachine.VirtualBox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VMWindowTests
{
    /// <summary>
    /// Flag bit that HookMessage writes into the hook struct to mark Alt as held; rows with 0 carry
    /// no flag bit at all.
    /// </summary>
    private const int AltDown = 0x20;

    /// <summary>The key as the low-level hook hands it on: a KBDLLHOOKSTRUCT behind a pointer.</summary>
    private static KeyboardHookStruct HookMessage(Keys key, int flags)
    {
        // Writes the key into unmanaged memory sized for the struct, so MakeFromWinMsg reads it
        // from a pointer as it would in a hook callback; the finally block frees the memory once
        // that call returns or throws.
        IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(KeyboardHookStruct)));
        try
        {
            Marshal.StructureToPtr(new KeyboardHookStruct { vkCode = (int)key, flags = flags }, p, false);
            return KeyboardHookStruct.MakeFromWinMsg(p);
        }
        finally { Marshal.FreeHGlobal(p); }
    }

    /// <summary>
    /// Windows keys are shielded with no flags. Tab, Escape, F4 and Space are shielded only when
    /// the Alt bit is set. The same keys without it, a plain Shift, and Alt with a letter key all
    /// pass through.
    /// </summary>
    [Theory]
    [InlineData(Keys.LWin, 0, true)]
    [InlineData(Keys.RWin, 0, true)]
    [InlineData(Keys.Tab, AltDown, true)]
    [InlineData(Keys.Escape, AltDown, true)]
    [InlineData(Keys.F4, AltDown, true)]
    [InlineData(Keys.Space, AltDown, true)]
    [InlineData(Keys.Tab, 0, false)]
    [InlineData(Keys.Escape, 0, false)]      // no Ctrl held
    [InlineData(Keys.Space, 0, false)]
    [InlineData(Keys.LShiftKey, 0, false)]
    [InlineData(Keys.A, AltDown, false)]
    public void TheVMWindowFilterShieldsSystemShortcuts(Keys key, int flags, bool shielded)
    {
        // A fresh filter for each row, so no state carries over between cases.
        Assert.Equal(shielded, new TRVBoxVMWndKeyboardFilter().IsShielded(HookMessage(key, flags)));
    }

    /// <summary>
    /// Searches the form's whole control tree; Single fails the test if the name matches no button
    /// or more than one.
    /// </summary>
    private static void Click(Form form, string button)
    {
        ((Button)form.Controls.Find(button, true).Single()).PerformClick();
    }

    [Fact]
    public void TheOptionDialogShowsAndTurnsClicksIntoStartAndStop()
    {
        // Both handlers append to one string, so the final check proves that both events fired and
        // in click order.
        string said = "";
        using (var dialog = new TRVBoxVMOptionWindow())
        {
            dialog.VMStarting += (s, e) => said += "start ";
            dialog.VMStopping += (s, e) => said += "stop";
            dialog.Show();
            // Pumps pending messages so the form is actually shown before Visible is checked.
            Application.DoEvents();
            Assert.True(dialog.Visible);
            Click(dialog, "btnVMStart");
            Click(dialog, "btnVMStop");
        }
        // Checked after the dialog is disposed, so disposal raised neither event.
        Assert.Equal("start stop", said);
        using (var quiet = new TRVBoxVMOptionWindow()) { Click(quiet, "btnVMStart"); }   // no subscriber: nothing happens
    }

    [Fact]
    public void TheMaterialPanelListsMaterialsAndReportsTheOneClicked()
    {
        using (var form = new Form())
        {
            var view = new TRVMItemMaterialView { Dock = DockStyle.Fill, Parent = form };
            ExternalMaterialAPPInfo chosen = null;
            view.MaterialSelecting += (s, e) => chosen = e.EMAInfo;
            form.Show();
            var a = new ExternalMaterialAPPInfo { Name = "data.xlsx" };
            // The second call, with only the first item, must replace the list rather than add to
            // it, so the list ends with a single row.
            view.SetMaterialInfos(new ExternalMaterialAPPInfoList(new[] { a, new ExternalMaterialAPPInfo { Name = "b.docx" } }));
            view.SetMaterialInfos(new ExternalMaterialAPPInfoList(new[] { a }));
            Application.DoEvents();

            var list = form.Controls.Find("treeListItemMaterials", true).OfType<TreeList>().Single();
            Assert.Equal(new[] { "data.xlsx" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Rectangle row = list.GetItemRect(0);
            // OnMouseUp is protected, so reflection raises it on the list directly. The point sits
            // 5 pixels into the first row at half its height: for a row at Y 0 that is 20 high,
            // that is (row.X + 5, 10).
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0) });
            // Same rather than Equal: the event must carry the very object that was passed to
            // SetMaterialInfos.
            Assert.Same(a, chosen);

            // Null clears the list rather than throwing.
            view.SetMaterialInfos(null);
            Assert.Empty(list.Items);
        }
    }

    [Fact]
    public void TheVMWindowOpensFullScreenOverTheMachineManager()
    {
        var vmContext = new VBoxVMContext(null, "ExamVM", new System.Collections.Generic.List<string> { "VBoxHeadless" }, new VMGuestOSAccount("u", "p"), null, null);
        // ExternalOptionFlag is set in the initializer, before Show runs.
        using (var window = new TRVBoxVMWindow(new VBoxContext(), vmContext) { ExternalOptionFlag = true })
        {
            window.Show();
            Application.DoEvents();
            Assert.True(window.Visible);
            Assert.True(window.TopMost);
            Assert.Equal(FormBorderStyle.None, window.FormBorderStyle);
            Assert.IsType<COMVBoxVirtualMachine>(window.VM);
            window.SetTRTipInfo("save first");   // the tip panel floats over the window
            // The tip is found among all open forms by its caption; Single fails if the tip is
            // missing or shown twice.
            Form tip = Application.OpenForms.Cast<Form>().Single(f => f.Text == "提示");
            Assert.True(tip.Visible);
            Assert.Equal("save first", tip.Controls.Find("editTip", true).Single().Text);
            // The window is no longer TopMost once the tip shows.
            Assert.False(window.TopMost);
            window.Close();
        }
    }
}
