using System;
using System.Collections.Generic;
using System.Security.Principal;

using MELRERO.Core;
using MELRERO.PSModule.Protect.MachineGroups;
using MELRERO.PSModule.Protect.Patches;
using MELRERO.PSModule.Protect.Power;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect
{
	/// <summary>
	/// Static entry point; every call runs against a single shared isolated Patch instance created
	/// on first use.
	/// </summary>
	public static class PatchApiProxy
	{
		public static MachineGroup AddMachineGroup(string name, string description, string path, ConnectionMethod connectionMethod)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.AddMachineGroup(name, description, path, connectionMethod);
		}

		public static void AddMachineGroupItem(string name, string[] endpointNames, Guid credentialUid, bool isExcluded, string note)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.AddMachineGroupItem(name, endpointNames, credentialUid, isExcluded, note);
		}

		public static void CancelOperation(Guid operationId)
		{
			// Cancelling, reading assessment status and queueing a deploy need the process to run
			// as an administrator; the other calls only pass the role check.
			EnsureAdministriveExecutionEnvironment();
			_isolatedPatch.Value.CancelOperation(operationId);
		}

		public static void DownloadMissingPatches(Guid scanUid, DeployInitializationMonitorProxy monitorProxy)
		{
			Argument.NotNull(monitorProxy, "monitorProxy");

			EnsureExecutionEnvironment();

			_isolatedPatch.Value.StartDownloadPatches(scanUid, monitorProxy);
		}

		public static IReadOnlyList<AssessmentOperationStatus> FindAssessmentStatuses(AssessmentSearchFilter filter)
		{
			Argument.NotNull(filter, "filter");

			EnsureExecutionEnvironment();

			return _isolatedPatch.Value.FindAssessmentStatuses(filter);
		}

		public static AssessmentOperationStatus GetAssessmentStatus(Guid operationId)
		{
			EnsureAdministriveExecutionEnvironment();
			// Null starting point asks for status without a time baseline; the overload below
			// supplies one.
			return _isolatedPatch.Value.GetAssessmentStatus(operationId, null);
		}

		public static AssessmentOperationStatus GetAssessmentStatus(Guid operationId, DateTime startingPoint)
		{
			EnsureAdministriveExecutionEnvironment();
			return _isolatedPatch.Value.GetAssessmentStatus(operationId, startingPoint);
		}

		public static DeployOperationStatus GetDeployStatus(Guid operationId)
		{
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.GetDeployStatus(operationId, null);
		}

		public static DeployOperationStatus GetDeployStatus(Guid operationId, DateTime startingPoint)
		{
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.GetDeployStatus(operationId, startingPoint);
		}

		public static MachineGroup GetMachineGroup(string name)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.GetMachineGroup(name);
		}

		public static IReadOnlyList<MachineGroup> GetMachineGroups()
		{
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.GetMachineGroups();
		}

		public static PatchGroup GetPatchGroup(string name)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.GetPatchGroup(name);
		}

		public static IReadOnlyList<PatchGroup> GetPatchGroups()
		{
			EnsureExecutionEnvironment();
			return _isolatedPatch.Value.GetPatchGroups();
		}

		public static QueuedOperation QueueDeploy(Guid scanUid, string templateName, DeployInitializationMonitorProxy monitorProxy)
		{
			Argument.NotNull(monitorProxy, "monitorProxy");

			EnsureAdministriveExecutionEnvironment();

			return _isolatedPatch.Value.QueueDeploy(scanUid, templateName, monitorProxy);
		}

		public static void QueuePowerStateDeploy(Guid credentialReference, string[] endpointNames, string[] machineGroupNames, string templateName, bool useMachineCredential, ConnectionMethod connectionMethod, PowerStateDeployMonitorProxy monitorProxy)
		{
			Argument.NotNull(endpointNames, "endpointNames");
			Argument.NotNull(machineGroupNames, "machineGroupNames");
			Argument.NotNull(templateName, "templateName");
			EnsureExecutionEnvironment();

			var input = new OperationInput(credentialReference, endpointNames, machineGroupNames, Resources.ApiPowerStateDeploy, templateName, useMachineCredential, connectionMethod);
			_isolatedPatch.Value.QueuePowerStateDeploy(input, monitorProxy);
		}

		public static void QueueWakeOnLan(string[] endpoints, RemotePowerStateMonitorProxy monitorProxy)
		{
			Argument.NotNull(monitorProxy, "monitorProxy");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.QueueWakeOnLan(endpoints, monitorProxy);
		}

		/// <summary>
		/// Disposes the shared instance; the next call that ensures the environment creates a fresh
		/// one.
		/// </summary>
		public static void Release()
		{
			lock (_lock)
			{
				if (_isolatedPatch != null)
				{
					_isolatedPatch.Dispose();
					_isolatedPatch = null;
				}
			}
		}

		public static void RemoveMachineGroup(string name)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.RemoveMachineGroup(name);
		}

		public static void RemoveMachineGroupItems(string name, string[] endpointNames)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.RemoveMachineGroupItems(name, endpointNames);
		}

		public static void SetMachineGroupCredential(string name, Guid credentialUid)
		{
			Argument.NotNullOrEmpty(name, "name");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.SetMachineGroupCredential(name, credentialUid);
		}

		public static void WaitForAssessmentOperation(Guid operationId, TimeSpan timeout, AssessmentMonitorProxy monitorProxy)
		{
			Argument.NotNull(monitorProxy, "monitorProxy");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.WaitForAssessmentComplete(operationId, timeout, monitorProxy);
		}

		public static void WaitForDeployOperation(Guid operationId, TimeSpan timeout, DeployMonitorProxy monitorProxy)
		{
			Argument.NotNull(monitorProxy, "monitorProxy");
			EnsureExecutionEnvironment();
			_isolatedPatch.Value.WaitForDeploymentComplete(operationId, timeout, monitorProxy);
		}

		private static void EnsureAdministriveExecutionEnvironment()
		{
			// Administrator membership is checked before the isolated instance is created, so a
			// denied caller never starts it.
			using( var windowsIdentity = WindowsIdentity.GetCurrent() ) {
				var windowsPrincipal = new WindowsPrincipal(windowsIdentity);
				if( !windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator) ) {
					throw new UnauthorizedAccessException(Resources.AdministrativePrivilegeRequired);
				}
			}

			EnsureExecutionEnvironment();
		}

		private static void EnsureExecutionEnvironment()
		{
			// The lock only guards creation. The Value read below happens outside it, so it can
			// overlap with a concurrent Release.
			lock (_lock)
			{
				if (_isolatedPatch == null)
				{
					_isolatedPatch = new Isolated<Patch>();
				}
			}

			// The instance is kept even when the role check fails, so later calls reuse it and
			// fail the same way.
			if ( !_isolatedPatch.Value.IsInvalidSecurityRole )
				return;

			throw new UnauthorizedAccessException( Resources.AccessDeniedByRole );
		}

		private static readonly object _lock = new();

		private static Isolated<Patch> _isolatedPatch;
	}
}
