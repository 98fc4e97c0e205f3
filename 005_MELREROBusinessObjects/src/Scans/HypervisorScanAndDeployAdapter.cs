/*
 * Builds the engine inputs for hypervisor patch scans and deployments and wraps them in command
 * objects. Both public methods validate their arguments and look up the local console identity to
 * form the caller site URI. They then collect the host system names of the given hypervisors, load
 * the supported hypervisor model from the catalog path, and call SetProxyDataAsync to add proxy
 * settings. The deploy path also copies the deployment options, chooses between all missing
 * bulletins and an explicit bulletin list, derives a base download location from the first
 * supported hypervisor's metadata URI, and sets test mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines;
using MELRERO.Engines.Client;
using MELRERO.Services.Interfaces.Engines;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Security;
using SupportedHypervisor = MELRERO.Engines.HypervisorPatch.Data.SupportedHypervisor;

namespace MELRERO.BusinessObjects.Scans
{
	/// <summary>
	/// Represents a type that adapts Hypervisor scan and deploys tasks.
	/// </summary>
	public static class HypervisorScanAndDeployAdapter
	{
		/// <summary>
		/// Host restarts and virtual machine shutdowns are always allowed for a deployment;
		/// restorePowerState only decides whether virtual machines are restarted afterwards.
		/// bulletinIds is read only when bulletinsMissing is false.
		/// </summary>
		public static async Task<HypervisorPatchDeployCommand> CreateDeployCommandAsync(string inventoryServerName,
		                                                                                int inventoryServerWebServicePort,
		                                                                                Credential inventoryServerCredential,
		                                                                                byte[] inventoryCertificateThumbprint,
		                                                                                ICollection<Hypervisor> hypervisors,
		                                                                                bool restorePowerState,
		                                                                                HypervisorBulletinDeploymentOptions deployOptions,
		                                                                                bool bulletinsMissing,
		                                                                                IEnumerable<string> bulletinIds,
		                                                                                Uri receiverLocation,
		                                                                                CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(inventoryServerName, "inventoryServerName");
			Argument.NotNullOrEmpty(hypervisors, "hypervisors");
			Argument.NotNull(deployOptions, "deployOptions");
			Argument.NotNull(receiverLocation, "receiverLocation");

			// The console identity is used only to build the CallerSite URI that goes to the
			// engine.
			ConsoleIdentity consoleIdentity =
				await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
					.FindAsync(STEnvironment.ConsoleId, cancellationToken)
					.ConfigureAwait(false);
			
			// The run-as user name and SID come from the current process environment, not from the
			// inventory server credential.
			var engineInput = new HypervisorPatchDeployDto
			{
				InventoryServerName = inventoryServerName,
				InventoryServerPort = inventoryServerWebServicePort,
				InventoryServerCredential = inventoryServerCredential,
				InventoryCertificateThumbprint = inventoryCertificateThumbprint,
				CallerSite = SiteCreator.CreateFromLocalConsole(consoleIdentity).Uri.ToString(),
				MachineStatusUri = receiverLocation,
				HostSystemNames = hypervisors.Select(hv => hv.HostSystemName).ToArray(),
				SupportedHypervisors = HypervisorScanInputBuilder.BuildHypervisorModelFromCatalog(ProtectCatalog.SupportedHypervisorsPath),
				AllowHostRestart = true,
				AllowVirtualMachineShutdown = true,
				RestartVirtualMachines = restorePowerState,
				DrsFaultAction = deployOptions.DistributedResourceSchedulingFaultAction,
				NonMigrateAction = deployOptions.NonMigrationAction,
				UseDrs = deployOptions.DistributedResourceSchedulingEnabled,
				MigratePoweredOffVirtualMachines = deployOptions.PoweredOffVMMigrationEnabled,
				UserName = EnvironmentExtensions.GetUserName(UserNameFormat.Down_Level_Logon_Name),
				UserSid = EnvironmentExtensions.GetUserSid().ToBinaryForm()
			};

			//Apparently passing in a null value for the key isn't the same as not passing it at all. 
			//So we need to conditionally pass in ProcessAllMissing and BulletinIds.
			await SetProxyDataAsync(engineInput, cancellationToken).ConfigureAwait(false);
			// When bulletinsMissing is true, any bulletinIds argument is ignored.
			if (bulletinsMissing)
			{
				engineInput.ProcessAllMissing = true;
				engineInput.BulletinIds = null;
			}
			else
			{
				engineInput.ProcessAllMissing = false;
				// ToArray enumerates bulletinIds once, so the engine input holds a fixed list
				// rather than a deferred sequence.
				engineInput.BulletinIds = bulletinIds.ToArray();
			}

			//Only set the download base location if we obtained a metadata Uri
			if (engineInput.SupportedHypervisors.Any())
			{
				int lastSlashLocation = engineInput.SupportedHypervisors[0].MetadataUri.OriginalString.LastIndexOfAny("/\\".ToCharArray());
				// A result of -1 (no separator) or 0 (separator is the first character) leaves
				// BaseDownloadLocation unset.
				if (lastSlashLocation > 0)
				{
					engineInput.BaseDownloadLocation = engineInput.SupportedHypervisors[0].MetadataUri.OriginalString.Substring(0, lastSlashLocation + 1);
				}
			}
			
			engineInput.TestMode = QAOverride.FindHypervisorPatchTestMode();
			return new HypervisorPatchDeployCommand(engineInput);
		}

		/// <summary>
		/// Builds the same core input as the deploy path but with no deployment options, bulletin
		/// selection, base download location or test mode.
		/// </summary>
		public static async Task<HypervisorPatchScanCommand> CreateScanCommandAsync(string inventoryServerName,
		                                                                            int inventoryServerWebServicePort,
		                                                                            Credential inventoryServerCredential,
		                                                                            byte[] inventoryCertificateThumbprint,
		                                                                            ICollection<Hypervisor> hypervisors,
		                                                                            Uri receiverLocation,
		                                                                            CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(inventoryServerName, "inventoryServerName");
			Argument.NotNullOrEmpty(hypervisors, "hypervisors");
			Argument.NotNull(receiverLocation, "receiverLocation");

			ConsoleIdentity consoleIdentity =
				await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>()
					.FindAsync(STEnvironment.ConsoleId, cancellationToken)
					.ConfigureAwait(false);

			var engineInput = new HypervisorPatchServiceDto
			{
				InventoryServerName = inventoryServerName,
				InventoryServerPort = inventoryServerWebServicePort,
				InventoryServerCredential = inventoryServerCredential,
				InventoryCertificateThumbprint = inventoryCertificateThumbprint,
				CallerSite = SiteCreator.CreateFromLocalConsole(consoleIdentity).Uri.ToString(),
				MachineStatusUri = receiverLocation,
				HostSystemNames = hypervisors.Select(hv => hv.HostSystemName).ToArray(),
				SupportedHypervisors = HypervisorScanInputBuilder.BuildHypervisorModelFromCatalog(ProtectCatalog.SupportedHypervisorsPath),
				UserName = EnvironmentExtensions.GetUserName(UserNameFormat.Down_Level_Logon_Name),
				UserSid = EnvironmentExtensions.GetUserSid().ToBinaryForm()
			};

			// This call must come after SupportedHypervisors is assigned, because
			// SetProxyDataAsync reads its first entry.
			await SetProxyDataAsync(engineInput, cancellationToken).ConfigureAwait(false);

			return new HypervisorPatchScanCommand(engineInput);
		}

		/// <summary>
		/// Proxy fields are filled only when the console settings say a proxy is used. In that case
		/// the system proxy is checked against the first supported hypervisor's metadata URI;
		/// First() throws InvalidOperationException if the list is empty.
		/// </summary>
		static async Task SetProxyDataAsync(HypervisorPatchServiceDto engineInput, CancellationToken cancellationToken)
		{
			EnvironmentSettings settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
			if (settings.ConsoleSettings.UsesProxy)
			{
				IWebProxy webProxy = WebRequest.GetSystemWebProxy();
				SupportedHypervisor firstSupportedHypervisor = engineInput.SupportedHypervisors.First();
				// If the system proxy bypasses the metadata URI, the proxy host, port and
				// credential are left unset.
				if (!webProxy.IsBypassed(firstSupportedHypervisor.MetadataUri))
				{
					// Only the host and port of the proxy URI are passed on; its scheme and path
					// are dropped.
					Uri proxy = webProxy.GetProxy(firstSupportedHypervisor.MetadataUri);
					engineInput.HostProxyServer = proxy.Host;
					engineInput.HostProxyServerPort = proxy.Port;
					// The proxy credential is the stored credential for the
					// HypervisorClientAccount usage type, looked up through SafeFindAsync.
					var hypervisorclinetAccount = await CredentialFacade
					                                .Create()
					                                .SafeFindAsync(UserCredentialUsageType.HypervisorClientAccount, UserCredentialUsageType.HypervisorClientAccount, cancellationToken)
					                                .ConfigureAwait(false);
					engineInput.HostProxyCredential = hypervisorclinetAccount;
				}
			}
		}
	}
}
