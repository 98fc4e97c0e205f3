using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Principal;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Console.Client.Engines;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Roles;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect;
using MELRERO.Licensing.Protect;
using MELRERO.PSModule.Protect.MachineGroups;
using MELRERO.PSModule.Protect.Patches;
using MELRERO.PSModule.Protect.Power;
using IPatchScanMachineRepository = MELRERO.Data.Protect.Patches.IPatchScanMachineRepository;
using PatchScanMachineSummary = MELRERO.Data.Protect.Patches.PatchScanMachineSummary;
using SourceType = MELRERO.Engines.SourceType;

namespace MELRERO.PSModule.Protect
{
	/// <summary>
	/// A proxy class that serves as an intro point to the assembly
	/// </summary>
	internal sealed class Patch : MarshalByRefObject
	{
		/// <summary>
		/// PublicationOnly lets racing threads each compute the role check and keeps the first
		/// result, so the role is read once per proxy instance and later role changes are not seen.
		/// </summary>
		private readonly Lazy<bool> _isInValidSecurityRole = new Lazy<bool>(IsInValidSecurityRoleInternal, LazyThreadSafetyMode.PublicationOnly);

		/// <summary>
		/// Gets a value indicating whether the current user security role is invalid for patching operations
		/// </summary>
		internal bool IsInvalidSecurityRole
		{
			// True for Role.None, ReadOnly and Auditor; any other role is treated as allowed to
			// patch.
			get { return _isInValidSecurityRole.Value; }
		}

		/// <summary>
		/// Provides an infinite time for this service. This ensures the lifetime service for the proxy is infinite.
		/// </summary>
		/// <returns>Nothing.</returns>
		public override object InitializeLifetimeService()
		{
			// This ensures that the client's reference to the object does not expire, in effect making the lifetime of the object infinite.
			// See http://msdn.microsoft.com/en-us/library/ms404280(v = VS.100).aspx#Introduction
			return null;
		}

		internal MachineGroup AddMachineGroup(string name, string? description, string path, ConnectionMethod connectionMethod)
		{
			return MachineGroupApi.AddMachineGroup(name, description, path, connectionMethod);
		}

		internal void AddMachineGroupItem(string name, string?[] endpointNames, Guid credentialUid, bool isExcluded, string? note)
		{
			MachineGroupApi.AddMachineGroupItem(name, endpointNames, credentialUid, isExcluded, note);
		}

		/// <summary>
		/// Only forwards the identifier; no role check is made here.
		/// </summary>
		internal void CancelOperation(Guid operationId)
		{
			Orchestrator.CancelCommand(operationId);
		}

		internal IReadOnlyList<AssessmentOperationStatus> FindAssessmentStatuses(AssessmentSearchFilter filter)
		{
			Argument.NotNull(filter, nameof(filter));

			// Blocks on the async search because this proxy exposes synchronous members across the
			// remoting boundary.
			try
			{
				using var task = FindAssessmentStatusesAsync(filter, CancellationToken.None);
				return task.Result;
			}
			catch (AggregateException ex)
			{
				// Task.Result wraps failures in AggregateException; the inner exception is logged
				// and rethrown with its original stack so callers see the real error type.
				Trace.Out().Error(ex.InnerException);
				ExceptionDispatchInfo.Capture(ex.InnerException!).Throw();
			}

			// Unreachable in practice because the Throw above never returns; it only satisfies the
			// compiler.
			return null;
		}

		internal AssessmentOperationStatus GetAssessmentStatus(Guid operationId, DateTime? startingPoint)
		{
			try
			{
				// Database failures are already turned into a not-found status inside the async
				// call, so only other failures reach the catch.
				using var task = GetAssessmentStatusAsync(operationId, startingPoint, CancellationToken.None);
				return task.Result;
			}
			catch (AggregateException ex)
			{
				Trace.Out().Error(ex.InnerException);
				ExceptionDispatchInfo.Capture(ex.InnerException!).Throw();
			}

			return null;
		}

