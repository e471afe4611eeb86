/*
 * Checks that pipe- and "@::@"-separated config values are split with empty entries dropped, and
 * how the results drive kill detection and window lookup.
 */
using System;
using TelleRio.Support.VirtualMachine.VirtualBox;
using Xunit;

public class VBoxSettingsTests
{
    [Theory]
    [InlineData("a.exe||b.exe|", new[] { "a.exe", "b.exe" })]
    [InlineData("a.exe| b.exe", new[] { "a.exe", " b.exe" })]
    [InlineData("", new string[0])]
    public void ParseProcessNameKills_SplitsOnPipesAndDropsEmpty(string config, string[] expected)
    {
        Assert.Equal(expected, VBoxVMContext.ParseVBoxVMProcessNameKillFromConfig(config));
        // An empty name list, as parsed from "", means no kills.
        Assert.Equal(expected.Length > 0, new VBoxVirtualMachineInfo("s", "n", expected).ExistsProcessNameWithKills());
    }

    [Fact]
    public void ParseCaptionFormats_SplitsOnSeparator_AndViewWithoutFormatsFindsNoWindow()
    {
        // Adjacent separators leave an empty segment, which is dropped.
        Assert.Equal(new[] { "{0} [Running]", "B" }, VBoxVMViewContext.ParseVboxVMViewCaptionFormatsFromConfigValue("{0} [Running]@::@@::@B"));
        // Current is shared static state, so it is set before the handle lookup.
        VBoxVMViewContext.Current = new VBoxVMViewContext(VBoxVMViewContext.ParseVboxVMViewCaptionFormatsFromConfigValue(""));
        Assert.Equal(IntPtr.Zero, new VBoxVirtualMachineView("w7").GetHandle());
    }
}
