/*
 * Builds a database restore profile from a stored server profile, adding the SQL Server service
 * name and whether that instance runs on this machine. Bind derives the service name from the
 * instance name and checks locality against the local physical NetBIOS name and the installed
 * services. It then passes the edition, the version and the current database configuration strings
 * and timeout to the DbRestoreProfile base. Server name and paths are read through from the
 * accessor each time they are accessed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using MELRERO.Backup.Protect.DbAccess;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data.Configuration;

namespace MELRERO.Backup.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

    [SuppressMessage("Compiler Warning (level 1) CS1591", "CS1591:", Justification = "Internal.")]
    internal sealed class DatabaseProfile : DbRestoreProfile
    {
        /// <summary>
        /// A null instance name is treated as this default instance, both in InstanceName and in
        /// Bind.
        /// </summary>
        private const string DefaultInstanceName = "MSSQLSERVER";

        private readonly ServerProfileAccessor _serverProfileAccessor;
        private readonly string _sqlServerName;

        private DatabaseProfile(
            ServerProfileAccessor serverProfileAccessor,
            SqlEdition edition,
            bool isLocal,
            long sizeKb,
            string serviceName,
            Version sqlVersion,
            Guid consoleIdentity)
            : base(
                edition,
                isLocal,
                sizeKb,
                sqlVersion,
                DatabaseConfiguration.UserConnection,
                DatabaseConfiguration.ServiceConnection,
                DatabaseConfiguration.CommandTimeout,
                consoleIdentity)
        {
            _serverProfileAccessor = serverProfileAccessor;
            // The field holds the derived service name, such as MSSQL$SQL01, and is exposed
            // through SqlServiceName.
            _sqlServerName = serviceName;
        }

        internal string DataPath => _serverProfileAccessor.DataPath;

        internal string InstanceName => _serverProfileAccessor.InstanceName ?? DefaultInstanceName;

        internal string LogPath => _serverProfileAccessor.LogPath;

        internal string ServerName => _serverProfileAccessor.ServerName;

        internal string SqlServiceName => _sqlServerName;

        internal static DatabaseProfile Bind(ServerProfileAccessor accessor, long sizeKb)
        {
            var serviceName = GetServiceName(accessor.InstanceName ?? DefaultInstanceName);
            var isLocal = DetermineIfLocal(accessor.HostNetBIOSName, serviceName);

            // The accessor's edition is cast to SqlEdition without a range check, and
            // Version.Parse throws if the stored version string is not a valid version.
            return new DatabaseProfile(accessor, (SqlEdition)accessor.Edition, isLocal, sizeKb, serviceName, Version.Parse(accessor.Version), STEnvironment.ConsoleId);
        }

        /// <summary>
        /// Local only when the host name matches this machine's physical NetBIOS name, ignoring
        /// case, and a service with the instance's service name exists here; a matching host
        /// without that service counts as not local.
        /// </summary>
        private static bool DetermineIfLocal(string hostNetbiosName, string sqlServiceName)
        {
            if (!string.Equals(hostNetbiosName, EnvironmentExtensions.GetComputerName(ComputerNameFormat.PhysicalNetBIOS), StringComparison.OrdinalIgnoreCase))
            {
                return false; // remote host;
            }

            return DoesLocalInstanceExist(sqlServiceName);
        }

        private static bool DoesLocalInstanceExist(string instanceServiceName)
        {
            // The loop does not stop at the first match, so every ServiceController returned by
            // GetServices is disposed.
            ServiceController[] services = ServiceController.GetServices();
            var localInstanceExists = false;
            foreach (var service in services)
            {
                using (service)
                {
                    if (service.ServiceName.Equals(instanceServiceName, StringComparison.OrdinalIgnoreCase))
                    {
                        localInstanceExists = true;
                    }
                }
            }

            return localInstanceExists;
        }

        /// <summary>
        /// "MSSQLSERVER" in any letter case returns "MSSQLSERVER"; a named instance such as "SQL01"
        /// yields "MSSQL$SQL01".
        /// </summary>
        private static string GetServiceName(string instanceName)
        {
            if (!string.Equals(instanceName, DefaultInstanceName, StringComparison.OrdinalIgnoreCase))
            {
                return string.Format(CultureInfo.InvariantCulture, "MSSQL${0}", instanceName);
            }

            return DefaultInstanceName;
        }
    }
}