		internal DeployOperationStatus GetDeployStatus(Guid operationId, DateTime? startingPoint)
		{
			try
			{
				// Database failures come back as a status with null data rather than an exception;
				// an unknown identifier still throws ArgumentException.
				using var task = GetDeployStatusAsync(operationId, startingPoint, CancellationToken.None);

				return task.Result;
			}
			catch (AggregateException ex)
			{
				Trace.Out().Error(ex.InnerException);
				ExceptionDispatchInfo.Capture(ex.InnerException!).Throw();
			}

			return null;
		}

		internal MachineGroup GetMachineGroup(string name)
		{
			return MachineGroupApi.GetMachineGroup(name);
		}

		internal IReadOnlyList<MachineGroup> GetMachineGroups()
		{
			return MachineGroupApi.GetMachineGroups();
		}

		internal PatchGroup GetPatchGroup(string name)
		{
			return PatchGroupApi.GetPatchGroup(name);
		}

		internal IReadOnlyList<PatchGroup> GetPatchGroups()
		{
			return PatchGroupApi.GetPatchGroups();
		}

		internal QueuedOperation QueueDeploy(Guid assessmentUid, string? templateName, DeployInitializationMonitorProxy monitorProxy)
		{
			try
			{
				// The template name is trimmed here so surrounding spaces from script input do not
				// defeat the name lookup.
				using var task = QueueDeployAsync(assessmentUid, templateName?.Trim(), monitorProxy);
				return task.Result;
			}
			catch (AggregateException ex)
			{
				Trace.Out().Error(ex.InnerException);
				ExceptionDispatchInfo.Capture(ex.InnerException!).Throw();
			}

			return null;
		}

		internal void QueuePowerStateDeploy(OperationInput input, PowerStateDeployMonitorProxy monitorProxy)
		{
			PowerStateApi.QueueDeployment(input, monitorProxy);
		}

		internal void QueueWakeOnLan(string[] endpoints, RemotePowerStateMonitorProxy monitorProxy)
		{
			PowerStateApi.QueueWakeOnLan(endpoints, monitorProxy);
		}

		internal void RemoveMachineGroup(string name)
		{
			MachineGroupApi.RemoveMachineGroup(name);
		}

		internal void RemoveMachineGroupItems(string name, IReadOnlyList<string> endpointNames)
		{
			MachineGroupApi.RemoveMachineGroupItems(name, endpointNames);
		}

		internal void SetMachineGroupCredential(string name, Guid credentialUid)
		{
			MachineGroupApi.SetMachineGroupCredential(name, credentialUid);
		}

		internal void StartDownloadPatches(Guid assessmentUid, DeployInitializationMonitorProxy monitorProxy)
		{
			// The monitor is created before the download starts so it can receive progress and the
			// completion continuation.
			var monitor = new DeployInitializationMonitor(
				monitorProxy.OnProgress,
				monitorProxy.OnError);

			try
			{
				// NOTE: This is an extremely dangerous call if you don't know how to use a TaskScheduler properly.
				// The CompletionSource in the Monitor (used with await) hooks into thread state (Thread.CurrentThread).
				// To get this to even work, it MUST be set in the continuation which is running on a *different task*.
				_ = DeploymentWorkflow.DownloadPatchesAsync(
						null,
						null,
						assessmentUid,
						monitor.ToDeployProgress(),
						monitor.CancellationToken)
					.ContinueWith(monitor.OnComplete, TaskScheduler.Current);

				// Attaching happens after the continuation is registered; if anything before this
				// throws, the monitor is disposed because no proxy owns it yet.
				monitorProxy.Attach(monitor);
			}
			catch (Exception)
			{
				// On failure the monitor is disposed here, since it was never handed to the proxy.
				monitor.Dispose();
				throw;
			}
		}

		internal void WaitForAssessmentComplete(
			Guid operationId,
			TimeSpan timeout,
			AssessmentMonitorProxy monitorProxy)
		{
			// The monitor's cancellation token is passed into the wait, so cancelling through the
			// monitor stops the polling.
			var monitor = new AsyncOperationResultMonitor<AssessmentOperationStatus>();

			try
			{
				// NOTE: This is an extremely dangerous call if you don't know how to use a TaskScheduler properly.
				// The CompletionSource in the Monitor (used with await) hooks into thread state (Thread.CurrentThread).
				// To get this to even work, it MUST be set in the continuation which is running on a *different task*.
				_ = WaitForAssessmentCompleteAsync(operationId, timeout, monitor.CancellationToken)
					.ContinueWith(monitor.OnComplete, TaskScheduler.Current);

				monitorProxy.Attach(monitor);
			}
			catch (Exception)
			{
				monitor.Dispose();
				throw;
			}
		}

