namespace MELRERO.Virtual.Vim
{
    using MELRERO.Core;

    /// <summary>
    ///     Defines details which pertain to a fault in the cluster DRS subsystem and its analysis of
    ///     machine stability, network affinity, or other VMware cluster or host properties.
    /// </summary>
    public sealed class DrsFault
    {
        #region Non-Public Members

        private readonly string _message;
        private readonly string _virtualMachineName;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a <see cref="DrsFault" /> instance with the full set of specified data.
        /// </summary>
        /// <param name="virtualMachineName">
        ///     The name of the virtual machine that encountered the DRS fault.
        /// </param>
        /// <param name="message">
        ///     A non-<see langword="null"/> message detailing the fault encountered with DRS in relation to
        ///     the specified <paramref name="virtualMachineName"/>.
        /// </param>
        public DrsFault(string virtualMachineName, string message)
        {
            // Both values must be non-empty, so callers that report errors have to supply
            // placeholder text for the VM name.
            Argument.NotNullOrEmpty(virtualMachineName, nameof(virtualMachineName));
            Argument.NotNullOrEmpty(message, nameof(message));
            _virtualMachineName = virtualMachineName;
            _message = message;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a non-<see langword="null"/> message describing the DRS fault encountered.
        /// </summary>
        public string Message
        {
            get
            {
                // Non-null and non-empty, as enforced by the constructor.
                return _message;
            }
        }

        /// <summary>
        ///     Gets the name of the virtual machine that encountered the fault.
        /// </summary>
        public string VirtualMachineName
        {
            get
            {
                return _virtualMachineName;
            }
        }

        #endregion
    }
}
