using System;
using System.Globalization;
using System.IO;
using MELRERO.Core.Diagnostics;
using MELRERO.Services.VirtualDeployment.Properties;

namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// Implements manager for virtual deployment configuration and common settings.
    /// </summary>
    internal static class VirtualDeploymentConfigurationManager
    {

        #region Member Data

        /// <summary>
        /// Defaults are used until InitializeConfiguration runs: current directory for both roots,
        /// 5 machines per server, a 2 hour deployment limit, a 5 minute client timeout.
        /// </summary>
        private static VirtualDeploymentServiceConfiguration _configuration = new VirtualDeploymentServiceConfiguration(".", ".", 5, TimeSpan.FromHours(2), TimeSpan.FromMinutes(5));

        #endregion

        /// <summary>
        /// Gets the maximum number of virtual machines to deploy at once per ESX server.
        /// </summary>
        public static Int32 EsxGateThrottle
        {
            get { return _configuration.EsxGateThrottle; }
        }

        /// <summary>
        /// Gets the directory where machine state is written for machine deployment.
        /// </summary>
        public static String MachineStateDirectory
        {
            get { return _configuration.MachineStateDirectory; }
        }

        /// <summary>
        /// Gets the maximum wall-clock timeout (in minutes) for a virtual deployment
        /// server, beyond which deployment will be considered a failure.
        /// </summary>
        public static Int32 VirtualDeploymentTimeoutMinutes
        {
            get
            {
                try
                {
                    TimeSpan timeout = _configuration.VirtualDeploymentTimeout;

                    // Convert.ToInt32 rounds to the nearest whole minute, so 90.5 minutes gives 90
                    // (ties go to even) and 90.6 gives 91. Anything beyond Int32 range throws
                    // OverflowException.
                    return Convert.ToInt32(timeout.TotalMinutes, CultureInfo.InvariantCulture);
                }
                catch(OverflowException)
                {
                    // Too large to fit in an int: the value is clamped to Int32.MaxValue rather
                    // than failing the caller.
                    return Int32.MaxValue;
                }
            }
        }

        /// <summary>
        /// Gets the directory where data files are stored for deployment for ESX servers.
        /// </summary>
        public static String VixArrivalsDirectory
        {
            get { return _configuration.VixArrivalsDirectory; }
        }

        /// <summary>
        /// Gets the web service client timeout used when communicating with the virtual deployment service.
        /// </summary>
        public static TimeSpan WebServiceClientTimeout
        {
            get { return _configuration.WebServiceTimeout; }
        }

        /// <summary>
        /// Internal method to query the necessary configuration settings.
        /// </summary>
        /// <param name="configuration">Configuration data.</param>
        internal static void InitializeConfiguration(VirtualDeploymentServiceConfiguration configuration)
        {
            // The configuration is replaced before the directories are created, so the paths come
            // from the new settings. If creation throws, the new configuration stays in effect
            // anyway.
            _configuration = configuration;

            // CreateDirectory does nothing when the directory already exists, so calling this more
            // than once is harmless.
            Directory.CreateDirectory(MachineStateDirectory);
            Directory.CreateDirectory(VixArrivalsDirectory);

            Trace.Out().Verbose("VirtualDeploymentTimeoutMinutes: {0}, MachineStateDirectory: {1}, VixArrivalsDirectory: {2}, EsxGateThrottle: {3}.", VirtualDeploymentTimeoutMinutes, MachineStateDirectory, VixArrivalsDirectory, EsxGateThrottle);
        }

    }
}
