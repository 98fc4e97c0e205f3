using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// This message carries no data; its type alone signals that a hypervisor deployment result is
    /// available.
    /// </summary>
    public sealed class HypervisorDeployResultMessage : Message
    {
        public HypervisorDeployResultMessage()
        {
        }

    } // End class HypervisorDeployResultMessage    
} // End namespace MELRERO.Protect.Forms
