/*
 * Records the starting state of a new patch deployment. RunAsync turns each deployment entry into
 * a scan-item row, inserts the rows, and writes each row's Id back onto its entry. It then builds
 * machine records from resolved machines, VMware hosted images and container results that carry a
 * scan machine id, encrypting credentials through one shared encrypter, and stores them as
 * Scheduled. FindDefaultCredentialAsync supplies the fallback credential for machines that have
 * none of their own, and FindScheduledTime picks the single time stamped on every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;

namespace MELRERO.Deployment.Protect
{
	internal static class RecordMachineStatus
	{
		internal static async Task RunAsync(WindowsIdentity runAsIdentity,
			IReadOnlyCollection<PatchDeploymentEntry> deploymentEntries,
			Guid deploymentUid,
			Int32 deploymentId,
			DeploymentType installType,
			StageSpecification stageSpecification,
			ExecutionSpecification executionSpecification,
			DiscoveryFilterResult discoveryFilterResult,
			CancellationToken cancellationToken)
		{
			Argument.NotNull(deploymentEntries, "deploymentEntries");

			// Keyed by scan item id so each inserted row can be matched back to its entry;
			// duplicate ids make ToDictionary throw before anything is written.
			Dictionary<Int64, PatchDeploymentEntry> toUpdate = deploymentEntries.ToDictionary(entry => entry.ScanItemId);

			IDeploymentScanItemRepository deploymentScanItemRepository = RepositoryFactory
				.Current.CreateInstance<IDeploymentScanItemRepository>();
			DateTime scheduledTime = FindScheduledTime(
				installType,
				stageSpecification,
				executionSpecification);

			// An entry with no file name is recorded as already Complete with result None, since
			// there is nothing to install; any other entry starts InProgress and Scheduled. The
			// second constructor argument is chosen by the same file-name test.
			DeploymentScanItem[] deploymentScanItems = (from de in deploymentEntries
														select new DeploymentScanItem(String.IsNullOrEmpty(de.FileName) ? DeploymentState.Complete : DeploymentState.InProgress, String.IsNullOrEmpty(de.FileName) ? (Int16)32000 : (Int16)10)
			{
				ScanItemId = de.ScanItemId,
				PatchDeploymentId = deploymentId,
				TargetPath = de.FileName,
				Status = String.IsNullOrEmpty(de.FileName) ? DeploymentResult.None : DeploymentResult.Scheduled,
				ServicePackId = de.ServicePackId,
				ScheduledTime = scheduledTime,
				LastUpdateTime = DateTime.UtcNow
			}).ToArray();

			// An empty entry list returns here, so no machine records are written either.
			if (deploymentScanItems.Length == 0)
			{
				// Zero row should never happen
				return;
			}

			// The insert ignores the caller's token, so a cancellation requested at this point
			// does not stop it.
			await deploymentScanItemRepository
				.AddAsync(deploymentScanItems, CancellationToken.None)
				.ConfigureAwait(false);

			foreach (DeploymentScanItem deploymentScanItem in deploymentScanItems)
			{
				// Reads each item's Id after the insert and stores it on the original entry, so
				// the caller sees the link through the same entry objects it passed in.
				toUpdate[deploymentScanItem.ScanItemId].LinkDeploymentScanItemId = deploymentScanItem.Id;
			}

			var machines = new List<MachineDeployment>(discoveryFilterResult.ResolvableMachineGroups.Count);

			// Looked up once and reused for every machine or hosted image without its own
			// credential; when it is null, such machines get no admin credential.
			MELRERO.Core.Security.Credential defaultCredential = await FindDefaultCredentialAsync(runAsIdentity, cancellationToken).ConfigureAwait(false);

			// One encrypter serves the whole loop, so a credential shared by many machines is
			// encrypted once; disposing it releases the console certificate.
			using (var encrypter = new ServiceCredentialEncrypter())
			{
				foreach (ResolvableMachineGroup resolvableMachineGroup in discoveryFilterResult.ResolvableMachineGroups)
				{
					foreach (ResolvableEntity resolvableEntity in resolvableMachineGroup.ResolvableEntities)
					{
						var vmwareCheck = resolvableEntity as ResolvableVMwareServer;
						// A VMware server yields one record per hosted image rather than one for
						// the server itself, and every image shares the server's encrypted
						// container credential.
						if (vmwareCheck != null)
						{
							EnvelopedCmsCredential serverCredential = encrypter.EncryptRescanCredentials(vmwareCheck.ContainerCredential);
							foreach (ResolvableVMwareHostedImage hostedImage in vmwareCheck.HostedImages)
							{
								var machine = new MachineDeployment(
									deploymentUid,
									hostedImage.ExtendedProperties.SelectValue<Int32>("ScanMachineId"))
								{
									VirtualInfrastructureCredential = serverCredential
								};
								MELRERO.Core.Security.Credential vmCredential = hostedImage.OnlineCredential ?? defaultCredential;
								if (vmCredential != null)
								{
									EnvelopedCmsCredential vmCredentialToUse = encrypter.EncryptRescanCredentials(vmCredential);
									machine.AdminCredential = vmCredentialToUse;
								}
								machines.Add(machine);
							}
						}
						else
						{
							var machine = new MachineDeployment(
								deploymentUid,
								resolvableEntity.ExtendedProperties.SelectValue<Int32>("ScanMachineId"));

							MELRERO.Core.Security.Credential machineCredential = (resolvableEntity.Credential ?? defaultCredential);
							if (machineCredential != null)
							{
								EnvelopedCmsCredential internalCredential = encrypter.EncryptRescanCredentials(machineCredential);
								machine.AdminCredential = internalCredential;
							}
							machines.Add(machine);
						}
					}
				}
			}
			foreach (ContainerResolutionResult containerResult in discoveryFilterResult.ContainerResolutionResults)
			{
				// Only container results that carry a scan machine id produce a record, and these
				// records get no credentials.
				Int32? scanMachineId = containerResult.ExtendedProperties.SelectValue<Int32?>("ScanMachineId", null);
				if (scanMachineId != null)
				{
					var machine = new MachineDeployment(
						deploymentUid,
						containerResult.ExtendedProperties.SelectValue<Int32>("ScanMachineId", 0));
					machines.Add(machine);
				}
			}
			if (machines.Count > 0)
			{
				var machineDeploymentRepository = RepositoryFactory.Current.CreateInstance<IMachineDeploymentRepository>();
				await machineDeploymentRepository.AddInitialDeploymentAndStatusAsync(machines, DeploymentResult.Scheduled, DateTime.UtcNow, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Uses the current user's certificate context when no identity is given, otherwise the
		/// context for that identity; returns null when no default credential is found.
		/// </summary>
		private static async Task<MELRERO.Core.Security.Credential> FindDefaultCredentialAsync(WindowsIdentity runAsIdentity, CancellationToken cancellationToken)
		{
			var credentialFacade = CredentialFacade.Create();
			var userContext = runAsIdentity == null
				? credentialFacade.UserCertificateManagerAdapter.GetCurrent()
				: credentialFacade.UserCertificateManagerAdapter.GetFor(runAsIdentity);
			EnvelopedCmsUserCredential defaultUserCredential = await credentialFacade.SafeFindDefaultCredentialAsync(userContext, cancellationToken).ConfigureAwait(false);
			return defaultUserCredential?.ToCredential(runAsIdentity);
		}

		/// <summary>
		/// A Schedule deployment uses the execution date; otherwise an immediate stage uses the
		/// current local time and any other stage uses its stage date. Reading Value throws when
		/// the chosen date is missing.
		/// </summary>
		private static DateTime FindScheduledTime(DeploymentType installType, StageSpecification stageSpecification, ExecutionSpecification executionSpecification)
		{
			return installType == DeploymentType.Schedule
				? executionSpecification.ExecutionDate.Value
				: stageSpecification.StageType == StageType.Immediately ? DateTime.Now : stageSpecification.StageDate.Value;
		}
	}
}
