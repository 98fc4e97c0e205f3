namespace MELRERO.Core.Win32 {
    using System;
    using System.Linq;
    using System.ServiceProcess;
    using Microsoft.Win32;

    /// <summary>
    /// Looks up Windows services: whether one is installed, and the account it runs as.
    /// </summary>
    public static class ServiceControllerExtensions {

        /// <summary>Whether a service of that name is installed (case is ignored).</summary>
        public static Boolean Exists(String serviceName) {
            Argument.NotNullOrEmpty(serviceName, "serviceName");

            ServiceController[] services = ServiceController.GetServices();
            try {
                return services.Any(s => String.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            finally {
                foreach (var service in services) {
                    service.Dispose();
                }
            }
        }

        /// <summary>
        /// The account the service logs on as (its ObjectName, e.g. "LocalSystem" or
        /// "NT Service\MSSQL$SQLEXPRESS"), or null when it is not recorded.
        /// </summary>
        public static String UserName(this ServiceController service) {
            Argument.NotNull(service, "service");

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + service.ServiceName)) {
                return key?.GetValue("ObjectName") as String;
            }
        }
    }
}
