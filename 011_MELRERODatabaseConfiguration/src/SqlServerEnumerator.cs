using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using Microsoft.Win32;

namespace MELRERO.Data.Sql
{
    /// <summary>
    /// Where to look for SQL Server instances.
    /// </summary>
    [Flags]
    internal enum SqlServerLocations
    {
        /// <summary>The instances installed on this machine.</summary>
        Local = 1,

        /// <summary>The instances that answer the SQL Server Browser broadcast on the network.</summary>
        Remote = 2
    }

    /// <summary>
    /// Finds SQL Server instances and the databases of an instance, for the lists the database
    /// configuration tool offers.
    /// </summary>
    internal static class SqlServerEnumerator
    {
        private const string InstanceNamesKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
        private const string DefaultInstanceName = "MSSQLSERVER";

        /// <summary>
        /// Returns the instance names, as "server" for a default instance and "server\instance"
        /// for a named one, each once.
        /// </summary>
        internal static IReadOnlyList<string> EnumerateSqlServers(SqlServerLocations locations)
        {
            var servers = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            if ((locations & SqlServerLocations.Local) != 0)
            {
                foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
                {
                    AddLocalInstances(view, servers);
                }
            }

            if ((locations & SqlServerLocations.Remote) != 0)
            {
                AddRemoteInstances(servers);
            }

            return new List<string>(servers);
        }

        /// <summary>
        /// Returns the names of the databases on the server the connection string names. A failure
        /// to connect is reported as <see cref="ConnectionException"/>.
        /// </summary>
        internal static async Task<IReadOnlyList<string>> EnumerateDatabasesAsync(string connectionString, CancellationToken cancellationToken)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            var names = new List<string>();
            using (var connection = new SqlConnection(connectionString))
            {
                try
                {
                    await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (SqlException ex)
                {
                    throw new ConnectionException(
                        string.Format(CultureInfo.CurrentCulture, "Could not connect to the database server '{0}': {1}", builder.DataSource, ex.Message),
                        builder.DataSource,
                        ex);
                }

                using (var command = new SqlCommand("SELECT [name] FROM sys.databases ORDER BY [name]", connection))
                using (var reader = await command.ExecuteReaderAsync(cancellationToken).ConfigureAwait(false))
                {
                    while (await reader.ReadAsync(cancellationToken).ConfigureAwait(false))
                    {
                        names.Add(reader.GetString(0));
                    }
                }
            }

            return names;
        }

        private static void AddLocalInstances(RegistryView view, ISet<string> servers)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var instances = baseKey.OpenSubKey(InstanceNamesKey))
            {
                if (instances == null)
                {
                    return;
                }

                foreach (var instanceName in instances.GetValueNames())
                {
                    servers.Add(string.Equals(instanceName, DefaultInstanceName, StringComparison.OrdinalIgnoreCase)
                        ? Environment.MachineName
                        : Environment.MachineName + @"\" + instanceName);
                }
            }
        }

        private static void AddRemoteInstances(ISet<string> servers)
        {
            DataTable sources = SqlDataSourceEnumerator.Instance.GetDataSources();
            foreach (DataRow row in sources.Rows)
            {
                var serverName = row["ServerName"] as string;
                if (string.IsNullOrEmpty(serverName) || string.Equals(serverName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var instanceName = row["InstanceName"] as string;
                servers.Add(string.IsNullOrEmpty(instanceName) ? serverName : serverName + @"\" + instanceName);
            }
        }
    }
}