		internal void WaitForDeploymentComplete(
			Guid operationId,
			TimeSpan timeout,
			DeployMonitorProxy monitorProxy)
		{
			// Same pattern as the assessment wait: the continuation completes the monitor, and the
			// proxy takes ownership once attached.
			var monitor = new AsyncOperationResultMonitor<DeployOperationStatus>();

			try
			{
				// NOTE: This is an extremely dangerous call if you don't know how to use a TaskScheduler properly.
				// The CompletionSource in the Monitor (used with await) hooks into thread state (Thread.CurrentThread).
				// To get this to even work, it MUST be set in the continuation which is running on a *different task*.
				_ = WaitForDeploymentCompleteAsync(operationId, timeout, monitor.CancellationToken)
					.ContinueWith(monitor.OnComplete, TaskScheduler.Current);

				monitorProxy.Attach(monitor);
			}
			catch (Exception)
			{
				monitor.Dispose();
				throw;
			}
		}

		/// <summary>
		/// Throws ArgumentException when no deployment exists for the identifier, so callers fail
		/// fast instead of waiting on an unknown deployment.
		/// </summary>
		private static async Task<DeployCompletionStatus> EnsureInitialDeployStatusAsync(
			Guid operationUid,
			CancellationToken cancellationToken)
		{
			var deploymentStatus = await RepositoryFactory.Current
				.CreateInstance<IPatchDeploymentRepository>()
				.FindCompletionStatusAsync(operationUid, cancellationToken)
				.ConfigureAwait(false);

			if (deploymentStatus == null)
			{
				throw new ArgumentException(
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidDeploymentUniqueIdentifier_1, operationUid),
					nameof(operationUid));
			}

			return deploymentStatus;
		}

		private static async Task<IReadOnlyList<AssessmentOperationStatus>> FindAssessmentStatusesAsync(AssessmentSearchFilter filter, CancellationToken cancellationToken)
		{
			try
			{
				var repository = RepositoryFactory.Current.CreateInstance<IScanRepository>();
				// Filter bounds are converted to UTC before querying; a null bound leaves that
				// side of the range open.
				var fromTime = filter.OnOrAfter?.ToUniversalTime();
				var toTime = filter.OnOrBefore?.ToUniversalTime();

				IReadOnlyList<Scan> operations = await repository.FindAsync(
						filter.Name,
						fromTime,
						toTime,
						null,
						filter.MaxResults,
						ScanType.Assessment,
						filter.SourceType,
						cancellationToken)
					.ConfigureAwait(false);

				// Returns early so the machine summary query is never run with an empty identifier
				// list.
				if (operations.Count == 0)
				{
					return Array.Empty<AssessmentOperationStatus>();
				}

				var ids = operations.Select(operation => operation.Id).ToArray();
				IReadOnlyList<PatchScanMachineSummary> summaries = await RepositoryFactory.Current
					.CreateInstance<IPatchScanMachineRepository>()
					.FindByScanIdsAsync(ids, cancellationToken)
					.ConfigureAwait(false);

				// A lookup yields an empty sequence for scans without summaries, so every
				// operation gets a non-null array.
				var machineSummariesByScanId = summaries.ToLookup(summary => summary.ScanId);

				return operations
					.Select(
						operation => new AssessmentOperationStatus(
							operation,
							null,
							machineSummariesByScanId[operation.Id].ToArray()))
					.ToArray();
			}
			catch (DbAccessLayerException ex)
			{
				// Database errors are logged as warnings and an empty list is returned, so an
				// empty result cannot be told apart from a failed query.
				Trace.Out().Warning("Unable to retrieve assessment statuses. Error {0}", ex);
			}

			// Just return an empty list
			return Array.Empty<AssessmentOperationStatus>();
		}

