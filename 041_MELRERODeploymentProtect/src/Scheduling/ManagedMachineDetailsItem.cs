namespace MELRERO.Deployment.Protect.Scheduling
{
    using System.Net;
    using global::MELRERO.Core;
    using global::MELRERO.Data.Protect.Machines;

    /// <summary>
    /// A wrapper for the <see cref="ManagedMachineDetails"/> that represents a machine used by the
    /// run on machines wizard.
    /// </summary>
    public sealed class ManagedMachineDetailsItem : IKeyedType<int>
    {
        private readonly IPAddress _ipAddress;

        private readonly ManagedMachineDetails _machine;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagedMachineDetailsItem"/> class.
        /// </summary>
        /// <param name="machine">The managed machine entity.</param>
        /// <param name="ipAddress">The IP address for the machine entity.</param>
        public ManagedMachineDetailsItem(ManagedMachineDetails machine, IPAddress ipAddress)
        {
            // Both arguments are required, so every property can read through without null checks.
            Argument.NotNull(machine, nameof(machine));
            Argument.NotNull(ipAddress, nameof(ipAddress));
            _machine = machine;
            _ipAddress = ipAddress;
        }

        /// <summary>
        /// Gets the deployment drive.
        /// </summary>
        /// <value>The drive.</value>
        public string DeploymentDrive => _machine.DeploymentDrive;

        /// <summary>
        /// Gets the DNS name.
        /// </summary>
        /// <value>
        /// The DNS name.
        /// </value>
        public string DnsName => _machine.DnsName;

        /// <summary>
        /// Gets the domain.
        /// </summary>
        /// <value>The domain.</value>
        public string Domain => _machine.Domain;

        /// <summary>
        /// Gets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public int Id => _machine.Id;

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        /// <value>The ipAddress.</value>
        public IPAddress IPAddress => _ipAddress;

        /// <summary>
        /// Gets the machine name.
        /// </summary>
        /// <value>The name.</value>
        public string Name => _machine.Name;

        /// <summary>
        /// Gets the port used to connect to the scheduler service.
        /// </summary>
        public int? SchedulerPort => _machine.SchedulerPort;

        /// <summary>
        /// Gets the Details of the ManagedMachine
        /// </summary>
        public ManagedMachineDetails Details => _machine;

        /// <summary>
        /// Gets the unique id. This is the same as <see cref="Id"/>.
        /// </summary>
        /// <value>The unique identifier.</value>
        public int UniqueId => _machine.Id;
    }
}
