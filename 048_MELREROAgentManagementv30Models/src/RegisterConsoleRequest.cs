namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Console registration request.
    /// </summary>
    public sealed class RegisterConsoleRequest
    {
        #region Fields

        private CloudSynchronizationConsoleInfo _info;
        private byte[] _machineDigest;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>The information.</value>
        public CloudSynchronizationConsoleInfo Information
        {
            get { return _info; }

            set { _info = value; }
        }

        /// <summary>
        /// Gets or sets the machine digest.
        /// </summary>
        /// <value>The machine digest.</value>
        public byte[] MachineDigest
        {
            // Raw bytes stored by reference and never checked here.
            get { return _machineDigest; }

            set { _machineDigest = value; }
        }

        #endregion Properties
    }
}
