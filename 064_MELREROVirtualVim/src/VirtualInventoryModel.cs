using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Security;
using MELRERO.Virtual.Vim.Properties;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;

namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Object for establishing connections to and retrieving inventory items from virtual servers.
	/// </summary>
	/// <remarks>
	/// WARNING!  This class is NOT THREAD-FRIENDLY, and calling methods on this class from
	/// separate threads can have unpredictable results.
	/// </remarks>
	public sealed class VirtualInventoryModel : IDisposable
	{
		private readonly string _serverName;
		private readonly Dictionary<string, HostSystem> _hosts = new Dictionary<string, HostSystem>(StringComparer.OrdinalIgnoreCase);
		private static TimeSpan _webServiceTimeout = TimeSpan.FromMinutes(5);
		private bool _isConnected;

		/// <summary>Connects on the default web service port (443).</summary>
		public VirtualInventoryModel(string serverName, byte[] userAcceptedCertificateThumbprint, Credential credential)
			: this(serverName, userAcceptedCertificateThumbprint, credential, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="VirtualInventoryModel"/> class, used for
		/// connecting to a virtual server.
		/// </summary>
		/// <param name="serverName">Name of the virtual server.</param>
		/// <param name="userAcceptedCertificateThumbprint">Thumbprint of the certificate that the admin agent has agreed to communicate with virtual servers using.</param>
		/// <param name="credential">Credential used to authenticate against the virtual server.</param>
		/// <param name="webServicePort">The web service port to connect to.</param>
		public VirtualInventoryModel(string serverName, byte[] userAcceptedCertificateThumbprint, Credential credential, int webServicePort)
		{
			Argument.NotNullOrEmpty(serverName, "serverName");
			Argument.NotNull(credential, "credential");

			_serverName = serverName;
			VimClient = new VimClient(serverName, webServicePort, credential, userAcceptedCertificateThumbprint,
			                          _webServiceTimeout);
		}

		/// <summary>
		/// Gets the API major version.
		/// </summary>
		/// <value>The API major version.</value>
		public int ApiMajorVersion
		{
			get
			{
				if (VimClient.ServiceContent == null)
				{
					return 0;
				}

				int majorVersion;
				// Only the part before the first dot is parsed, so "6.7.3" yields 6; a non-numeric
				// major part yields 0, as does a missing service content.
				if (!Int32.TryParse(VimClient.ServiceContent.About.ApiVersion.Split('.')[0], out majorVersion))
				{
					majorVersion = 0;
				}

				return majorVersion;
			}
		}

		/// <summary>
		/// Gets the credential used to authenticate against the virtual server.
		/// </summary>
		/// <value>The credential used to authenticate against the virtual server, monitoring, and task username/password.</value>
		public Credential Credential
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.Credential;
			}
		}

		/// <summary>
		/// Gets the full product version.
		/// </summary>
		/// <value>The full product version.</value>
		public string FullProductVersion
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.ServiceContent?.About?.FullName;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
		public bool IsConnected
		{
			get { return _isConnected; }
		}

		/// <summary>
		/// Gets the name of the virtual server.
		/// </summary>
		/// <value>The name of the virtual server.</value>
		public string ServerName
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.ServerName;
			}
		}

		/// <summary>
		/// Gets the title of the virtual server.
		/// </summary>
		/// <value>The title of the virtual server.</value>
		public string Title
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.Title;
			}
		}

		/// <summary>
		/// Gets the version of the virtual server.
		/// </summary>
		/// <value>The version of the virtual server.</value>
		public string Version
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.Version;
			}
		}

		internal VimClient VimClient { get; private set; }

		/// <summary>
		/// Gets the type of the virtual server.
		/// </summary>
		/// <value>The type of the virtual server.</value>
		public VirtualServerType VirtualServerType
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.VirtualServerType;
			}
		}

		/// <summary>
		/// Gets the web service port.
		/// </summary>
		/// <value>The web service port.</value>
		public int WebServicePort
		{
			get
			{
				ThrowIfDisposed();

				return VimClient.WebServicePort;
			}
		}

		/// <summary>
		/// <para>
		/// Connects the <see cref="VirtualInventoryModel"/> object to the specified virtual server.
		/// </para>
		/// </summary>
		/// <param name="cancellationToken">Token indicating that the operation should be cancelled.</param>
		public async Task ConnectAsync(CancellationToken cancellationToken)
		{
			ThrowIfDisposed();

			await ConnectAsync(false, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Disconnects the <see cref="VirtualInventoryModel"/> from the specified virtual server.
		/// </summary>
		public void Disconnect()
		{
			ThrowIfDisposed();

			if (!_isConnected)
			{
				return;
			}

			try
			{
				VimClient.Disconnect();
				_isConnected = false;
			}
			catch (WebException ex)
			{
				Trace.Out().Error(ex);

				// The instance is marked disconnected even when the server call fails, so a later
				// Disconnect returns at once and ConnectAsync will try again.
				_isConnected = false;
				throw new VirtualServerConnectionException(-29, _serverName, ex.Message, ex);
			}
		}

		/// <summary>
		/// Finds all of the hostsystem managed objects from the inventory root.
		/// </summary>
		/// <returns>
		/// All of the hostsystem managed objects from the inventory root.
		/// </returns>
		public IList<HostSystem> FindAllHosts()
		{
			// This method does not check for disposal first, so after Dispose the VimClient access
			// fails instead of raising ObjectDisposedException.
			foreach (VMware.Vim.HostSystem managedObject in VimClient.FindHostSystemsFromRoot())
			{
				// Hosts already cached, including any added by FindHostSystem, keep their existing
				// wrapper; hosts the server no longer reports are never removed from the cache.
				if (!_hosts.ContainsKey(managedObject.MoRef.Value))
				{
					_hosts[managedObject.MoRef.Value] = new HostSystem(this, managedObject, VimClient);
				}
			}

			return _hosts.Values.ToList();
		}

		/// <summary>
		/// Finds all of the virtual machine managed objects from the inventory root.
		/// </summary>
		/// <returns>
		/// All of the virtual machine managed objects from the inventory root.
		/// </returns>
		public IList<VirtualMachine> FindAllVirtualMachines()
		{
			ThrowIfDisposed();

			return AddPaths(VimClient.FindVirtualMachinesFromRoot());
		}

		/// <summary>
		/// Finds the virtual machine by its inventory path.
		/// </summary>
		/// <param name="inventoryPath">The inventory path of the virtual machine, relative to the root folder.</param>
		/// <returns>The virtual machine at the specified inventory path.</returns>
		public VirtualMachine FindVmByInventoryPath(string inventoryPath)
		{
			ThrowIfDisposed();

			return VimClient.FindVmByInventoryPath(inventoryPath, this);
		}

		/// <summary>
		/// Finds all virtual machines within a specific host and folder path, using a simple unix style file system format
		/// </summary>
		/// <param name="hostName">The name of the host.</param>
		/// <param name="inventoryPathFromHostRoot">
		/// The path from the host's root inventory folder, in unix style syntax.
		/// </param>
		/// <returns>All Virtual Machines under the specified path</returns>
		public IReadOnlyList<VirtualMachine> FindVmsUnderFolder(string hostName, string inventoryPathFromHostRoot)
		{
			Argument.NotNullOrEmpty(hostName, "hostName");
			Argument.NotNullOrEmpty(inventoryPathFromHostRoot, "inventoryPathFromHostRoot");

			ThrowIfDisposed();

			IList<VirtualMachine> allVms = FindAllVirtualMachines();

			// Example: host "/esx01/" and path "Prod/Web/" become "/esx01/vm/Prod/Web". The match
			// is a case-insensitive prefix ending at a folder boundary, so the result also holds
			// machines in any subfolder, but not in sibling folders such as "Web2".
			string searchPath = string.Format(CultureInfo.InvariantCulture, "/{0}/vm/{1}", hostName.Trim('/'), inventoryPathFromHostRoot.Trim('/')); //hostname/vm/folder/folder/folder...

			string folderPrefix = searchPath.TrimEnd('/') + "/";

			return allVms.Where(vm => vm.InventoryPath.StartsWith(folderPrefix, StringComparison.OrdinalIgnoreCase)).AsReadOnlyList();
		}

		/// <summary>
		/// Gets the certificate thumbprint.
		/// </summary>
		/// <returns>
		/// An array of type <see cref="System.Byte"/> containing the certificate thumbprint.
		/// </returns>
		public byte[] GetCertificateThumbprint()
		{
			ThrowIfDisposed();

			return VimClient.GetCertificateThumbprint();
		}

		/// <summary>
		/// <para>
		/// Forces a reconnect to the server if there is a bad connection.
		/// </para>
		/// </summary>
		/// <param name="cancellationToken">Token indicating that the operation should be cancelled.</param>
		public async Task ReconnectAsync(CancellationToken cancellationToken)
		{
			ThrowIfDisposed();

			await ConnectAsync(true, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Sets the web service timeout.
		/// </summary>
		/// <param name="timeout">The timeout.</param>
		public static void SetWebServiceTimeout(TimeSpan timeout)
		{
			// The timeout is static and is read only in the constructor, so a change affects only
			// instances created afterwards.
			_webServiceTimeout = timeout;
		}

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Dispose can run more than once: after the first call VimClient is null and nothing
			// further happens.
			if (VimClient != null)
			{
				try
				{
					// A connection exception from Disconnect is swallowed so that the client is always
					// disposed and cleared; after this every guarded member throws
					// ObjectDisposedException.
					Disconnect();
				}
				catch (VirtualServerConnectionException)
				{
				}
				finally
				{
					VimClient.Dispose();

					VimClient = null;
				}
			}
		}

		#endregion

		internal IList<VirtualMachine> AddPaths(IEnumerable<VMware.Vim.VirtualMachine> virtualMachines)
		{
			Argument.NotNull(virtualMachines, "virtualMachines");

			ThrowIfDisposed();

			var serverVirtualMachines = new List<VirtualMachine>();

			try
			{
				PropertyCollector pc = VimClient.CreatePropertyCollector();

				// Maps datacenter and folders to paths.
				ObjectContent[] objectContents = FindAllVirtualMachines(pc,
				                                                        pc.Client.ServiceContent.RootFolder);

				// Only container objects are passed to the path builder; virtual machines are
				// resolved against these containers afterwards to form their full inventory paths.
				var inventoryPathBuilder =
					new InventoryPathBuilder(
						objectContents.Where(
							(oc => oc.Obj.Type == "Datacenter" || oc.Obj.Type == "Folder" || oc.Obj.Type == "VirtualApp" ||
							       oc.Obj.Type == "ResourcePool")).ToArray());

				Version serverVersion;
				// If the version string cannot be parsed, serverVersion stays null and is passed
				// on to each mapped machine as null.
				System.Version.TryParse(Version, out serverVersion);

				// Maps virtual machine managed objects to paths.
				IEnumerable<VirtualMachine> vmCollection =
					objectContents.Where(oc => oc.Obj.Type == "VirtualMachine").Select(
						oc => MapVirtualMachine(oc, inventoryPathBuilder, virtualMachines, serverVersion)).Where(vm => vm != null);

				serverVirtualMachines.AddRange(vmCollection);
			}
			catch (VimException ex)
			{
				Trace.Out().Error(ex, "VMware server '{0}'.", ServerName);

				throw new VirtualMachineRetrievalException(VimErrorCodes.MapErrorCode(ex), VimClient.ServerName, ex.Message,
				                                           ex);
			}
			catch (WebException ex)
			{
				Trace.Out().Error(ex, "VMware server '{0}'.", ServerName);

				throw new VirtualMachineRetrievalException(-1, VimClient.ServerName,
				                                           ex.Message, ex);
			}

			// Order by name (aphabetically)
			return serverVirtualMachines.OrderBy(vm => vm.Name).ToList();
		}

		internal ComputeResource FindComputeResource(VMware.Vim.HostSystem hostSystem)
		{
			ThrowIfDisposed();

			ObjectContent[] objects = GetObjectProperties(hostSystem.MoRef, new[] { "parent" });
			// The first returned property is taken to be "parent", the only one requested; its
			// value is the compute resource that holds the host.
			if (objects[0].PropSet == null)
			{
				throw new VirtualMachineRetrievalException(-8, _serverName,
				                                           hostSystem.Name, Resources.NoProperties);
			}

			return
				(ComputeResource)
				hostSystem.Client.GetView((ManagedObjectReference) objects[0].PropSet[0].Val, null);
		}

		internal HostSystem FindHostSystem(VMware.Vim.VirtualMachine virtualMachine, string datacenterName)
		{
			Argument.NotNull(virtualMachine, "virtualMachine");

			ThrowIfDisposed();

			// The host cache is filled from the root only once, when it is empty; hosts added to
			// the server later are found by the single lookup further below.
			if (_hosts.Count == 0)
			{
				// Build hosts list
				List<EntityViewBase> hosts = virtualMachine.Client.FindEntityViews(typeof(VMware.Vim.HostSystem),
				                        virtualMachine.Client.ServiceContent.RootFolder, null,
				                        null);
				if (hosts != null)
				{
					foreach (VMware.Vim.HostSystem hostSystem in hosts.OfType<VMware.Vim.HostSystem>())
					{
						_hosts[hostSystem.MoRef.Value] = new HostSystem(this, hostSystem, VimClient);
					}
				}
			}

			HostSystem host;
			// The cache is keyed by the host's managed object reference value, ignoring case, so
			// it matches the machine's runtime host reference.
			if (_hosts.TryGetValue(virtualMachine.Runtime.Host.Value, out host))
			{
				return host;
			}

			// Try one more time...
			var hostSystemView =
				(VMware.Vim.HostSystem)
				virtualMachine.Client.FindEntityView(typeof(VMware.Vim.HostSystem), virtualMachine.Runtime.Host, null,
				                                     null);
			if (hostSystemView == null)
			{
				Trace.Out().Information("Cannot view host for '{0}'", virtualMachine.Name);

				// Create temp host system to return.
				host = new HostSystem(datacenterName);
			}
			else
			{
				host = new HostSystem(this, hostSystemView, VimClient);
			}

			_hosts[virtualMachine.Runtime.Host.Value] = host;

			return host;
		}

		/// <summary>
		/// Refreshes the moref for a virtual machine
		/// </summary>
		internal VMware.Vim.VirtualMachine FindMachine(VMware.Vim.VirtualMachine machine)
		{
			return VimClient.FindMachine(machine);
		}

		internal IList<VMware.Vim.Task> FindRunningOrQueuedTasks(VMware.Vim.VirtualMachine virtualMachine)
		{
			ThrowIfDisposed();

			ObjectContent[] tasks = GetObjectProperties(virtualMachine.MoRef, new[] { "recentTask" });
			if (tasks[0].PropSet == null)
			{
				throw new VirtualMachineRetrievalException(-7, _serverName,
				                                           virtualMachine.Name, Resources.NoProperties);
			}

			// Only tasks still running or queued are returned; finished tasks in the recent list
			// are skipped.
			return (from ManagedObjectReference mb in (ManagedObjectReference[]) tasks[0].PropSet[0].Val
			        select (VMware.Vim.Task) virtualMachine.Client.GetView(mb, null)).Where(task =>
			                                                                     task.Info.State ==
			                                                                     TaskInfoState.running ||
			                                                                     task.Info.State == TaskInfoState.queued).
				ToList();
		}

		/// <summary>
		/// Refreshes the moref for a virtual machines snapshot
		/// </summary>
		internal VirtualMachineSnapshot FindSnapshot(ManagedObjectReference snapshot)
		{
			return VimClient.FindSnapshot(snapshot);
		}

		internal void MarkAsVirtualMachine(VMware.Vim.HostSystem hostSystem, VMware.Vim.VirtualMachine machine)
		{
			ComputeResource computeResource = FindComputeResource(hostSystem);
			// The machine is placed in the resource pool of the compute resource that owns the
			// given host.
			machine.MarkAsVirtualMachine(computeResource.ResourcePool, hostSystem.MoRef);
		}

		internal void WaitForTask(ManagedObjectReference taskRef)
		{
			VimClient.WaitForTask(taskRef);
		}

		/// <summary>
		/// The traversal is recursive through named selection specs: folders visit their children,
		/// datacenters step into their VM folder, and resource pools step into nested pools and
		/// their machines.
		/// </summary>
		private static SelectionSpec[] BuildVirtualMachineTraversal()
		{
			var dcToVmf = new TraversalSpec
			{
				Name = "datacenterToVmFolder",
				Type = "Datacenter",
				Path = "vmFolder",
				SelectSet = new[] {new SelectionSpec {Name = "visitFolders"}}
			};

			var rpToVm = new TraversalSpec {Name = "resourcePoolToVm", Type = "ResourcePool", Path = "vm"};

			var rpToRp = new TraversalSpec
			{
				Name = "resourcePoolToResourcePool",
				Type = "ResourcePool",
				Path = "resourcePool",
				SelectSet = new[] {new SelectionSpec {Name = "resourcePoolToResourcePool"}, rpToVm}
			};

			// Recurse through all ResourcePools
			var visitFolders = new TraversalSpec
			{
				Name = "visitFolders",
				Type = "Folder",
				Path = "childEntity",
				SelectSet =
					new[]
					{
						new SelectionSpec {Name = "visitFolders"},
						dcToVmf,
						new SelectionSpec {Name = "resourcePoolToVm"},
						rpToRp
					}
			};

			return new SelectionSpec[] {visitFolders};
		}

		private async Task ConnectAsync(bool forceReconnect, CancellationToken cancellationToken)
		{
			// A normal connect returns early when already connected; a forced reconnect always
			// calls the client again.
			if (!forceReconnect && _isConnected)
			{
				return;
			}

			try
			{
				await VimClient.ConnectAsync(cancellationToken).ConfigureAwait(false);
				_isConnected = true;
			}
			catch (Exception ex) when (ex is WebException || ex is InvalidOperationException)
			{
				_isConnected = false;
				Trace.Out().Error(ex);
				throw new VirtualServerConnectionException(-3, _serverName, ex.Message, ex);
			}
		}

		/// <summary>
		/// Finds all virtual machines.
		/// </summary>
		/// <param name="pc">The <see cref="PropertyCollector"/> instance.</param>
		/// <param name="rootFolder">The root folder.</param>
		/// <returns>A collection of virtual machines.</returns>
		private static ObjectContent[] FindAllVirtualMachines(PropertyCollector pc, ManagedObjectReference rootFolder)
		{
			var propSpecs = new[]
			{
				new PropertySpec
				{
					Type = "Datacenter",
					PathSet = new[] {"name", "parent"}
				},
				new PropertySpec
				{
					Type = "Folder",
					PathSet = new[] {"name", "parent", "childEntity"}
				},
				new PropertySpec
				{
					Type = "ResourcePool",
					PathSet = new[] {"name", "parent"}
				},
				new PropertySpec
				{
					Type = "VirtualMachine",
					PathSet = new[] {"name", "parent", "parentVApp", "config", "resourcePool"}
				},
				new PropertySpec
				{
					Type = "VirtualApp",
					PathSet = new[] {"name", "parentFolder"}
				}
			};

			var pfSpec = new PropertyFilterSpec {PropSet = propSpecs};

			var objSpec = new ObjectSpec {Obj = rootFolder, SelectSet = BuildVirtualMachineTraversal()};

			pfSpec.ObjectSet = new[] {objSpec};
			return pc.RetrieveProperties(new[] {pfSpec});
		}

		private ObjectContent[] GetObjectProperties(ManagedObjectReference managedObjectReference, string[] properties)
		{
			// A null reference yields null, so callers that index the result need a non-null
			// reference.
			if (managedObjectReference == null)
			{
				return null;
			}

			PropertyCollector pc = VimClient.CreatePropertyCollector();

			var pfSpec = new PropertyFilterSpec();

			// All properties are requested only when no property list is given; otherwise only the
			// listed paths are returned.
			var propSpec = new PropertySpec {All = new Nullable<bool>(properties == null || properties.Length == 0), Type = managedObjectReference.Type, PathSet = properties};

			pfSpec.PropSet = new[] {propSpec};

			var objSpec = new ObjectSpec {Obj = managedObjectReference, Skip = false};

			pfSpec.ObjectSet = new[] {objSpec};

			ObjectContent[] oc = pc.RetrieveProperties(new[] {pfSpec});
			// Missing properties are only logged; callers still receive the result and check
			// PropSet themselves.
			if (oc[0].MissingSet != null)
			{
				foreach (MissingProperty missingSet in oc[0].MissingSet)
				{
					Trace.Out().Error("Missing property '{0}': {1}.", missingSet.Path, missingSet.Fault.Fault);
				}
			}
			return oc;
		}

		private VirtualMachine MapVirtualMachine(ObjectContent oc, InventoryPathBuilder inventoryPathBuilder, IEnumerable<VMware.Vim.VirtualMachine> virtualMachines, Version serverVersion)
		{
			// Objects lacking a name or config property yield null and are filtered out by the
			// caller.
			DynamicProperty property = oc.PropSet?.FirstOrDefault(prop => prop?.Name == "name");
			if (property == null)
			{
				return null;
			}

			DynamicProperty configProperty = oc.PropSet?.FirstOrDefault(prop => prop?.Name == "config");
			if (configProperty == null)
			{
				return null;
			}

			string machineName = property.Val.ToString();
			string path = inventoryPathBuilder.GetInventoryPath(oc, machineName);

			var config = (VirtualMachineConfigInfo) configProperty.Val;
			string uuId = config.Uuid;

			VMware.Vim.VirtualMachine machine = virtualMachines?.FirstOrDefault(v => v != null && v.Name == machineName && v.Config?.Uuid == uuId);

			return machine != null ? new VirtualMachine(this, machine, path, serverVersion) {DatacenterName = InventoryPathBuilder.GetDatacenterName(path)} : null;
		}

		private void ThrowIfDisposed()
		{
			if (VimClient == null)
			{
				throw new ObjectDisposedException(_serverName);
			}
		}
	}
}
