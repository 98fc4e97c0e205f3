/*
 * Builds one InstalledService record for each service that ServiceController.GetServices reports
 * for the named machine, copying only the display name and the service name.
 */
using System.Collections.Generic;
using System.ServiceProcess;

namespace AM.Dialogs
{
    internal static class InstalledServicesHelper
    {
        public static List<InstalledService> GetServices(string machineName)
        {
            List<InstalledService> services = new List<InstalledService>();

            // Errors from this query are not caught here and reach the caller.
            ServiceController[] controllers = ServiceController.GetServices(machineName);

            foreach (ServiceController controller in controllers)
            {
                services.Add(new InstalledService { DisplayName = controller.DisplayName, ServiceName = controller.ServiceName });
            }

            return services;
        }
    }

    /// <summary>
    /// A plain holder whose two properties are set together by GetServices.
    /// </summary>
    public class InstalledService
    {
        #region Private Fields

        private string _displayName;
        private string _serviceName;

        #endregion Private Fields

        #region Public Properties

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        #endregion Public Properties
    }
}
