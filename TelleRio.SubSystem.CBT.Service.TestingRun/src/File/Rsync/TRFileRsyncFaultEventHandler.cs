/*
 * Declares the delegate signature for rsync fault events, which carry TRFileRsyncFaultEventArgs.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    public delegate void TRFileRsyncFaultEventHandler(object sender, TRFileRsyncFaultEventArgs e);
}
