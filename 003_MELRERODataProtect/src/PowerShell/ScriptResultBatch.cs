/*
 * Collects PowerShell script runs and per-machine results in memory, then writes them to the
 * database. AddRun and AddResult de-duplicate scans, runs, machines, platforms, operating systems
 * and virtual machines into concurrent dictionaries keyed by their identities, so repeated entries
 * share one batch instance. RemoveResults takes results back out and prunes any related entity
 * that no remaining result still references. SaveAsync first saves the operating systems, virtual
 * machines, scans and machines, each in its own committed transaction. It then writes runs,
 * results, credentials, machine state, scan statistics and import records in one final
 * transaction.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.PowerShell.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans.DbAccess;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Data.Services.Machines;
using OperatingSystem = MELRERO.Data.Services.Machines.OperatingSystem;

namespace MELRERO.Data.Protect.PowerShell
{
	/// <summary>
	/// Represents an assembly of PowerShell results that needs to be saved to the database.
	/// </summary>
	public sealed class ScriptResultBatch : IPersistableResultBatch
	{
		/// <summary>
		/// Holds the last credential seen per batch machine; only machines given a non-null
		/// credential appear here.
		/// </summary>
		private readonly ConcurrentDictionary<MachineResult, CredentialAccess> _machineCredentials = new ConcurrentDictionary<MachineResult, CredentialAccess>();

		/// <summary>
		/// Holds one machine per name and domain pair, so results for the same machine share one
		/// MachineResult instance.
		/// </summary>
		private readonly ConcurrentDictionary<MachineKey, MachineResult> _machines = new ConcurrentDictionary<MachineKey, MachineResult>();

		private readonly ConcurrentDictionary<OperatingSystem, OperatingSystem> _osLevels = new ConcurrentDictionary<OperatingSystem, OperatingSystem>();

		private readonly ConcurrentDictionary<Platform, Platform> _platforms = new ConcurrentDictionary<Platform, Platform>();

		/// <summary>
		/// Keyed by the caller's result id; these keys become the import-export records written at
		/// the end of SaveAsync.
		/// </summary>
		private readonly ConcurrentDictionary<Guid, ScriptResultPersistModel> _results = new ConcurrentDictionary<Guid, ScriptResultPersistModel>();

		/// <summary>
		/// Keyed by the run's Uid, which is the unique id of its scan.
		/// </summary>
		private readonly ConcurrentDictionary<Guid, ScriptRunPersistModel> _runs = new ConcurrentDictionary<Guid, ScriptRunPersistModel>();

		private readonly ScanBatcher _scanBatcher = new ScanBatcher();

		private readonly VirtualMachineResultBatch _virtualMachineResultBatch = new VirtualMachineResultBatch();

		/// <summary>
		/// Adds the result.
		/// </summary>
		/// <param name="run">The run.</param>
		/// <param name="resultId">The result identifier.</param>
		/// <param name="machine">The machine.</param>
		/// <param name="displayResult">The display result.</param>
		/// <param name="ended">The ended.</param>
		/// <param name="credentialAccess">The credential access.</param>
		/// <returns>
		/// The result that was added to the batch.
		/// </returns>
		public ScriptResultPersistModel AddResult(ScriptRunPersistModel run, Guid resultId, MachineResult machine, string displayResult, DateTime ended, CredentialAccess credentialAccess)
		{
			Argument.NotNull(run, "run");
			Argument.NotNull(machine, "machine");
			// The first machine added for a name and domain stays in the batch; later calls reuse
			// it.
			MachineResult batchMachine = _machines.GetOrAdd(new MachineKey(machine.Name, machine.Domain), machine);
			_virtualMachineResultBatch.MergeOrAddVirtualMachine(batchMachine, batchMachine.VirtualMachine);
			// The reused machine takes the incoming machine's platform, replaced by the batch's
			// shared instance if an equal platform is already present.
			batchMachine.Platform = _platforms.GetOrAdd(machine.Platform, machine.Platform);
			if (credentialAccess != null)
			{
				// A later credential for the same machine replaces the earlier one.
				_machineCredentials.AddOrUpdate(batchMachine, credentialAccess, (MachineResult machineKey, CredentialAccess existingCredential) => credentialAccess);
			}
			if (machine.OperatingSystem != null)
			{
				batchMachine.OperatingSystem = _osLevels.GetOrAdd(machine.OperatingSystem.UniqueId, machine.OperatingSystem);
			}
			// The result refers to the batch machine, not the argument, so later Id changes on the
			// shared machine are seen in PrepareInsert.
			ScriptResultPersistModel scriptResultPersistModel = new ScriptResultPersistModel(run, batchMachine, displayResult, ended);
			// TryAdd leaves an existing entry untouched when the result id is already present, yet
			// the new model is still returned to the caller.
			_results.TryAdd(resultId, scriptResultPersistModel);
			return scriptResultPersistModel;
		}

		/// <summary>
		/// Adds the run.
		/// </summary>
		/// <param name="scan">The scan.</param>
		/// <param name="scriptReference">The script reference.</param>
		/// <param name="ended">The ended.</param>
		/// <param name="executionType">The execution type.</param>
		/// <param name="concurrency">The concurrency.</param>
		/// <returns>The <cref see="ScriptRunPersistModel" /> object that was added.</returns>
		public ScriptRunPersistModel AddRun(ScanResult scan, ScriptReference scriptReference, DateTime ended, ScriptExecutionTypes executionType, int concurrency)
		{
			Argument.NotNull(scan, "scan");
			Argument.NotNull(scriptReference, "scriptReference");
			// The scan is merged first so that runs for the same scan share one ScanResult and
			// therefore one Uid.
			ScriptRunPersistModel scriptRunPersistModel = new ScriptRunPersistModel(_scanBatcher.MergeOrAddScan(scan), scriptReference, ended, executionType, concurrency);
			ScriptRunPersistModel batchRun = _runs.GetOrAdd(scriptRunPersistModel.Uid, scriptRunPersistModel);
			// If the run already existed, its Ended and DisplayResult move forward only when the
			// new Ended is later; for example, 10:00 stays when 09:55 arrives and becomes 10:05
			// when 10:05 arrives. A newly added run is compared with itself and is unchanged.
			batchRun.UpdateState(scriptRunPersistModel);
			return batchRun;
		}

		/// <summary>
		/// Updates the run.
		/// </summary>
		/// <param name="run">The run.</param>
		/// <exception cref="T:System.InvalidOperationException">
		/// Cannot update a script run that has not been added to the result assembly batch.
		/// </exception>
		public void UpdateRun(ScriptRunPersistModel run)
		{
			Argument.NotNull(run, "run");
			if (!_runs.TryGetValue(run.Uid, out var batchRun))
			{
				// Only runs that are already in the batch can be updated, matched by Uid.
				throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.ScriptRunNotInResultBatch_1, run.Uid));
			}
			batchRun.UpdateState(run);
		}

		/// <summary>
		/// Removes the results.
		/// </summary>
		/// <param name="resultIds">The result ids.</param>
		/// <exception cref="T:System.ArgumentNullException">resultIds</exception>
		public void RemoveResults(IEnumerable<Guid> resultIds)
		{
			Argument.NotNull(resultIds, "resultIds");
			// Candidate sets start with everything tied to removed results and are then cut down
			// to what no remaining result uses.
			HashSet<MachineKey> unwantedMachines = new HashSet<MachineKey>();
			HashSet<Guid> unwantedRuns = new HashSet<Guid>();
			HashSet<VirtualMachineModel> unwantedVirtualMachines = new HashSet<VirtualMachineModel>();
			foreach (Guid resultId in resultIds)
			{
				if (_results.TryRemove(resultId, out var removedResult))
				{
					unwantedMachines.Add(removedResult.MachineKey);
					unwantedRuns.Add(removedResult.RunId);
					if (removedResult.VirtualMachineModel != null)
					{
						unwantedVirtualMachines.Add(removedResult.VirtualMachineModel);
					}
				}
			}
			// Virtual servers of removed virtual machines are candidates too; those still hosting
			// a remaining result's machine are taken back out below.
			HashSet<VirtualServerModel> unwantedVirtualServers = new HashSet<VirtualServerModel>(from vm in unwantedVirtualMachines
				where vm.VirtualServer != null
				select vm.VirtualServer);
			// Example: results R1 and R2 both use machine M; removing R1 marks M, then R2 unmarks
			// it, so M stays in the batch.
			foreach (ScriptResultPersistModel remainingResult in _results.Values)
			{
				unwantedMachines.Remove(remainingResult.MachineKey);
				unwantedRuns.Remove(remainingResult.RunId);
				if (remainingResult.VirtualMachineModel != null)
				{
					unwantedVirtualMachines.Remove(remainingResult.VirtualMachineModel);
					unwantedVirtualServers.Remove(remainingResult.VirtualMachineModel.VirtualServer);
				}
			}
			// Operating systems are collected only from machines actually removed, then filtered
			// against the machines that remain.
			HashSet<OperatingSystem> unwantedOperatingSystems = new HashSet<OperatingSystem>();
			foreach (MachineKey machineKey in unwantedMachines)
			{
				_machines.TryRemove(machineKey, out var removedMachine);
				if (removedMachine.OperatingSystem != null)
				{
					unwantedOperatingSystems.Add(removedMachine.OperatingSystem.UniqueId);
				}
				// The credential entry is keyed by the removed machine instance, so it is dropped
				// along with the machine.
				_machineCredentials.TryRemove(removedMachine, out CredentialAccess _);
			}
			unwantedOperatingSystems.ExceptWith((from machine in _machines.Values
				select machine.OperatingSystem).Where((OperatingSystem os) => os != null));
			foreach (OperatingSystem operatingSystem in unwantedOperatingSystems)
			{
				_osLevels.TryRemove(operatingSystem.UniqueId, out OperatingSystem _);
			}
			// Runs that lost all their results are removed, along with any scan no remaining run
			// points to.
			RemoveScans(unwantedRuns);
			_virtualMachineResultBatch.Remove(unwantedVirtualMachines, unwantedVirtualServers);
		}

		/// <summary>
		/// Saves to the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="timeout">The timeout.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>Awaitable task.</returns>
		/// <exception cref="T:System.ArgumentNullException">connectionString</exception>
		public async Task SaveAsync(string connectionString, TimeSpan timeout, CancellationToken cancellationToken)
		{
			Argument.NotNullOrEmpty(connectionString, "connectionString");
			// Operating systems, virtual machines, scans and machines are each committed
			// separately before the final transaction opens, so they stay saved even if a later
			// step fails.
			await SaveOperatingSystemsAsync(connectionString, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await _virtualMachineResultBatch.SaveAsync(connectionString, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await SaveScansAsync(connectionString, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			// Scans and machines are saved before runs and results because PrepareInsert copies
			// ScanResult.Id into the run row and MachineResult.Id into the result row.
			await SaveMachinesAsync(connectionString, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			// Select is deferred, so each run's PrepareInsert only runs when BulkMergeAsync
			// enumerates this sequence.
			IEnumerable<PowerShellRunAccessor> runAccessors = _runs.Values.Select((ScriptRunPersistModel run) => run.PrepareInsert());
			using CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction();
			using (Connection conn = new Connection(connectionString))
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				PowerShellRunPersistManager powerShellRunPersistManager = new PowerShellRunPersistManager(conn);
				await powerShellRunPersistManager.BulkMergeAsync(runAccessors, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				// Results are prepared after the run merge has enumerated the runs, because each
				// result reads its run's Id, which the run's PrepareInsert sets from the scan.
				IEnumerable<PowerShellResultAccessor> resultAccessors = _results.Values.Select((ScriptResultPersistModel result) => result.PrepareInsert());
				PowerShellResultPersistManager powerShellResultPersistManager = new PowerShellResultPersistManager(conn);
				await powerShellResultPersistManager.BulkMergeAsync(resultAccessors, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				await SaveCredentialsAsync(conn, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				// Group measures are produced only for results that carry a machine group name.
				IEnumerable<Protect.Machines.GroupMeasure> groupMeasures = from result in _results.Values
					where !string.IsNullOrEmpty(result.MachineGroupName)
					select new Protect.Machines.GroupMeasure(result.MachineId, result.MachineGroupName, result.Ended);
				await MachineStatisticBatch.UpdateMachineStateAsync(conn, _machines.Values, groupMeasures, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				try
				{
					await ScanResult.UpdateStatisticsAsync(conn, _scanBatcher.ScanResults, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
					DbResultImportExportRepository dbResultImportExportRepository = new DbResultImportExportRepository(conn);
					// One import-export record is added per result key, stamped with the current
					// UTC time and the result's Id.
					await dbResultImportExportRepository.AddAsync(from resultUid in _results.Keys
						select new ResultImportExport(resultUid, ResultDocumentType.PowerShellResults, _results[resultUid].Id, DateTime.UtcNow), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				catch (DuplicateKeyException inner)
				{
					// A duplicate key here is reported as a duplicate result document; the throw
					// skips the commit, so disposing the transaction leaves this final step
					// uncommitted.
					throw new DuplicateResultDocumentException(Resources.DuplicateResultDocument, inner);
				}
				await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		private void RemoveScans(IEnumerable<Guid> unwantedRuns)
		{
			// A scan is dropped only when none of the remaining runs still points to it.
			HashSet<Guid> unwantedScans = new HashSet<Guid>();
			foreach (Guid unwantedRun in unwantedRuns)
			{
				_runs.TryRemove(unwantedRun, out var removedRun);
				unwantedScans.Add(removedRun.ScanResult.UniqueId);
			}
			foreach (ScriptRunPersistModel remainingRun in _runs.Values)
			{
				unwantedScans.Remove(remainingRun.ScanResult.UniqueId);
			}
			_scanBatcher.Remove(unwantedScans);
		}

		/// <summary>
		/// Saves the credentials asynchronous.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>Awaitable task.</returns>
		private async Task SaveCredentialsAsync(Connection connection, CancellationToken cancellationToken)
		{
			// Credential usage is recorded with the Test usage type, and machines whose Id is
			// still -1 are left out.
			await CredentialUsageBatcher.MergeCredentialsAsync(connection, UserCredentialUsageType.Test, (from pair in _machineCredentials
				where pair.Key.Id != -1
				select new CredentialUsageBatcher(pair.Key.Id, pair.Value)).ToArray(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task SaveMachinesAsync(string connectionString, CancellationToken cancellationToken)
		{
			using CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction();
			using Connection conn = new Connection(connectionString);
			await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			// Platforms are written before machines inside the same transaction, since machines
			// reference their platform.
			await Platform.InsertAndSelectAsync(conn, _platforms.Values.ToArray(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await MachineResult.BulkMergeAsync(conn, _machines.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task SaveOperatingSystemsAsync(string connectionString, CancellationToken cancellationToken)
		{
			using CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction();
			using Connection conn = new Connection(connectionString);
			await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await OperatingSystem.BulkMergeAsync(conn, _osLevels.Values, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task SaveScansAsync(string connectionString, CancellationToken cancellationToken)
		{
			using CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction();
			using Connection conn = new Connection(connectionString);
			await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await ScanResult.BulkMergeAsync(conn, _scanBatcher.ScanResults, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			await tx.CommitAsync().ConfigureAwait(continueOnCapturedContext: false);
		}
	}
}
