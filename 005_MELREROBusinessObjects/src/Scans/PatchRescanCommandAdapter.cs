/*
 * Builds a patch rescan command from a set of deployment rescan models. For each model, its
 * tracking entries become rescan items and its deployment target becomes a serializable resolvable
 * entity. The deployment id, uid and uninstall flag are taken from the model's first tracking
 * entry. The console certificate is opened once for the whole loop and decrypts each stored
 * credential. General scan options, the console's maximum engine operation count and the scan
 * connection timeout complete the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Configuration;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Services.Interfaces.Engines;
using ResolvableEntity = MELRERO.Services.Interfaces.Engines.ResolvableEntity;
using ResolvableMachine = MELRERO.Engines.MachineResolver.ResolvableMachine;
using ResolvableVMwareServer = MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer;
using ResolvableVMwareHostedImage = MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareHostedImage;

namespace MELRERO.BusinessObjects.Scans
{
	public static class PatchRescanCommandAdapter
	{
		public static async Task<PatchRescanCommand> CreateCommandAsync(IReadOnlyCollection<DeploymentRescanModel> rescans,
		                                                                PatchScannerLicenseInfo licenseInfo,
		                                                                CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(rescans, "rescans");
			Argument.NotNull(licenseInfo, "licenseInfo");

			// The general options come from the patch scan adapter, using the given license info.
			PatchGeneralOptions generalOptions = await PatchScanCommandAdapter.CreateGeneralOptionsAsync(null, licenseInfo, cancellationToken).ConfigureAwait(false);
			var machines = new List<RescanMachine>();
			// The certificate is disposed when the using block ends, so every credential
			// decryption must happen inside the loop.
			using (X509Certificate2 consoleCertificate = ConsoleCertificateManager.FindConsoleCertificate())
			{
				foreach (DeploymentRescanModel deploymentRescanModel in rescans)
				{
					// Each tracking entry becomes one rescan item carrying its bulletin, id,
					// service pack, instance, product and KB details.
					IEnumerable<RescanItem> rescanItems = deploymentRescanModel
						.DeploymentTrackingInfoList
						.Select(i => new RescanItem(i.Bulletin, i.Id, i.DeployedServicePackName, i.Instance, i.ProductName, i.KB, i.ServicePackName));

					// Indexing the first tracking entry assumes every model has at least one
					// entry; the first entry's deployment id, uid and uninstall flag stand for the
					// whole machine.
					machines.Add(new RescanMachine(
						             CreateResolvableEntity(deploymentRescanModel, consoleCertificate),
						             rescanItems,
						             deploymentRescanModel.DeploymentTarget.ScanMachineId,
						             deploymentRescanModel.DeploymentTrackingInfoList[0].DeploymentId,
						             deploymentRescanModel.DeploymentTrackingInfoList[0].Uid,
						             deploymentRescanModel.DeploymentTrackingInfoList[0].IsUninstall));
				}
			}

			EnvironmentSettings settings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
			// MachineRegistryConfigurationSettings.ScanConnectionTimeout is read as a number of
			// seconds.
			var timeSpan = TimeSpan.FromSeconds(MachineRegistryConfigurationSettings.ScanConnectionTimeout);
			return new PatchRescanCommand(machines, generalOptions, settings.ConsoleSettings.MaxEngineOperationCount, timeSpan);
		}

		/// <summary>
		/// Produces one of two shapes. A physical machine, or a workstation virtual machine,
		/// becomes a plain resolvable machine. Any other virtual machine becomes a vSphere server
		/// entity with the guest nested inside it.
		/// </summary>
		private static ResolvableEntity CreateResolvableEntity(DeploymentRescanModel deploymentRescanModel, X509Certificate2 consoleCertificate)
		{
			DeploymentTarget deploymentTarget = deploymentRescanModel.DeploymentTarget;
			// The admin credential is used for the plain machine or for the nested guest image.
			Core.Security.Credential credential = EncryptedCredentialAdapter.DecryptToCredential(deploymentRescanModel.AdminCredential, consoleCertificate);

			if (deploymentTarget.VirtualMachine == null || deploymentTarget.VirtualMachine.IsWorkstationVirtualMachine)
			{
				return ResolvableEntity.ToSerializationEntity(new ResolvableMachine(deploymentTarget.IPAddress,
				                                                                    deploymentTarget.Name,
				                                                                    deploymentTarget.Domain,
				                                                                    deploymentTarget.DnsName,
				                                                                    credential,
				                                                                    deploymentTarget.ConnectionMethod,
				                                                                    null));
			}

			// The virtual server's name fills both the name and address arguments, and the
			// certificate thumbprint is looked up by that same name.
			string vSphereServerNameOrIPaddress = deploymentTarget.VirtualMachine.VirtualServer.Name;
			var vSphere =
				new ResolvableVMwareServer(vSphereServerNameOrIPaddress,
				                           vSphereServerNameOrIPaddress,
				                           deploymentRescanModel.FindVirtualServerCertificateThumbprint(vSphereServerNameOrIPaddress),
				                           deploymentTarget.VirtualMachine.VirtualServer.Port,
				                           null,
				                           EncryptedCredentialAdapter.DecryptToCredential(deploymentRescanModel.VirtualInfrastructureCredential, consoleCertificate),
				                           deploymentTarget.ConnectionMethod,
				                           null);

			//The path includes the vm's name on the end
			string path = deploymentTarget.VirtualMachine.Path;
			// The guest image is reached with the admin credential, while the server above uses
			// the separately decrypted virtual infrastructure credential.
			var resolvableHostedImage = new ResolvableVMwareHostedImage(path, null, path, deploymentTarget.ConnectionMethod, credential, null);
			vSphere.AddVirtualMachineToResolve(resolvableHostedImage);
			
			// The server entity, not the guest, is what gets serialized, and the guest travels
			// inside it.
			return ResolvableEntity.ToSerializationEntity(vSphere);
		}
	}
}