		private static async Task<PatchDeployTemplate?> FindDeployTemplateAsync(string? templateName)
		{
			var repo = RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>();

			// A null or empty name falls back to the user's configured default template and throws
			// if there is no default.
			if (string.IsNullOrEmpty(templateName))
			{
				// See if there was a default configured by the user
				var defaultTemplate = await repo.FindAsync(UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId, CancellationToken.None)
					.ConfigureAwait(false);
				if (defaultTemplate == null)
				{
					throw new ArgumentException(
						string.Format(CultureInfo.CurrentCulture, Properties.Resources.PleaseProvideDeployTemplateNameOrConfigureDefault));
				}

				return defaultTemplate;
			}

			// Use the provided name (which should be the English name)
			var uniqueName = DataLocalizedResources.FromLocalizedWindowsDeployTemplateName(templateName);
			// Returns null when a named template is not found; QueueDeployAsync turns that null
			// into an ArgumentException.
			return await repo.FindAsync(uniqueName, CancellationToken.None).ConfigureAwait(false);
		}

		private static async Task<AssessmentOperationStatus> GetAssessmentStatusAsync(
			Guid operationUid,
			DateTime? startingPoint,
			CancellationToken cancellationToken)
		{
			try
			{
				var operation = await RepositoryFactory.Current
					.CreateInstance<IScanRepository>()
					.FindAsync(operationUid, cancellationToken)
					.ConfigureAwait(false);

				// We found the operation
				if (operation != null)
				{
					// startingPoint limits the machine summaries to entries at or after that time,
					// passed through as an age cutoff.
					var machineSummaries = await RepositoryFactory.Current
						.CreateInstance<IPatchScanMachineRepository>()
						.FindByScanIdAgeCutoffAsync(operation.Id, startingPoint, cancellationToken)
						.ConfigureAwait(false);

					return new AssessmentOperationStatus(operation, startingPoint, machineSummaries);
				}

				// Check whether the command is pending
				var status = await Orchestrator.GetCommandStatusAsync(operationUid, cancellationToken)
					.ConfigureAwait(false);
				// No scan row yet but the orchestrator knows the command means it is still queued,
				// so a pending status is reported.
				if (status != CommandStatus.None)
				{
					return AssessmentOperationStatus.CreatePendingStatus(operationUid, startingPoint);
				}
			}
			catch (DbAccessLayerException ex)
			{
				Trace.Out().Warning("Unable to retrieve assessment status. Error {0}", ex);
			}

			// We can't find or don't know anything
			return AssessmentOperationStatus.CreateNotFoundStatus(startingPoint);
		}

		private static async Task<DeployOperationStatus> GetDeployStatusAsync(Guid operationUid, DateTime? startingPoint, CancellationToken cancellationToken)
		{
			try
			{
				var deploymentStatus = await EnsureInitialDeployStatusAsync(operationUid, cancellationToken)
					.ConfigureAwait(false);
				var trackingData = await RepositoryFactory.Current
							.CreateInstance<IDeploymentTrackingInfoRepository>()
							.FindDeploymentTrackingModelAsync(operationUid, startingPoint, null, null, true, cancellationToken)
							.ConfigureAwait(false);

				return new DeployOperationStatus(deploymentStatus, startingPoint, trackingData);
			}
			catch (DbAccessLayerException ex)
			{
				Trace.Out().Warning("Unable to retrieve deploy status. Error {0}", ex);
			}

			return new DeployOperationStatus(null, startingPoint, null);
		}

		private static bool IsInValidSecurityRoleInternal()
		{
			var user = SecurityRoles.FindCurrentRole();
			// Read-only, auditor and role-less users are rejected; every other role counts as
			// valid.
			var isInvalid = user == Role.NoAccess || user == Role.ReportOnly || user == Role.Auditor;

			return isInvalid;
		}

		private static async Task<QueuedOperation> QueueDeployAsync(
			Guid assessmentUid,
			string? templateName,
			DeployInitializationMonitorProxy monitorProxy)
		{
			var template = await FindDeployTemplateAsync(templateName)
				.ConfigureAwait(false);
			if (template == null)
			{
				throw new ArgumentException(
					string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidTemplateName_1, templateName));
			}

