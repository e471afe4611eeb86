// Stand-in for Microsoft.Office.Core.MsoAutomationSecurity (office.dll of the Office host
// programs); the Access stand-in takes it for Application.AutomationSecurity.
namespace Microsoft.Office.Core
{
    public enum MsoAutomationSecurity
    {
        msoAutomationSecurityLow = 1,
        msoAutomationSecurityByUI = 2,
        msoAutomationSecurityForceDisable = 3,
    }
}
