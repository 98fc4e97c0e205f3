using MELRERO.Core.Security;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// The input of machine resolving which contains all data needed.
    /// </summary>
    public sealed class MachineResolvableData
    {
        readonly string _ipAddress, _machineName;
        Credential _adminCredential, _virtualServerCredential;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineResolvableData"/> class.
        /// </summary>
        /// <param name="machineName">The machine name.</param>
        /// <param name="ipAddress">The IP address.</param>
        public MachineResolvableData(string machineName, string ipAddress)
        {
            // Neither value is validated here, so either can be null or empty.
            _machineName = machineName;
            _ipAddress = ipAddress;
        }

        /// <summary>
        /// Gets or sets the admin credential.
        /// </summary>
        /// <value>The admin credential.</value>
        public Credential AdminCredential
        {
            get { return _adminCredential; }
            set { _adminCredential = value; }
        }

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IPAddress
        {
            get { return _ipAddress; }
        }

        /// <summary>
        /// Gets the name of the machine.
        /// </summary>
        /// <value>The name of the machine.</value>
        public string MachineName
        {
            get { return _machineName; }
        }

        /// <summary>
        /// Gets or sets the virtual server credential.
        /// </summary>
        /// <value>The virtual server credential.</value>
        public Credential VirtualServerCredential
        {
            get { return _virtualServerCredential; }
            set { _virtualServerCredential = value; }
        }
    }
}
