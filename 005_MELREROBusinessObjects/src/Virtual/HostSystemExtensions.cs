using System;

using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Virtual.Vim;

using Version = System.Version;

namespace MELRERO.BusinessObjects.Virtual
{
	/// <summary>
	/// Provides methods for extending the <see cref="HostSystem" /> class.
	/// </summary>
	public static class HostSystemExtensions
	{
		/// <summary>
		/// Applies the values from the <see cref="HostSystem"/> to the specified <see cref="Hypervisor" />.
		/// </summary>
		/// <param name="host">
		/// The <see cref="HostSystem"/> that contains the values to apply.
		/// </param>
		/// <param name="hypervisor">
		/// The <see cref="Hypervisor" /> to configure.
		/// </param>
		public static void ApplyToHypervisor(this HostSystem host, Hypervisor hypervisor)
		{
			Argument.NotNull(host, nameof(host));
			Argument.NotNull(hypervisor, nameof(hypervisor));

			// Fields are copied directly, overwriting whatever the hypervisor already holds.
			hypervisor.HostSystemName = host.Name;
			hypervisor.CpuCount = host.NumberOfCpuCores;
			hypervisor.MemoryInMegabytes = host.MemorySize;
			hypervisor.ProcessorSpeed = host.ProcessorSpeed;
			hypervisor.TotalDiskSpace = host.FindAvailableDiskSpace();
			hypervisor.IsInMaintenanceMode = host.MaintenanceMode;

			// A null address leaves the hypervisor's existing address in place rather than
			// clearing it.
			if (host.IPAddress != null)
				hypervisor.IPAddress = host.IPAddress;
			// A null product version leaves the version unchanged, but a version that cannot be
			// parsed clears it to null.
			if (host.ProductVersion != null)
			{
				Version v;
				hypervisor.Version = Version.TryParse(host.ProductVersion, out v) ? v : null;
			}
		}

		/// <summary>
		/// Creates a new <see cref="Hypervisor" /> from the specified <see cref="HostSystem"/>.
		/// </summary>
		/// <param name="hostSystem">
		/// The <see cref="HostSystem"/> that contains the values use to create the <see cref="Hypervisor" />.
		/// </param>
		/// <param name="server">
		/// The <see cref="VCenterServer" /> to which the <paramref name="hostSystem"/> belongs.
		/// </param>
		/// <returns>
		/// A <see cref="Hypervisor" /> containing the values from <paramref name="hostSystem"/>.
		/// </returns>
		public static Hypervisor ToHypervisor(this HostSystem hostSystem, VCenterServer server)
		{
			Argument.NotNull(hostSystem, nameof(hostSystem));
			Argument.NotNull(server, nameof(server));

			// The host's values are applied after construction, so ToHypervisor and
			// ApplyToHypervisor always fill in the same fields.
			var host = new Hypervisor(hostSystem.Name, hostSystem.HostName, server);
			hostSystem.ApplyToHypervisor(host);
			return host;
		}
	}
}
