using System;
using System.IO;
using MELRERO.Core;

namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// Class is immutable.
    /// </summary>
    public sealed class VirtualDeploymentServiceConfiguration
    {

        #region Member Data

        /// <summary>
        /// Only the two root directories are checked for null. The throttle and both timeouts are
        /// stored as given with no range checks, so zero or negative values pass straight through.
        /// </summary>
        private readonly string   _arrivalsDirectory;
        private readonly string   _dataFilesDirectory;
        private readonly int      _esxGateThrottle;
        private readonly string   _machineStateDirectory;
        private readonly TimeSpan _virtualDeploymentTimeout;
        private readonly string   _vixArrivalsDirectory;
        private readonly TimeSpan _webServiceClientTimeout;

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="VirtualDeploymentServiceConfiguration"/> class.
        /// </summary>
        /// <param name="arrivalsDirectory">Machine deployment data files directory.</param>
        /// <param name="dataFilesDirectory">Common data files directory.</param>
        /// <param name="esxGateThrottle">Number of virtual machines allowed to deploy concurrently per ESX server.</param>
        /// <param name="virtualDeploymentTimeout">Wall-clock time limit for machine deployment.</param>
        /// <param name="webServiceClientTimeout">Client proxy call timeout.</param>
        public VirtualDeploymentServiceConfiguration(String arrivalsDirectory, String dataFilesDirectory, Int32 esxGateThrottle, TimeSpan virtualDeploymentTimeout, TimeSpan webServiceClientTimeout)
        {
            Argument.NotNull(arrivalsDirectory,  "arrivalsDirectory");
            Argument.NotNull(dataFilesDirectory, "dataFilesDirectory");

            _arrivalsDirectory            = arrivalsDirectory;
            _dataFilesDirectory           = dataFilesDirectory;
            _esxGateThrottle              = esxGateThrottle;
            _virtualDeploymentTimeout     = virtualDeploymentTimeout;
            _webServiceClientTimeout      = webServiceClientTimeout;

            // Derived once here; for a dataFilesDirectory of "D:\Data" this gives
            // "D:\Data\MachineState". An empty root gives just "MachineState", a path relative to
            // the current directory.
            _machineStateDirectory        = Path.Combine(_dataFilesDirectory, "MachineState");
            // Same rule as above: an arrivalsDirectory of "." gives ".\VixArrivals". If
            // arrivalsDirectory is an absolute path, that path is kept as the root.
            _vixArrivalsDirectory         = Path.Combine(_arrivalsDirectory,  "VixArrivals");
        }

        /// <summary>
        /// Gets the machine deployment data files directory.
        /// </summary>
        public String ArrivalsDirectory
        {
            get { return _arrivalsDirectory; }
        }

        /// <summary>
        /// Gets the common data files directory.
        /// </summary>
        public String DataFilesDirectory
        {
            get { return _dataFilesDirectory; }
        }

        /// <summary>
        /// Gets the number of virtual machines allowed to deploy concurrently per ESX server.
        /// </summary>
        public Int32 EsxGateThrottle
        {
            get { return _esxGateThrottle; }
        }

        /// <summary>
        /// Gets the directory where machine state is stored.
        /// </summary>
        public String MachineStateDirectory
        {
            get { return _machineStateDirectory; }
        }

        /// <summary>
        /// Gets the maximum time machine deployment can run before deployment is considered a failure.
        /// </summary>
        public TimeSpan VirtualDeploymentTimeout
        {
            get { return _virtualDeploymentTimeout; }
        }

        /// <summary>
        /// Gets the directory where ESX server data files are stored.
        /// </summary>
        public String VixArrivalsDirectory
        {
            get { return _vixArrivalsDirectory; }
        }

        /// <summary>
        /// Gets the client call timeout.
        /// </summary>
        public TimeSpan WebServiceTimeout
        {
            get { return _webServiceClientTimeout; }
        }

    }
}
