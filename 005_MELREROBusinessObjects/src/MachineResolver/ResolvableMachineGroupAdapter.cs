/*
 * Builds the resolution input for a set of managed machines. The id-based overload loads machine
 * summaries and a default credential, then passes them to the model-based overload. That overload
 * picks the credential user, fetches per-machine credentials and the virtual infrastructure, and
 * calls ConvertMachines, impersonating when an identity is supplied. ConvertMachines walks the
 * machines once. Physical machines become ResolvableMachine entries, non-hosted virtual machines
 * become VMware workstation entries, and hosted ones join one ResolvableVMwareServer per server
 * name. Hosted machines whose server credential is missing are recorded as container resolution
 * results, and all entities end up in a single ResolvableMachineGroup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Virtual.Vim;

namespace MELRERO.BusinessObjects.MachineResolver
{
	/// <summary>
	/// Adapter class capable of converting a list of machines into a list of ResolvableMachineGroup.
	/// </summary>
	public static class ResolvableMachineGroupAdapter
	{
		/// <summary>
		/// Converts a collection of machine ids into a list of ResolvableMachineGroup.
		/// </summary>
		/// <param name="scanMachineIds">A collection of scan machine ids to convert.</param>
		/// <param name="credentialUser">Credential user to be used for filtering the credentials</param>
		/// <param name="windowsIdentity">Optional windows identity to impersonate.</param>
		/// <param name="cancellationToken">A cancellation token to abort the conversion.</param>
		/// <returns>A discover filter result object containing ResolvableEntities and containers that attempted to resolve but failed.</returns>
		public static async Task<DiscoveryFilterResult> ConvertAsync(
			IReadOnlyCollection<int> scanMachineIds,
			CredentialUser credentialUser,
			WindowsIdentity windowsIdentity,
			CancellationToken cancellationToken)
		{
			// Only the id collection is checked here; credentialUser goes straight into the
			// repository query and the default-credential lookup.
			Argument.NotNull(scanMachineIds, nameof(scanMachineIds));

			IReadOnlyList<MachineSummaryModel> machines =
				await RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
					.FindSummaryModelAsync(scanMachineIds, credentialUser, cancellationToken).ConfigureAwait(false);

			// This credential becomes the fallback in ConvertMachines for any machine whose
			// managed id has no entry in the per-machine credential map.
			var defaultCredential =
				await CredentialFacade.Create().SafeFindDefaultCredentialAsync(credentialUser, cancellationToken)
					.ConfigureAwait(false);

			return await ConvertAsync(machines, defaultCredential, windowsIdentity, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Converts the given models into a list of ResolvableMachineGroup.
		/// </summary>
		/// <param name="machines">Collection of machines to convert.</param>
		/// <param name="defaultCredential">The default credential to use if a machine does not have a credential defined.</param>
		/// <param name="windowsIdentity">Optional windows identity to impersonate.</param>
		/// <param name="cancellationToken">A cancellation token to abort the conversion.</param>
		/// <returns>A discover filter result object containing ResolvableEntities and containers that attempted to resolve but failed.</returns>
		public static async Task<DiscoveryFilterResult> ConvertAsync(
			IReadOnlyCollection<MachineSummaryModel> machines,
			EnvelopedCmsUserCredential defaultCredential,
			WindowsIdentity windowsIdentity = null,
			CancellationToken cancellationToken = default)
		{
			Argument.NotNull(machines, nameof(machines));

			ICredentialFacade credentialFacade = CredentialFacade.Create();
			CredentialUser credentialUser;

			// Without an identity, the credential user comes from the current context. With one,
			// it is looked up by that identity's SID, so the credential and infrastructure queries
			// below run for that user.
			if (windowsIdentity == null)
			{
				credentialUser = credentialFacade.UserCertificateManagerAdapter.GetCurrent();
			}
			else
			{
				credentialUser = credentialFacade.UserCertificateManagerAdapter.GetFor(windowsIdentity.User);
			}

			// A single batch lookup keyed by ManagedMachineId. Machines absent from the returned
			// map fall back to defaultCredential.
			IReadOnlyDictionary<int, EnvelopedCmsUserCredential> onlineCreds =
				await
					credentialFacade.FindCredentialsByMachineId(
						credentialUser,
						machines.Select(machine => machine.MachineSummary.ManagedMachineId).ToArray(),
						cancellationToken).ConfigureAwait(false);

			// The SID follows the same choice as the credential user, so the infrastructure query
			// is made for the same account.
			SecurityIdentifier userSid = windowsIdentity != null ? windowsIdentity.User : EnvironmentExtensions.GetUserSid();
			IVirtualInfrastructureRepository infoRepository =
				RepositoryFactory.Current.CreateInstance<IVirtualInfrastructureRepository>();
			VirtualInfrastructure virtualInfrastructure =
				await infoRepository.FindAsync(null, null, null, credentialUser, userSid, cancellationToken).ConfigureAwait(false);

			// Conversion itself is synchronous. With an identity, it runs inside RunImpersonated,
			// so code in the delegate uses that identity's token, while the awaited lookups above
			// ran without impersonation.
			if (windowsIdentity == null)
			{
				return ConvertMachines(machines, onlineCreds, defaultCredential,
					virtualInfrastructure, credentialUser, cancellationToken);
			}

			return WindowsIdentity.RunImpersonated(windowsIdentity.AccessToken,
				() => ConvertMachines(machines, onlineCreds, defaultCredential, virtualInfrastructure,
					credentialUser, cancellationToken));
		}

		private static DiscoveryFilterResult ConvertMachines(
			IReadOnlyCollection<MachineSummaryModel> machines,
			IReadOnlyDictionary<int, EnvelopedCmsUserCredential> onlineCreds,
			EnvelopedCmsUserCredential defaultCredential,
			VirtualInfrastructure virtualInfrastructure,
			CredentialUser credentialUser,
			CancellationToken cancellationToken
			)
		{
			// ConcurrentBag does not promise insertion order, so the order of entities in the
			// group need not follow the order of machines.
			var machinesToResolve = new ConcurrentBag<ResolvableEntity>();
			// Keyed by server name so that every hosted VM on one server joins the same
			// ResolvableVMwareServer. Servers go into the bag only after the loop, once they hold
			// all their VMs.
			var resolvableVMwareServersCache = new Dictionary<string, ResolvableVMwareServer>();
			// Filled only by the local function, for hosted VMs whose server credential is
			// missing. The local function also captures virtualInfrastructure and credentialUser.
			var containerResolutionResults = new List<ContainerResolutionResult>();

			foreach (MachineSummaryModel machine in machines)
			{
				// Prefers the summary's own scan record and falls back to the latest scan id. It
				// can still be null, in which case each builder leaves out the ScanMachineId
				// property.
				int? scanMachineId = machine.ScanMachineSummary?.Id ?? machine.MachineSummary.LatestScanMachineId;

				// Checked once per machine before any work on it, so a cancel stops the loop with
				// an OperationCanceledException and no partial result is returned.
				cancellationToken.ThrowIfCancellationRequested();

				// defaultCredential may itself be null. Every builder below then leaves out the
				// CredentialUid property and passes a null credential.
				if (!onlineCreds.TryGetValue(machine.MachineSummary.ManagedMachineId, out EnvelopedCmsUserCredential onlineCredential))
				{
					onlineCredential = defaultCredential;
				}

				// Example: a machine with no VirtualMachine becomes a ResolvableMachine. A
				// non-hosted VM makes ConvertVirtualMachine return true and becomes a workstation.
				// A hosted VM is attached to a server or recorded as failed, and returns false, so
				// nothing is added here.
				if (machine.MachineSummary.VirtualMachine == null)
				{
					machinesToResolve.Add(ConvertMachine(machine.MachineSummary,
						scanMachineId, onlineCredential, credentialUser));
				}
				else if (ConvertVirtualMachine(resolvableVMwareServersCache, machine.MachineSummary, scanMachineId, onlineCredential))
				{
					machinesToResolve.Add(CreateWorkstation(machine.MachineSummary, scanMachineId, onlineCredential, credentialUser));
				}
			}

			// Each server is added once, after all of its hosted VMs have been queued on it.
			foreach (ResolvableVMwareServer server in resolvableVMwareServersCache.Values)
			{
				machinesToResolve.Add(server);
			}

			// Physical machines, workstations and servers all go into one group.
			return new DiscoveryFilterResult(new[] { new ResolvableMachineGroup(machinesToResolve) }, containerResolutionResults);

			// Returns true only for a virtual machine that is not hosted. A hosted machine is
			// handled in place, by updating the cache or containerResolutionResults, and returns
			// false.
			bool ConvertVirtualMachine(
				IDictionary<string, ResolvableVMwareServer> resolvableVMwareServers,
				MachineSummary machine,
				int? scanMachineId, 
				EnvelopedCmsUserCredential onlineCredential)
			{
				if (machine.VirtualMachine != null && machine.VirtualMachine.IsHostedVirtualMachine)
				{
					// The null-conditional sends an unknown server and a server without a
					// credential down the same failure path.
					IVirtualServerFacade virtualServer = virtualInfrastructure.FindVirtualServer(machine.VirtualServerName);
					UserCredential serverCredential = virtualServer?.ServerCredential;

					if (serverCredential == null)
					{
						Trace.Out().Warning("Virtual server credential {0}, {1} wasn't found.", machine.VirtualServerName, machine.Path);

						// The failure record carries the managed id, the credential user, the scan
						// id when present, and a name of VM name, colon, server name. For example,
						// VM vm1 on server esx1 gives "vm1:esx1".
						var extendedProperties = new PropertyBag { { "ManagedMachineId", machine.ManagedMachineId } };
						extendedProperties["CredentialUser"] = credentialUser.SubjectKeyIdentifier;
						if (scanMachineId.HasValue)
						{
							extendedProperties["ScanMachineId"] = scanMachineId;
						}
						extendedProperties["DiscoveryFilterName"] =
							string.Format(CultureInfo.InvariantCulture, "{0}:{1}", machine.VirtualMachine.Name, machine.VirtualMachine.VirtualServer.Name);
						containerResolutionResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.VirtualMachineUnableToRetrieveCredentials));
					}
					else
					{
						// The server's credential and certificate thumbprint configure the server
						// entry, while onlineCredential stays with the individual VM.
						ConvertHostedSystem(resolvableVMwareServers, machine, scanMachineId, serverCredential.EnvelopedCmsUserCredential,
							virtualServer.GetCertificateThumbprint(), onlineCredential, credentialUser);
					}

					return false;
				}

				return true;
			}
		}

		private static void ConvertHostedSystem(
			IDictionary<string, ResolvableVMwareServer> resolvableVMwareServersCache,
			MachineSummary machine,
			int? scanMachineId,
			EnvelopedCmsUserCredential serverCredential,
			byte[] certificateThumbprint,
			EnvelopedCmsUserCredential onlineCredential,
			CredentialUser credentialUser
			)
		{
			// The first VM seen for a server creates the server entry using that VM's port,
			// connection method and machine group. Later VMs on the same server reuse the entry,
			// and their own values for these are not applied.
			if (!resolvableVMwareServersCache.TryGetValue(machine.VirtualServerName, out ResolvableVMwareServer vmwareServer))
			{
				var extendedProperties = new PropertyBag
				{
					[CatalogPropertyConstants.DiscoveryFilterName] = machine.VirtualServerName,
					[CatalogPropertyConstants.DiscoveryFilterType] = GroupingType.VMwareServer,
					[CatalogPropertyConstants.MachineGroupName] = machine.MachineGroup,
					[CatalogPropertyConstants.CredentialUserPropertyKey] = credentialUser.SubjectKeyIdentifier
				};
				vmwareServer = new ResolvableVMwareServer(machine.VirtualServerName, machine.VirtualServerName, certificateThumbprint,
					machine.VirtualMachine.VirtualServer.Port, null, serverCredential.ToCredential(credentialUser), machine.ConnectionMethod, extendedProperties);

				resolvableVMwareServersCache.Add(machine.VirtualMachine.VirtualServer.Name, vmwareServer);
			}

			// These properties link the hosted image back to its managed machine, its scan when
			// present, the owning server name and the server credential's Uid. The VM credential's
			// Uid is added only when one exists.
			var propertyBag = new PropertyBag();
			if (scanMachineId.HasValue)
			{
				propertyBag[VmPropertyConstants.ScanMachineIdPropertyKey] = scanMachineId.Value;
			}
			propertyBag[VmPropertyConstants.MachineSummaryModelIdPropertyKey] = machine.ManagedMachineId;
			propertyBag[CatalogPropertyConstants.DiscoveryFilterName] = vmwareServer.ServerName;
			propertyBag[CatalogPropertyConstants.DiscoveryFilterType] = GroupingType.VMwareServer;
			propertyBag[CatalogPropertyConstants.VirtualServerUidPropertyKey] = serverCredential.Uid;
			if (onlineCredential != null)
			{
				propertyBag[CatalogPropertyConstants.CredentialUidPropertyKey] = onlineCredential.Uid;
			}
			propertyBag[CatalogPropertyConstants.CredentialUserPropertyKey] = credentialUser.SubjectKeyIdentifier;

			var resolvableVMwareHostedImage = new ResolvableVMwareHostedImage(machine.Path, null, machine.Path, machine.ConnectionMethod,
				onlineCredential?.ToCredential(credentialUser), propertyBag);

			// The VM is queued on the server entry, not on the output bag. It reaches resolution
			// through the server that is added after the loop.
			vmwareServer.AddVirtualMachineToResolve(resolvableVMwareHostedImage);
		}

		/// <summary>
		/// Builds a plain machine entry from its IP address, name, domain and DNS name. A null
		/// credential gives a null credential argument and no CredentialUid property.
		/// </summary>
		private static ResolvableEntity ConvertMachine(MachineSummary machine, int? scanMachineId, EnvelopedCmsUserCredential credential, CredentialUser credentialUser)
		{
			var extendedProperties = new PropertyBag();
			if (credential != null)
			{
				extendedProperties[CatalogPropertyConstants.CredentialUidPropertyKey] = credential.Uid;
			}
			extendedProperties[CatalogPropertyConstants.CredentialUserPropertyKey] = credentialUser.SubjectKeyIdentifier;
			extendedProperties[VmPropertyConstants.MachineSummaryModelIdPropertyKey] = machine.ManagedMachineId;

			if (scanMachineId.HasValue)
			{
				extendedProperties[VmPropertyConstants.ScanMachineIdPropertyKey] = scanMachineId.Value;
			}

			return new ResolvableMachine(
				machine.IPAddress,
				machine.MachineName,
				machine.Domain,
				machine.DnsName,
				credential?.ToCredential(credentialUser),
				machine.ConnectionMethod,
				extendedProperties);
		}

		/// <summary>
		/// The constructor receives only path, connection method and credential. The identifying
		/// properties are then written into the workstation's own ExtendedProperties, using the
		/// same keys as ConvertMachine.
		/// </summary>
		private static ResolvableVMwareWorkstation CreateWorkstation(MachineSummary machine, int? scanMachineId, EnvelopedCmsUserCredential virtualCred, CredentialUser credentialUser)
		{
			ResolvableVMwareWorkstation vmwareWorkstation = new ResolvableVMwareWorkstation(
				machine.Path,
				machine.ConnectionMethod,
				virtualCred?.ToCredential(credentialUser));

			vmwareWorkstation.ExtendedProperties[VmPropertyConstants.MachineSummaryModelIdPropertyKey] = machine.ManagedMachineId;
			if (scanMachineId.HasValue)
			{
				vmwareWorkstation.ExtendedProperties[VmPropertyConstants.ScanMachineIdPropertyKey] = scanMachineId.Value;
			}
			if (virtualCred != null)
			{
				vmwareWorkstation.ExtendedProperties[CatalogPropertyConstants.CredentialUidPropertyKey] = virtualCred.Uid;
			}
			vmwareWorkstation.ExtendedProperties[CatalogPropertyConstants.CredentialUserPropertyKey] = credentialUser.SubjectKeyIdentifier;
			return vmwareWorkstation;
		}
	}
}
