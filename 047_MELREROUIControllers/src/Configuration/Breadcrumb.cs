/*
 * Numbered choices from None at zero to UseManaged at eight. The four aliases at the end share the
 * values of MachineName, IPAddress, MachineCredential and PromptCredential.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    public enum Breadcrumb
    {
        None = 0,
        MachineName = 1,
        IPAddress = 2,
        PromptCredential = 3,
        MachineCredential = 4,
        Credential = 5,
        PowerShellCredentialAssigned = 6,
        PowerShellCredentialFromMachine = 7,
        UseManaged = 8,
        ByHostname = MachineName,
        ByIpAddress = IPAddress,
        UseMachine = MachineCredential,
        UsePrompt = PromptCredential
    }
}
