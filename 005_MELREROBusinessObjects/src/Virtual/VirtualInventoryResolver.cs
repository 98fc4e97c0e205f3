using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Virtual.Vim;
using ToolsVersionStatus = MELRERO.Data.Protect.Machines.VirtualMachines.ToolsVersionStatus;
using ToolsRunningStatus = MELRERO.Data.Protect.Machines.VirtualMachines.ToolsRunningStatus;

namespace MELRERO.BusinessObjects.Virtual
{
	/// <summary>
	/// Provides operations for resolving virtual inventory resources.
	/// </summary>
	public sealed class VirtualInventoryResolver : IDisposable
	{
		private readonly byte[]				_certificateThumbprint;
		private readonly Credential			_credential;
		private readonly string				_serverName;
		private readonly int				_webServicesPort;

		private IReadOnlyList<VirtualImage>	_hostedImages;
		/// <summary>
		/// Starts as an empty list rather than null, so the resolve step in FindVirtualImagesAsync
		/// runs only after something has set the list to null.
		/// </summary>
		private List<HostSystem>			_hosts													= new List<HostSystem>();
		private VirtualServerType			_type;
		private VirtualInventoryModel		_virtualInventoryModel;

		/// <summary>
		/// Creates a new <see cref="VirtualInventoryResolver"/> instance.
		/// </summary>
		/// <param name="serverName">
		/// The name of the virtual server.
		/// </param>
		/// <param name="certificateThumbprint">
		/// The thumbprint used for Web Services certificate validation.
		/// </param>
		/// <param name="webServicePort">
		/// The port on which the vCenter server and/or ESX hosts communicate via Web Services.
		/// </param>
		/// <param name="credential">
		/// The <see cref="Credential" /> needed to connect to the virtual server.
		/// </param>
		public VirtualInventoryResolver(string serverName, byte[] certificateThumbprint, int webServicePort, Credential credential)
		{
			Argument.NotNullOrEmpty(serverName, nameof(serverName));
			Argument.NotNull(credential, nameof(credential));

			_credential = credential;
			_serverName = serverName;
			_webServicesPort = webServicePort;
			_type = VirtualServerType.Unknown;
			_certificateThumbprint = certificateThumbprint;

			Trace.Out().Verbose("Created '{0}'", _serverName);
		}

		/// <summary>
		/// Gets the collection of images hosted by virtual machines.
		/// </summary>
		/// <value>
		/// The collection of images hosted by virtual machines.
		/// </value>
		public IReadOnlyList<VirtualImage> HostedImages
		{
			get { return _hostedImages; }
		}

		/// <summary>
		/// Gets a <see cref="IReadOnlyCollection{HostSystem}"/> containing the <see cref="HostSystem"/> objects managed by the server.
		/// </summary>
		/// <value>
		/// The <see cref="IReadOnlyCollection{HostSystem}"/> containing the <see cref="HostSystem"/> objects managed by the server.
		/// </value>
		public IReadOnlyCollection<HostSystem> Hosts
		{
			get { return _hosts; }
		}

		/// <summary>
		/// Gets the name of the virtual server.
		/// </summary>
		/// <value>
		/// The name of the virtual server.
		/// </value>
		/// <remarks>
		/// The virtual server name can be a hostname, SSL thumbprint, IP address, etc.
		/// </remarks>
		public string Name
		{
			get { return _serverName; }
		}

		/// <summary>
		/// Gets the virtual server type.
		/// </summary>
		/// <value>
		/// The virtual server type.
		/// </value>
		public VirtualServerType VirtualServerType
		{
			get { return _type; }
		}

		/// <summary>
		/// Gets the port at which the virtual server communicates via Web Services.
		/// </summary>
		/// <value>
		/// The port at which the virtual server communicates via Web Services.
		/// </value>
		public int WebServicePort
		{
			get { return _webServicesPort; }
		}

		/// <summary>
		/// Finds all of the <see cref="VirtualImage"/> resources.
		/// </summary>
		/// <returns>
		/// An <see cref="IReadOnlyList{VirtualImage}"/> object containing the <see cref="VirtualImage"/> resources.
		/// </returns>
		public async Task<IReadOnlyList<VirtualImage>> FindVirtualImagesAsync()
		{
			// When hosts are loaded here, the machine loop below only adds hosts the list does not
			// already hold.
			if (_hosts == null)
				await ResolveAsync().ConfigureAwait(false);

			var summaries = new List<VirtualImage>();
			var virtualMachines = await FindAllVirtualMachinesAsync().ConfigureAwait(false);

			// Every machine whose inventory path appears more than once is dropped, including the
			// first one. For example, paths A, A, B keep only B.
			var duplicates = virtualMachines
				.GroupBy(vm => vm.InventoryPath)
				.Where(g => g.Count() > 1)
				.Select(i => i.Key)
				.ToArray();
			foreach (var d in duplicates)
			{
				Trace.Out().Warning("Removing virtual machines with duplicated inventory path: {0}", d);
			}

			foreach (var virtualMachine in virtualMachines.Where(v => !duplicates.Contains(v.InventoryPath)))
			{
				if (!MeetsImportCriteria(virtualMachine))
				{
					Trace.Out().Information("VM {0} doesn't meet import criteria, skipping", virtualMachine.InventoryPath);
					continue;
				}

				// A host that already appears in the list is not added again, so each host is
				// listed once however many machines it runs.
				if (!_hosts.Contains(virtualMachine.HostSystem))
					_hosts.Add(virtualMachine.HostSystem);

				summaries.Add(VmToVirtualImage(virtualMachine));
			}
			// The stored list is replaced on every call, so it reflects only the latest search.
			_hostedImages = summaries;

			return summaries;
		}

