/*
 * Lists the workflow's steps, each with an explicit integer value, mostly spaced by ten.
 */
namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// States to be executed while SmB Workflow is running.
    /// </summary>
    public enum WorkflowState
    {
        /// <summary>
        /// Zero makes PreDeploy the default of any unassigned WorkflowState.
        /// </summary>
        PreDeploy           = 0,
        WaitingForGate      = 10,
        DisableSysPrep      = 20,
        DisableNetwork      = 30,
        PowerOnVm           = 40,
        GettingFiles        = 50,
        PowerOff            = 60,
        WaitForPowerOff     = 70,
        DeploymentComplete  = 80,
        ShutdownGuest       = 90,
        EnableNetwork       = 100,
        EnableSysPrep       = 110,
        PostDeploySnapshot  = 120,
        ManageSnapshot      = 130,
        MarkTemplate        = 140,
        Aborted             = 150,
        Complete            = 160,
        /// <summary>
        /// Declared last, yet its value 15 falls between WaitingForGate and DisableSysPrep, so
        /// numeric order differs from declaration order.
        /// </summary>
        ManagePreDeploySnapshot = 15
    }

} // EOF namespace MELRERO.Services.VirtualDeployment.
