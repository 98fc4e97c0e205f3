namespace MELRERO.Engines.ResultEntities
{
    using System.Runtime.Serialization;

    using MELRERO.Core;

    /// <summary>
    /// The virtual computing device of the physical machine being assessed. This is used to understand if there are assets running under hypervisers in the target environment.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class VirtualMachine
    {
        private string _offlinePath;

        private string _server;

        private int _serverPort;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachine"/> class that describes how to find a VMWare ESX Virtual Machine.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <param name="serverPort">The server port.</param>
        /// <param name="inventoryPath">The inventory path.</param>
        public VirtualMachine(string server, int serverPort, string inventoryPath)
        {
            // The host form requires both a server and an inventory path; the port is not
            // range-checked.
            Argument.NotNullOrEmpty(server, "server");
            Argument.NotNullOrEmpty(inventoryPath, "inventoryPath");

            this._server = server;
            // The port is stored as given, so 0 or a negative number is kept.
            this._serverPort = serverPort;
            this._offlinePath = inventoryPath;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachine"/> class that describes where a VMWare virtual machine VMX is located on a host.
        /// </summary>
        /// <param name="vmxPath">The VMX path.</param>
        public VirtualMachine(string vmxPath)
        {
            // The VMX form leaves Server null and ServerPort 0.
            Argument.NotNullOrEmpty(vmxPath, "vmxPath");

            this._offlinePath = vmxPath;
        }

        /// <summary>
        /// Optional: If the assets are not trackable to a host, the actual VMX path of the Virtual Machine is logged.
        /// </summary>
        /// <value>
        /// The offline path.
        /// </value>
        [DataMember]
        public string OfflinePath
        {
            // Depending on the constructor, this holds either the inventory path or the VMX path.
            get { return this._offlinePath; }
            set { this._offlinePath = value; }
        }

        /// <summary>
        /// Optional: If the hardware is discovered to be hosting virtual machines, the name or IP address of the host hypervisor server would be logged to a known virtual machine asset sweep.
        /// </summary>
        /// <value>
        /// The server.
        /// </value>
        [DataMember]
        public string Server
        {
            get { return this._server; }
            set { this._server = value; }
        }

        /// <summary>
        /// Optional: The port on the hypervisor host server.
        /// </summary>
        /// <value>
        /// The server port.
        /// </value>
        [DataMember]
        public int ServerPort
        {
            get { return this._serverPort; }
            set { this._serverPort = value; }
        }
    }
}
