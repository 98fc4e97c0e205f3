/*
 * Coarse deployment phases, each pinned to an explicit integer spaced by ten.
 */
namespace MELRERO.Services.VirtualDeployment
{
    public enum MajorState
    {
        /// <summary>
        /// Zero makes PreDeploy the default of any unassigned MajorState.
        /// </summary>
        PreDeploy           = 0,
        PostDeploy          = 10,
        CopyOnly            = 20,
        Canceled            = 30,
        Aborted             = 40,
        Failed              = 50,
        Expired             = 60
    }

} // EOF namespace MELRERO.Services.VirtualDeployment.