			// The operation identifier comes from StartDeployment before the deployment actually
			// runs, so it can be returned right away for tracking.
			var operationUid = StartDeployment(assessmentUid, monitorProxy, template);

			// The template name fills both the operation name and the template name fields.
			return new QueuedOperation(template.Name, DateTime.UtcNow, operationUid, template.Name);
		}

		private static Guid StartDeployment(
			Guid assessmentUid,
			DeployInitializationMonitorProxy monitorProxy,
			PatchDeployTemplate template)
		{
			var stageSpecification = new StageSpecification();

			var executionSpecification = new ExecutionSpecification(DeploymentType.Schedule);

			var monitor = new DeployInitializationMonitor(
				monitorProxy.OnProgress,
				monitorProxy.OnError);

			// The identifier is generated here and passed inside the specification so the caller
			// can track the deployment before it exists in the database.
			var uid = Guid.NewGuid();
			try
			{
				// NOTE: This is an extremely dangerous call if you don't know how to use a TaskScheduler properly.
				// The CompletionSource in the Monitor (used with await) hooks into thread state (Thread.CurrentThread).
				// To get this to even work, it MUST be set in the continuation which is running on a *different task*.
				_ = DeploymentWorkflow.QueueDeploymentAsync(
						null,
						new ScanAndDeploySpecification(
							DeployWhat.Patches,
							SourceType.Assessment,
							assessmentUid,
							template.UniqueId,
							uid),
						stageSpecification,
						executionSpecification,
						monitor.ToDeployProgress(),
						null /* don't impersonate */,
						null /* use default credentials */,
						monitor.CancellationToken)
					.ContinueWith(monitor.OnDeployInitComplete, TaskScheduler.Current);

				monitorProxy.Attach(monitor);
			}
			catch (Exception)
			{
				monitor.Dispose();
				throw;
			}

			return uid;
		}

		private static async Task<AssessmentOperationStatus> WaitForAssessmentCompleteAsync(
			Guid operationUid,
			TimeSpan timeout,
			CancellationToken cancellationToken)
		{
			// The second argument is a 10 second interval handed to the completion monitor.
			var monitor = new AssessmentCompletionMonitor(null, TimeSpan.FromSeconds(10));
			var completionStatus = await monitor.WaitForCompletionAsync(operationUid, timeout, cancellationToken)
				.ConfigureAwait(false);

			var assessment = completionStatus.Status;
			// A null status means the wait ended without a scan, so an empty summary array is
			// used.
			var machineSummaries = assessment != null
				? await RepositoryFactory.Current
					.CreateInstance<IPatchScanMachineRepository>()
					.FindByScanIdAgeCutoffAsync(assessment.Id, null, cancellationToken)
					.ConfigureAwait(false)
				: Array.Empty<PatchScanMachineSummary>();

			return new AssessmentOperationStatus(assessment, completionStatus.StartedOn, machineSummaries);
		}

		private static async Task<DeployOperationStatus> WaitForDeploymentCompleteAsync(
			Guid operationUid,
			TimeSpan timeout,
			CancellationToken cancellationToken)
		{
			// Validates the deployment identifier before waiting, so an unknown identifier throws
			// instead of polling until the timeout.
			await EnsureInitialDeployStatusAsync(operationUid, cancellationToken)
				.ConfigureAwait(false);

			var monitor = new DepoyCompletionMonitor();
			var completionStatus = await monitor.WaitForCompletionAsync(operationUid, timeout, cancellationToken)
				.ConfigureAwait(false);

			DeploymentTrackingModel? trackingData = null;
			var deploymentStatus = completionStatus.Status;
			// Tracking data is loaded only when a completion status was returned.
			if (deploymentStatus != null)
			{
				trackingData = await RepositoryFactory.Current
					.CreateInstance<IDeploymentTrackingInfoRepository>()
					.FindDeploymentTrackingModelAsync(operationUid, null, null, null, true, cancellationToken)
					.ConfigureAwait(false);
			}

			return new DeployOperationStatus(deploymentStatus, completionStatus.StartedOn, trackingData);
		}
	}
}
