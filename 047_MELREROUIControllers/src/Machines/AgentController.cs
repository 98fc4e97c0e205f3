/*
 * Pushes agents onto a set of machines under a policy, then follows each install until it
 * finishes, fails or times out. The static factories fetch the default credential and build a
 * controller for either managed machines, which are resolved at install time with VMware
 * Workstation machines split off, or for machines that are already resolved and unmanaged.
 * InstallAsync builds deploy requests, records push-install specs in the repository, and seeds
 * _remainingInstallRequests keyed by activation key. It then opens a duplex WCF channel whose
 * callback instance is this object, subscribes, and queues the deployment data in chunks. Service
 * callbacks and the status monitor's reports then advance or remove entries under
 * _installRequestsContextLock. When the set empties, the monitor is disposed and
 * InstallationComplete is raised, while per-machine progress goes to the sink set by Bind, if any.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Security;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Services.Interfaces.Console.Deployment;
using System.Transactions;
using MELRERO.Branding;
using MachineType = MELRERO.Data.Protect.Machines.MachineType;
using MELRERO.Engines.MachineResolver;
using ResolutionFailure = MELRERO.Engines.MachineResolver.MachineResolutionResult;

namespace MELRERO.UI.Controllers.Machines
{
	/// <summary>
	/// Controller for the agent install view
	/// </summary>
	public sealed class AgentController : IDeploymentStatus, IProgress<IReadOnlyCollection<MonitoredAgentInstallStatus>>, IProgress<MachineDeploymentStatus>, IDisposable
	{
		/// <summary>
		/// Endpoint configuration name for the duplex channel factory built in CreateClient; the
		/// address itself comes from STEnvironment.DeploymentServiceUri.
		/// </summary>
		private const string EndpointConfigurationName = "DeploymentService";

		/// <summary>
		/// Identifies this batch in the subscription, in every queued chunk and in
		/// InstallationComplete; it is fixed per instance, so a second InstallAsync on the same
		/// controller reuses it.
		/// </summary>
		private readonly Guid _deploymentId = Guid.NewGuid();
		/// <summary>
		/// Serializes DisposeInstaller so the channel and factory are released once even if
		/// disposal runs on two threads.
		/// </summary>
		private readonly object _disposeLock = new object();
		/// <summary>
		/// Default credential found by the factory methods. It is used to resolve managed machines,
		/// and as the fallback for unmanaged machines that carry no credential of their own. It may
		/// be null, which SetPasswordForDeployment tolerates.
		/// </summary>
		private readonly EnvelopedCmsUserCredential _backupCredentials;
		/// <summary>
		/// Guards _remainingInstallRequests, which InstallAsync, WCF callbacks and status monitor
		/// reports touch from different threads.
		/// </summary>
		private readonly object _installRequestsContextLock = new object();
		/// <summary>
		/// Non-Workstation machines from the managed constructor; stays empty for the unmanaged
		/// constructor.
		/// </summary>
		private readonly IReadOnlyCollection<Machine> _machines = Array.Empty<Machine>();
		private readonly Policy _policyToApply;
		/// <summary>
		/// Filled only by the unmanaged constructor; when non-empty it takes precedence over
		/// _machines in CreateAgentDeploymentDataAsync.
		/// </summary>
		private readonly IReadOnlyCollection<MachineResolutionResultItem> _resolvedMachines = Array.Empty<MachineResolutionResultItem>();
		private readonly IReadOnlyList<Machine> _workstationMachines = Array.Empty<Machine>();

		/// <summary>
		/// Created lazily by the first CreateClient and reused for later channels until
		/// DisposeInstaller releases it.
		/// </summary>
		private DuplexChannelFactory<IMachineDeployment> _channelFactory;

		/// <summary>
		/// A non-null channel tells DisposeInstaller there is a subscription to undo and a channel
		/// to close.
		/// </summary>
		private IMachineDeployment _deploymentClient;
		private IProgress<MonitoredAgentInstallStatus> _progress;
		private IReadOnlyList<ResolutionFailure> _resolutionFailures = Array.Empty<ResolutionFailure>();
		/// <summary>
		/// Maps each activation key to the highest InstallState seen so far, and removal marks that
		/// request as finished. It stays null until InstallAsync runs, so the Report and Mark
		/// methods assume an install has started.
		/// </summary>
		private Dictionary<Guid, InstallState> _remainingInstallRequests;
		/// <summary>
		/// Every request from the last InstallAsync, including non-unique ones that are never sent;
		/// ReportErrors and SetRemainingInstallErrorState read it.
		/// </summary>
		private IReadOnlyList<AgentDeployRequest> _validAgentInstallRequests = Array.Empty<AgentDeployRequest>();
		/// <summary>
		/// Created in the constructor with this controller as its sink, and set to null once
		/// disposed on batch completion or Dispose.
		/// </summary>
		private AgentStatusMonitor _statusMonitor;
		/// <summary>
		/// Set by OnSubscriptionFailed and checked by InstallAsync right after subscribing, so
		/// nothing is queued without a live subscription.
		/// </summary>
		private bool _subscriptionFailed;

		/// <summary>
		/// Splits the input by machine type. With 5 machines of which 2 are VMware Workstation, 3
		/// go to _machines for resolution and install, and 2 go to _workstationMachines for display
		/// only.
		/// </summary>
		private AgentController(IReadOnlyCollection<Machine> machines, EnvelopedCmsUserCredential backupCredentials, Policy policyToApply)
			: this(backupCredentials, policyToApply)
		{
			Argument.NotNull(machines, nameof(machines));

			_machines = machines
				.Where(m => m.MachineType != MachineType.VMWareWorkstation)
				.AsReadOnlyList();

			_workstationMachines = machines
				.Where(m => m.MachineType == MachineType.VMWareWorkstation)
				.AsReadOnlyList();
		}

		/// <summary>
		/// The items are already resolved, so they are stored as given and later turned straight
		/// into deploy specs without another resolution pass.
		/// </summary>
		private AgentController(IReadOnlyCollection<MachineResolutionResultItem> unmanagedMachines, EnvelopedCmsUserCredential backupCredentials, Policy policyToApply)
			: this(backupCredentials, policyToApply)
		{
			Argument.NotNull(unmanagedMachines, nameof(unmanagedMachines));

			_resolvedMachines = unmanagedMachines;
		}

		/// <summary>
		/// Shared by both constructors, so the status monitor exists before any install starts. It
		/// is built with a ten-second span and the environment's registration and check-in
		/// timeouts.
		/// </summary>
		private AgentController(EnvelopedCmsUserCredential backupCredentials, Policy policyToApply)
		{
			_backupCredentials = backupCredentials;
			_policyToApply = policyToApply;

			_statusMonitor = new AgentStatusMonitor(
				this,
				TimeSpan.FromSeconds(10.0),
				STEnvironment.AgentRegistrationTimeout,
				STEnvironment.AgentCheckInTimeout);
		}

		/// <summary>
		/// Carries failed statuses: one-element lists from monitor reports, ambiguity lists from
		/// ReportErrors, and timed-out leftovers from SetRemainingInstallErrorState.
		/// </summary>
		public event EventHandler<GenericEventArgs<IReadOnlyList<MonitoredAgentInstallStatus>>> AgentInstallError;

		/// <summary>
		/// Raised with _deploymentId whenever CheckBatchComplete finds no remaining requests.
		/// </summary>
		public event EventHandler<GenericEventArgs<Guid>> InstallationComplete;

		/// <summary>
		/// Raised when subscribing fails and also when queuing a chunk fails with a communication
		/// or timeout error.
		/// </summary>
		public event EventHandler<SubscriptionFailedEventArgs> SubscriptionFailed;

		public Guid Id => _deploymentId;

		public string PolicyName => _policyToApply.Name;

		// These items in the collection are persistent
		// We can be on a new instance of the datamodel here than was fetched in the initial view.
		// We require these objects to fetch credentials to connect to the machines again.
		public IReadOnlyList<ResolutionFailure> ResolutionFailures => _resolutionFailures;

		// This collection is for UI display / selection purposes only -- it does not contain enough information to create agents for the machines.
		public IReadOnlyList<Machine> VMwareWorkstationMachines => _workstationMachines;

		/// <summary>
		/// Replaces any earlier sink; Dispose clears it again.
		/// </summary>
		public void Bind(IProgress<MonitoredAgentInstallStatus> progress)
		{
			Argument.NotNull(progress, nameof(progress));

			_progress = progress;
		}

		/// <summary>
		/// Async factory because the default credential lookup is asynchronous and constructors
		/// cannot await.
		/// </summary>
		public static async Task<AgentController> CreateAsync(IReadOnlyCollection<Machine> machines, Policy policy, CancellationToken cancellationToken = default)
		{
			var defaultCredentialSpec = await CredentialController.Create().FindDefaultCredentialAsync(cancellationToken).ConfigureAwait(false);
			return new AgentController(machines, defaultCredentialSpec, policy);
		}

		public static async Task<AgentController> CreateAsync(IReadOnlyCollection<MachineResolutionResultItem> machines, Policy policy, CancellationToken cancellationToken = default)
		{
			var defaultCredentialSpec = await CredentialController.Create().FindDefaultCredentialAsync(cancellationToken).ConfigureAwait(false);
			return new AgentController(machines, defaultCredentialSpec, policy);
		}

		/// <summary>
		/// Counts active Windows agents for this console older than the given version, starting the
		/// query through ThreadingExtensions.RunOnDefaultAsync with the same token.
		/// </summary>
		public static Task<int> FindNumberOfWindowsAgentsOlderThanVersionAsync(Version maximumAgentVersion, CancellationToken cancellationToken)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() => FindNumberOfWindowsAgentsOlderThanVersionInternalAsync(maximumAgentVersion, cancellationToken), cancellationToken);
		}

		/// <summary>
		/// Always installs with the policy given at creation.
		/// </summary>
		public Task InstallOrReinstallAgentsAsync(IProgress<AgentInstallRequestState> progress, CancellationToken cancellationToken = default)
		{
			return InstallAsync(_policyToApply.Uid, progress, cancellationToken);
		}

		// This function is called once we're done waiting for all requests in a contiguous subscription
		// to be acknowledged by the desk, either because the batch is done or they were abandoned.
		public void DeploymentComplete(Guid deployId)
		{
			Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 222).Verbose("Agent install batch completed: {0}.", new object[]{deployId});
			// Any request still tracked below AwaitingAgentContact when the batch ends is reported
			// as failed.
			SetRemainingInstallErrorState();
		}

		/// <summary>
		/// Called when the installer completes a machine with success or failure.
		/// </summary>
		public void DeploymentStatus(MachineDeploymentStatus status)
		{
			// Same path as the IProgress<MachineDeploymentStatus> implementation.
			Report(status);
		}

		/// <summary>
		/// The progress sink is dropped first so that late callbacks during teardown do not reach
		/// it. OnProgressChanged skips reporting when the sink is null.
		/// </summary>
		public void Dispose()
		{
			_progress = null;
			// The installer is torn down before the monitor; both helpers skip fields that are
			// already null, so Dispose can run more than once.
			DisposeInstaller();
			DisposeStatusMonitor();
		}

		// Agent registration timed out or unmanaging the machine for unique constraint failed
		public void Report(IReadOnlyCollection<MonitoredAgentInstallStatus> value)
		{
			// Each status is handled under the lock, and error and completion handlers run while
			// it is held.
			Argument.NotNull(value, nameof(value));

			lock (_installRequestsContextLock) {
				foreach (MonitoredAgentInstallStatus installStatus in value) {
					// Failed statuses skip the dictionary lookup, so they are reported even for a
					// cookie that is no longer tracked; a successful status for an unknown cookie
					// is dropped.
					if (installStatus.HasFailed) {
						var errors = new[] { installStatus };
						OnAgentInstallError(this, GenericEventArgs.Create<IReadOnlyList<MonitoredAgentInstallStatus>>(errors));

						RaiseCompleteIfNecessary(installStatus);
					} else if (_remainingInstallRequests.TryGetValue(installStatus.InstallPackageCookie, out InstallState request)) {
						// State only moves forward: if AwaitingAgentContact is stored, an incoming
						// lower state changes nothing and sends no progress, but a complete status
						// still removes the entry below.
						if (request < installStatus.InstallState) {
							_remainingInstallRequests[installStatus.InstallPackageCookie] = installStatus.InstallState;
							OnProgressChanged(installStatus);
						}

						RaiseCompleteIfNecessary(installStatus);
					}
				}
			}
		}

		/// <summary>
		/// Update from the deployment service regarding the status of a deployment.
		/// </summary>
		/// <remarks>
		/// This function should not touch UI components directly. If it does they will be cross-threaded.
		/// UI updates should cause an event to happen on the creator's thread.
		/// </remarks>
		public void Report(MachineDeploymentStatus value)
		{
			Argument.NotNull(value, nameof(value));

			// Only CompleteSuccess and Failed change tracking; every other state is just forwarded
			// as progress below.
			switch (value.DeploymentState)
			{
				case MachineDeploymentState.CompleteSuccess:
					MarkDeploymentSucceeded(value.MachineId, value.MachineName);
					break;

				case MachineDeploymentState.Failed:
					MarkDeploymentFailed(value.MachineId);
					break;
			}

			OnProgressChanged(new MonitoredAgentInstallStatus(value));
		}

		internal async Task InstallAsync(Guid policyId, IProgress<AgentInstallRequestState> progress, CancellationToken cancellationToken)
		{
			// Building the requests also writes push-install specs to the repository, before
			// anything is sent.
			var allMachines = await CreateAgentDeploymentDataAsync(policyId, cancellationToken).ConfigureAwait(false);

			// Only the managed path returns resolution Results; the unmanaged and empty paths keep
			// the previous failures.
			_resolutionFailures = allMachines.Results != null
				? allMachines.Results.FailedMachines
				: _resolutionFailures;

			_validAgentInstallRequests = allMachines.DeploymentData;

			lock (_installRequestsContextLock) {
				// Rebuilt on every call with all entries Unknown, including requests that
				// FilterValidDeployInput later drops. ToDictionary throws if two requests share an
				// activation key.
				_remainingInstallRequests = _validAgentInstallRequests.ToDictionary(request => request.Configuration.InstallActivationKey,
					request => InstallState.Unknown);
			}

			// The caller sees the full request state, resolution failures included, before any
			// request is sent.
			progress?.Report(allMachines);

			try {
				// Drops requests with no machine name or that were marked not unique.
				AgentDeploymentData[] resolvedAndValidated = FilterValidDeployInput(allMachines.DeploymentData);

				// send the resolved machines for agent install
				if (resolvedAndValidated.Length > 0) {
					// A channel is opened only when there is something to send.
					_deploymentClient = CreateClient();
					SubscribeToDeployment();

					// Subscription precedes queuing; on failure SubscriptionFailed has already
					// been raised, nothing is sent, ReportErrors is skipped, and the finally block
					// still clears passwords.
					if (_subscriptionFailed) {
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 362).Information("Agent deployment service subscription failed. Aborting agent install attempt.");
						return;
					}

					Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 366).Verbose("Agent install batch started: '{0}' with {1} total install requests.", new object[]{_deploymentId, resolvedAndValidated.Length});

					try {
						// For 150 requests the loop sends chunks starting at 0, 64 and 128, of
						// sizes 64, 64 and 22, each awaited in turn. A communication or timeout
						// error stops the remaining chunks, while chunks already sent stay queued.
						const int maxChunkSize = 64;
						for (int i = 0; i < resolvedAndValidated.Length; i += maxChunkSize) {
							// don't overrun the array bounds on the last chunk
							int chunkSize = Math.Min(resolvedAndValidated.Length - i, maxChunkSize);
							var chunk = new AgentDeploymentData[chunkSize];

							Array.Copy(resolvedAndValidated, i, chunk, 0, chunkSize);

							await _deploymentClient.QueueAgentDeploymentAsync(chunk, _deploymentId).ConfigureAwait(false);
							Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 380).Verbose("Successfully issued {0} install requests.", new object[]{chunkSize});
						}
					} catch (CommunicationException ex) {
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 385).Error(ex);
						// Raises SubscriptionFailed without setting _subscriptionFailed, and
						// ReportErrors still runs afterwards.
						OnDeployCommuncationFailed();
					} catch (TimeoutException ex) {
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 392).Error(ex);
						OnDeployCommuncationFailed();
					}
				}
			} finally {
				// Zeroes the clear-text password arrays of all built requests, sent or not, on
				// success, early return or exception.
				foreach (AgentDeployRequest x in allMachines.DeploymentData.Where(item => item.Configuration?.Password != null)) {
					Array.Clear(x.Configuration.Password, 0, x.Configuration.Password.Length);
				}
			}

			// Ambiguous machine names are reported only after queuing has been attempted.
			ReportErrors();
		}

		/// <summary>
		/// Resolves _machines with the backup credential, turns each resolved machine into a spec,
		/// records the specs with a one-day span, and marks every request unique. Machines that
		/// fail to resolve stay in resolveResults, which InstallAsync copies to ResolutionFailures.
		/// </summary>
		private async Task<AgentInstallRequestState> BuildManagedMachineInstallRequestsAsync(Guid policyId, CancellationToken cancellationToken)
		{
			// first resolve all locally managed machines
			var resolvingTask = await TargetMachineResolver.CreateAsync(new TargetMachines(_machines), _backupCredentials, cancellationToken).ConfigureAwait(false);
			var resolveResults = await resolvingTask.ResolveAsync(false, cancellationToken).ConfigureAwait(false);

			AgentDeploySpec[] deploySpecs = resolveResults.ResolvedMachines.Select(AgentDeploySpec.CreateFromManagedMachine).ToArray();

			// Nothing is written to the repository when no machine resolved.
			if (deploySpecs.Length == 0) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 429).Warning("Controller has {0} machines but none could be resolved. No install requests created.", new object[]{_machines.Count});
				return new AgentInstallRequestState(this, resolveResults, Array.Empty<AgentDeployRequest>());
			}

			// The repository result is ignored here, so every managed request is passed true for
			// uniqueness.
			await RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>().AddAsync(
				deploySpecs.Select(spec => spec.PushInstallSpec).ToArray(), policyId, TimeSpan.FromDays(1.0), cancellationToken).ConfigureAwait(false);

			AgentDeployRequest[] validAgentInstallRequestsArray = deploySpecs.Select(spec => spec.ToDeployRequest(true)).ToArray();

			return new AgentInstallRequestState(this, resolveResults, validAgentInstallRequestsArray);
		}

		/// <summary>
		/// Builds specs without resolution, using each machine's own credential or the backup one.
		/// The repository returns specs it cannot identify uniquely by machine name, and those
		/// become non-unique requests that are never sent and are reported by ReportErrors. Results
		/// is null, so ResolutionFailures stays as it was.
		/// </summary>
		private async Task<AgentInstallRequestState> BuildUnmanagedInstallRequestsAsync(Guid policyId, CancellationToken cancellationToken)
		{
			AgentDeploySpec[] deploySpecs = _resolvedMachines.Select(machine => AgentDeploySpec.CreateFromUnmanaged(machine, _backupCredentials)).ToArray();

			var ambiguousInstallRequests = await RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>().AddAsync(
				deploySpecs.Select(deploy => deploy.PushInstallSpec).ToArray(), policyId, TimeSpan.FromDays(1.0), cancellationToken).ConfigureAwait(false);

			// The Contains check below relies on AgentPushInstallSpec equality matching the
			// returned items to the specs passed in.
			var ambiguousRequestSet = new HashSet<AgentPushInstallSpec>();
			foreach (AgentPushInstallSpec item in ambiguousInstallRequests) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 455).Warning("Agent could not be deployed because it could not be uniquely identified by machine name: {0}", new object[]{item.MachineName});
				ambiguousRequestSet.Add(item);
			}

			AgentDeployRequest[] validAgentInstallRequestsArray = deploySpecs.Select(deploySpec => deploySpec.ToDeployRequest(!ambiguousRequestSet.Contains(deploySpec.PushInstallSpec))).ToArray();

			return new AgentInstallRequestState(this, null, validAgentInstallRequestsArray);
		}

		/// <summary>
		/// Emptiness is read under the lock, and the monitor is disposed and InstallationComplete
		/// raised afterwards. Callers from Report and MarkDeploymentFailed already hold the lock,
		/// so in those paths the event still runs with it held.
		/// </summary>
		private void CheckBatchComplete()
		{
			var isComplete = false;

			lock (_installRequestsContextLock) {
				if (_remainingInstallRequests.Count == 0) {
					isComplete = true;
				}
			}

			if (isComplete) {
				DisposeStatusMonitor();
				OnInstallationComplete(this, GenericEventArgs.Create<Guid>(_deploymentId));
			}
		}

		/// <summary>
		/// Unmanaged machines win if present, then managed ones; with neither, an empty state is
		/// returned and InstallAsync sends nothing.
		/// </summary>
		private Task<AgentInstallRequestState> CreateAgentDeploymentDataAsync(Guid policyId, CancellationToken cancellationToken)
		{
			// don't bother resolving machines if we don't have anything locally managed
			if (_resolvedMachines.Count > 0) {
				return BuildUnmanagedInstallRequestsAsync(policyId, cancellationToken);
			}

			if (_machines.Count > 0) {
				return BuildManagedMachineInstallRequestsAsync(policyId, cancellationToken);
			}

			return Task.FromResult(new AgentInstallRequestState(this, null, Array.Empty<AgentDeployRequest>()));
		}

		/// <summary>
		/// InstanceContext(this) makes this object the callback target, so DeploymentStatus and
		/// DeploymentComplete arrive here. The factory is cached, and each call creates a new
		/// channel from it.
		/// </summary>
		private IMachineDeployment CreateClient()
		{
			if (_channelFactory == null) {
				var instanceContext = new InstanceContext(this);
				var deploymentAddress = new EndpointAddress(STEnvironment.DeploymentServiceUri);
				_channelFactory = new DuplexChannelFactory<IMachineDeployment>(instanceContext, EndpointConfigurationName, deploymentAddress);
			}

			return _channelFactory.CreateChannel();
		}

		/// <summary>
		/// Unsubscribes before closing the channel. Communication errors on close are logged and
		/// ignored, so the factory is still disposed and both fields are nulled.
		/// </summary>
		private void DisposeInstaller()
		{
			lock (_disposeLock) {
				if (_deploymentClient != null) {
					UnsubscribeToDeployment();

					try {
						((IDisposable)_deploymentClient).Dispose();
					} catch (CommunicationException ex) {
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 529).Warning("{0}", new object[]{ex});
					}

					_deploymentClient = null;
				}

				if (_channelFactory != null) {
					try {
						((IDisposable)_channelFactory).Dispose();
					} catch (CommunicationException ex) {
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 543).Warning("{0}", new object[]{ex});
					}

					_channelFactory = null;
				}
			}
		}

		/// <summary>
		/// Takes no lock; it runs from CheckBatchComplete and from Dispose.
		/// </summary>
		private void DisposeStatusMonitor()
		{
			if (_statusMonitor != null) {
				_statusMonitor.Dispose();
				_statusMonitor = null;
			}

			Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 562).Verbose("Disposed");
		}

		/// <summary>
		/// Selects the deployment data of the requests that can be deployed.
		/// </summary>
		private static AgentDeploymentData[] FilterValidDeployInput(IEnumerable<AgentDeployRequest> input)
		{
			// Validity is decided by ValidAgentDeploymentData; only the configuration part of each
			// request is sent.
			return input.Where(ValidAgentDeploymentData).Select(data => data.Configuration).ToArray();
		}

		private static Task<int> FindNumberOfWindowsAgentsOlderThanVersionInternalAsync(Version maximumAgentVersion, CancellationToken cancellationToken)
		{
			return RepositoryFactory.Current.CreateInstance<IAgentRepository>()
				.FindNumberOfActiveWindowsAgentsOlderThanVersionAsync(STEnvironment.ConsoleId, maximumAgentVersion, cancellationToken);
		}

		/// <summary>
		/// For a tracked cookie, persists InstallFailure on a best-effort basis and drops the
		/// entry. The completion check runs even when the cookie was unknown.
		/// </summary>
		private void MarkDeploymentFailed(Guid installPackageCookie)
		{
			lock (_installRequestsContextLock) {
				if (_remainingInstallRequests.ContainsKey(installPackageCookie)) {
					try {
						RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>().SetState(installPackageCookie,
								AgentInstallState.InstallFailure);
					} catch (DbAccessLayerException ex) {
						// failure to set this should be OK, the worst that can happen is that we don't monitor an install
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 601).Error(ex, "Failed to set the agent deployment error state.");
					} catch (TransactionException ex) {
						// failure to set this should be OK, the worst that can happen is that we don't monitor an install
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 606).Error(ex, "Failed to set the agent deployment error state.");
					}

					_remainingInstallRequests.Remove(installPackageCookie);
				}

				CheckBatchComplete();
			}
		}

		// it's okay if we lose track of updates after install and do not get to report a "success awaiting contact" event
		private void MarkDeploymentSucceeded(Guid installPackageCookie, string machineName)
		{
			lock (_installRequestsContextLock) {
				// Untracked cookies are ignored, so a success arriving after removal does nothing.
				if (!_remainingInstallRequests.TryGetValue(installPackageCookie, out InstallState request)) {
					return;
				}

				// for scoreboarding, we need to commit success when the deployment wrapper succeeds but not when the agent registers
				if (request < InstallState.AwaitingAgentContact) {
					// Only the first move into AwaitingAgentContact persists success and adds a
					// monitor filter, and repeats are ignored. The entry stays tracked until a
					// later monitor report marked complete removes it through
					// Report(IReadOnlyCollection).
					_remainingInstallRequests[installPackageCookie] = InstallState.AwaitingAgentContact;

					try {
						RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>().SetState(installPackageCookie, AgentInstallState.InstallSuccess);
					} catch (DbAccessLayerException ex) {
						// failure to set this should be OK, the worst that can happen is that we don't monitor an install
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 641).Error(ex, "Failure to set agent deploy status to complete awaiting contact.");
					} catch (TransactionException ex) {
						// failure to set this should be OK, the worst that can happen is that we don't monitor an install
						Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 646).Error(ex, "Failed to set the agent deployment to complete awaiting contact.");
					}

					_statusMonitor.AddFilter(installPackageCookie, machineName);
				}
			}
		}

		private void OnAgentInstallError(object sender, GenericEventArgs<IReadOnlyList<MonitoredAgentInstallStatus>> e)
		{
			// Copy the reference to the delegate locally for effectively immutable across thread boundaries
			EventHandler<GenericEventArgs<IReadOnlyList<MonitoredAgentInstallStatus>>> handler = AgentInstallError;
			handler?.Invoke(sender, e);
		}

		/// <summary>
		/// Same event as OnSubscriptionFailed but leaves _subscriptionFailed unset; used when
		/// queuing fails after a successful subscription.
		/// </summary>
		private void OnDeployCommuncationFailed()
		{
			var args = new SubscriptionFailedEventArgs(Service.AgentDeployment);
			SubscriptionFailed?.Invoke(this, args);
		}

		private void OnInstallationComplete(object sender, GenericEventArgs<Guid> e)
		{
			EventHandler<GenericEventArgs<Guid>> handler = InstallationComplete;
			handler?.Invoke(sender, e);
		}

		private void OnProgressChanged(MonitoredAgentInstallStatus e)
		{
			_progress?.Report(e);
		}

		/// <summary>
		/// We can't connect to deploy through WCF. which means we can't get updates
		/// This may mean that the service isn't running.
		/// We'll end up with ambiguous state for this customer.
		/// We could update the status and end up with false successes/failures
		/// Better to let whomever is awaiting the install proceed as if this is 'all done'.
		/// As of release 3, we cannot leverage the agent topic to monitor agent installs.
		/// </summary>
		private void OnSubscriptionFailed()
		{
			// Read by InstallAsync immediately after SubscribeToDeployment returns.
			_subscriptionFailed = true;
			Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 679).Warning(Resources.ServiceErrorAgentDeploymentInstructions_2, new object[]{Branded.ConsoleServiceDisplayName, PropertiesController.GetApplicationName()});

			var args = new SubscriptionFailedEventArgs(Service.AgentDeployment);
			SubscriptionFailed?.Invoke(this, args);
		}

		/// <summary>
		/// The caller must hold _installRequestsContextLock, as Report does. Removing an unknown
		/// cookie is harmless, but the completion check still runs.
		/// </summary>
		private void RaiseCompleteIfNecessary(MonitoredAgentInstallStatus status)
		{
			if (status.IsComplete) {
				_remainingInstallRequests.Remove(status.InstallPackageCookie);
				CheckBatchComplete();
			}
		}

		/// <summary>
		/// Builds one AmbiguousMachineName status per non-unique request with a localized message
		/// and raises them all in a single event; two clashing requests give one event with two
		/// statuses.
		/// </summary>
		private void ReportErrors()
		{
			MonitoredAgentInstallStatus[] ambiguousInstallRequests = _validAgentInstallRequests
				.Where(request => !request.IsUnique)
				.Select(input => new MonitoredAgentInstallStatus(input.Configuration.InstallActivationKey,
					input.Configuration.MachineName,
					InstallState.AmbiguousMachineName,
					string.Format(CultureInfo.CurrentCulture, Resources.AmbiguousMachineNameErrorMessage_1,
						input.Configuration.MachineName)))
					.ToArray();

			if (ambiguousInstallRequests.Length > 0) {
				OnAgentInstallError(this, GenericEventArgs.Create<IReadOnlyList<MonitoredAgentInstallStatus>>(ambiguousInstallRequests));
			}
		}

		/// <summary>
		/// Reports each tracked request still below AwaitingAgentContact as Failed with the
		/// timeout-or-unknown message. Entries are not removed, and the event is raised after the
		/// lock is released. Requests at AwaitingAgentContact or beyond are left to the status
		/// monitor.
		/// </summary>
		private void SetRemainingInstallErrorState()
		{
			List<MonitoredAgentInstallStatus> status;

			lock (_installRequestsContextLock) {
				if (_remainingInstallRequests.Count == 0) {
					return;
				}

				status = new List<MonitoredAgentInstallStatus>();
				foreach (AgentDeployRequest req in _validAgentInstallRequests) {
					if (_remainingInstallRequests.TryGetValue(req.InstallPackageId, out InstallState state) && state < InstallState.AwaitingAgentContact) {
						var installStatus = new MonitoredAgentInstallStatus(req.InstallPackageId, req.ResolvableName, InstallState.Failed, Resources.AgentInstallTimeoutOrUnknown);
						status.Add(installStatus);
					}
				}
			}

			if (status.Count > 0) {
				OnAgentInstallError(this, GenericEventArgs.Create<IReadOnlyList<MonitoredAgentInstallStatus>>(status.AsReadOnlyList()));
			}
		}

		/// <summary>
		/// Timeout and communication errors become OnSubscriptionFailed; any other exception
		/// propagates into InstallAsync.
		/// </summary>
		private void SubscribeToDeployment()
		{
			try {
				_deploymentClient.SubscribeToDeployment(_deploymentId);
			} catch (TimeoutException timeout) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 751).Error(timeout);
				OnSubscriptionFailed();
			} catch (CommunicationException comm) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 757).Error(comm);
				OnSubscriptionFailed();
			}
		}

		/// <summary>
		/// Errors are only logged so that DisposeInstaller can still close the channel and factory.
		/// </summary>
		private void UnsubscribeToDeployment()
		{
			try {
				_deploymentClient.UnsubscribeToDeployment(_deploymentId);
			} catch (TimeoutException timeout) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 771).Error(timeout);
			} catch (CommunicationException comm) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.cs", 775).Error(comm);
			}
		}

		/// <summary>
		/// Rejects a null request, a null configuration or an empty machine name; otherwise
		/// uniqueness alone decides.
		/// </summary>
		private static bool ValidAgentDeploymentData(AgentDeployRequest configurationWrapper)
		{
			if (string.IsNullOrEmpty(configurationWrapper?.Configuration?.MachineName)) {
				return false;
			}

			return configurationWrapper.IsUnique;
		}

		/// <summary>
		/// Pairs the data sent to the deployment service with the push-install spec recorded in the
		/// repository. InstallActivationKey is set to the spec's Uid, which keys
		/// _remainingInstallRequests, so status cookies are matched by it.
		/// </summary>
		private sealed class AgentDeploySpec
		{
			private readonly AgentDeploymentData _deployData;
			private readonly string _presentationName;
			private readonly AgentPushInstallSpec _pushInstallSpec;

			private AgentDeploySpec(AgentDeploymentData deployData, string presentationName, AgentPushInstallSpec pushInstallSpec)
			{
				_deployData = deployData;
				_presentationName = presentationName;
				_pushInstallSpec = pushInstallSpec;
			}

			internal AgentPushInstallSpec PushInstallSpec => _pushInstallSpec;

			/// <summary>
			/// MachineName comes from the underlying Machine, and the credential only from the
			/// resolution item, with no backup fallback. The password is copied to a clear-text
			/// char array that InstallAsync clears later.
			/// </summary>
			internal static AgentDeploySpec CreateFromManagedMachine(MachineResolutionResultItem machine)
			{
				var platform = new Data.Services.Machines.Platform(
					machine.Platform.OSType, machine.Platform.Architecture, machine.Platform.Distribution, machine.Platform.Version);

				var pushInstallSpec = new AgentPushInstallSpec(machine.MachineName, machine.Domain, platform, machine.MachineGroup, machine.Machine.ConnectionMethod);

				var deployData = new AgentDeploymentData {
					MachineName = machine.Machine.MachineName,
					InstallActivationKey = pushInstallSpec.Uid,
					NameOrAddress = GetNameOrAddressByConnectionMethod(machine),
					Platform = machine.Platform
				};

				if (machine.Credential != null) {
					deployData.User = machine.Credential.UserName;
					using (SecureString secureString = machine.Credential.Password.FromSecureData()) {
						deployData.Password = secureString.ToClearTextCharArray();
					}
				}

				return new AgentDeploySpec(deployData, deployData.MachineName, pushInstallSpec);
			}

			internal static AgentDeploySpec CreateFromUnmanaged(MachineResolutionResultItem machine, EnvelopedCmsUserCredential backupCredential)
			{
				var platform = new Data.Services.Machines.Platform(
					machine.Platform.OSType, machine.Platform.Architecture, machine.Platform.Distribution, machine.Platform.Version);

				var pushInstallSpec = new AgentPushInstallSpec(machine.MachineName, machine.Domain, platform, machine.MachineGroup, machine.Machine.ConnectionMethod);

				var deployData = new AgentDeploymentData {
					InstallActivationKey = pushInstallSpec.Uid,
					NameOrAddress = GetNameOrAddressByConnectionMethod(machine),
					Platform = machine.Platform
				};

				// IP-based filters name the machine by its address. If the address is null, the
				// error is logged and MachineName stays unset, so ValidAgentDeploymentData later
				// rejects the request.
				switch (machine.FilterType) {
					case DiscoveryFilterType.IPAddress:
					case DiscoveryFilterType.IPv6:
					case DiscoveryFilterType.NetworkScan:
					case DiscoveryFilterType.IPRange: {
							if (machine.IPAddress == null) {
								Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.UI.Controllers\\Machines\\AgentController.AgentDeploySpec.cs", 104).Error("DiscoveryFilterType of IP but machine.IPAddress is null.");
							} else {
								deployData.MachineName = machine.IPAddress.ToString();
							}
						}

						break;

					default:
						// Other filter types use the presentation name, the same name later shown
						// in the request.
						deployData.MachineName = machine.PresentationName;
						break;
				}

				SetPasswordForDeployment(machine, deployData, backupCredential);

				return new AgentDeploySpec(deployData, machine.PresentationName, pushInstallSpec);
			}

			/// <summary>
			/// isUnique decides whether FilterValidDeployInput lets this request be sent.
			/// </summary>
			internal AgentDeployRequest ToDeployRequest(bool isUnique)
			{
				return new AgentDeployRequest(_deployData, isUnique, _presentationName);
			}

			private static string GetNameOrAddressByConnectionMethod(MachineResolutionResultItem machine)
			{
				if (machine.Machine.ConnectionMethod == Data.Services.Machines.ConnectionMethod.ServiceTapAgent) {
					return machine.MachineName;
				} else {
					string machineNameOrAddress = machine.IPAddress?.ToString();

					return machineNameOrAddress ?? machine.MachineName;
				}
			}

			/// <summary>
			/// The machine's own credential wins over the backup credential; with neither, User and
			/// Password stay unset.
			/// </summary>
			private static void SetPasswordForDeployment(MachineResolutionResultItem machine, AgentDeploymentData data, EnvelopedCmsUserCredential backupCredential)
			{
				if (machine.Credential != null) {
					data.User = machine.Credential.UserName;
					using (SecureString secureString = machine.Credential.Password.FromSecureData()) {
						data.Password = secureString.ToClearTextCharArray();
					}
				} else if (backupCredential != null) {
					data.User = backupCredential.UserName;
					using (SecureString secureString = backupCredential.ToCredential().Password.FromSecureData()) {
						data.Password = secureString.ToClearTextCharArray();
					}
				}
			}
		}
	}
}
