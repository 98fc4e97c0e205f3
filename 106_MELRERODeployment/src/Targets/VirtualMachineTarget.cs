namespace MELRERO.Deployment
{
    /// <summary>A virtual machine target (reached through its host).</summary>
    public class VirtualMachineTarget : TargetMachine
    {
        public VirtualMachineTarget(string nodeName, string displayName, Core.Security.Credential credential)
            : base(nodeName, displayName, credential)
        {
        }
    }

    /// <summary>A virtual machine image on a hosting server (offline deployment).</summary>
    public sealed class VirtualHostedTarget : VirtualMachineTarget
    {
        public VirtualHostedTarget(string nodeName, string displayName, Core.Security.Credential credential)
            : base(nodeName, displayName, credential)
        {
        }
    }
}