		/// <summary>
		/// Gets the certificate thumbprint.
		/// </summary>
		/// <returns>
		/// The certificate thumbprint.
		/// </returns>
		public byte[] GetCertificateThumbprint()
		{
			return _certificateThumbprint;
		}

		/// <summary>
		/// Transforms the specified <see cref="VirtualMachine"/> to a <see cref="VirtualImage"/>.
		/// </summary>
		/// <param name="vm">
		/// The <see cref="VirtualMachine"/> to transform.
		/// </param>
		/// <returns>
		/// A <see cref="VirtualImage"/> containing the values from <paramref name="vm"/>.
		/// </returns>
		public static VirtualImage VmToVirtualImage(VirtualMachine vm)
		{
			Argument.NotNull(vm, nameof(vm));

			// HostName is read before any null check, so a null host name throws here. Callers
			// filter with MeetsImportCriteria first.
			string hostName = vm.HostName.Trim();
			IPAddress ipAddress = null;
			if ((vm.Guest != null) && (vm.Guest.IP != null) 
				&& IPAddress.TryParse(vm.Guest.IP.Trim(), out ipAddress)) {
				// Parsed the guest IP address, so now need to validate that it's not a 'bad' IP address
				if (ipAddress.Equals(IPAddress.Any) || ipAddress.Equals(IPAddress.None) || ipAddress.Equals(IPAddress.IPv6Any)
					|| ipAddress.Equals(IPAddress.IPv6None) || ipAddress.Equals(IPAddress.Loopback)
					|| ipAddress.Equals(IPAddress.IPv6Loopback)) {
					ipAddress = null;
				}
			}
			string uuid = vm.Config.Uuid;

			// A missing or malformed uuid is logged and replaced with the empty-guid text, so the
			// image is still created.
			if (!Guid.TryParse(uuid, out Guid output))
			{
				Trace.Out().Warning("Invalid uuid ({0}) for {1}", uuid ?? "null", vm.InventoryPath);
				uuid = Guid.Empty.ToString();
			}

			string hostname = vm.Guest?.DnsHostName;

			int? toolsVersion = vm.Tools?.Version;
			ToolsVersionStatus? toolsVersionStatus = (ToolsVersionStatus?)vm.Tools?.VersionStatus;
			ToolsRunningStatus? toolsRunningStatus = (ToolsRunningStatus?)vm.Tools?.ToolsRunningStatus();

			return new VirtualImage(hostName, vm.Name.Trim(), uuid, vm.InventoryPath, vm.Config.VmxPath, vm.Config.CpuCount,
				vm.Config.MemoryAllocated, vm.Config.TotalDiskSpaceKB, vm.Config.ReportedOS, hostname, ipAddress,
				VirtualMachineExtensions.MapPowerState(vm.VirtualRuntime.PowerState), vm.Config.Template,
				toolsVersion, toolsVersionStatus, toolsRunningStatus);
		}

		/// <summary>
		/// Closes the connection to the virtual server.
		/// </summary>
		public void Dispose()
		{
			if (_virtualInventoryModel != null)
			{
				_virtualInventoryModel.Dispose();
				_virtualInventoryModel = null;
				Trace.Out().Verbose("Disposed '{0}'", _serverName);
			}
		}

		internal async Task ConnectAsync()
		{
			try
			{
				// The model is created once and reused; later calls only reconnect when it is not
				// connected.
				if (_virtualInventoryModel == null)
				{
					_virtualInventoryModel = new VirtualInventoryModel(_serverName, _certificateThumbprint, _credential, _webServicesPort);
				}

				if (!_virtualInventoryModel.IsConnected)
				{
					await _virtualInventoryModel.ConnectAsync(CancellationToken.None).ConfigureAwait(false);
				}
			}
			catch (VirtualServerConnectionException)
			{
				// Connection exceptions already carry the server details, so they are rethrown
				// unchanged rather than wrapped again.
				throw;
			}
			catch (Exception ex)
			{
				// All other failures are wrapped with code -1, and the server name is empty if the
				// model was never created.
				throw new VirtualServerConnectionException(-1, (_virtualInventoryModel == null) ? String.Empty : _virtualInventoryModel.ServerName, ex.Message, ex);
			}

			// The server type is only set after a successful connection; until then it remains
			// Unknown.
			_type = _virtualInventoryModel.VirtualServerType;
		}

		internal async Task ResolveAsync()
		{
			await ConnectAsync().ConfigureAwait(false);

			_hosts = FindAllHosts();
		}

		private List<HostSystem> FindAllHosts()
		{
			// The 'as' cast gives null when the model returns a type other than List, and that
			// null then replaces the host list.
			return _virtualInventoryModel.FindAllHosts() as List<HostSystem>;
		}

		private async Task<List<VirtualMachine>> FindAllVirtualMachinesAsync()
		{
			await ConnectAsync().ConfigureAwait(false);

			return _virtualInventoryModel.FindAllVirtualMachines() as List<VirtualMachine>;
		}

		internal static bool MeetsImportCriteria(VirtualMachine virtualMachine)
		{
			// A machine without configuration or without a host name cannot be converted, so it is
			// excluded.
			return (virtualMachine?.Config != null) && !String.IsNullOrWhiteSpace(virtualMachine.HostName);
		}
	}
}
