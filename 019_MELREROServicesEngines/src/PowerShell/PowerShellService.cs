/*
 * Runs a PowerShell script against resolved machines in batches and sends the serialized results
 * to a result sink. InitAsync must run first: it parses the input, sets up the run record, the
 * first pending state, an optional status client and the cancellation source, then checks the
 * engine version. AddMachineAsync deserializes each resolved machine. It logs resolution and
 * credential failures to the run's error file; every other machine is queued into the pending
 * state. CheckQueuesAsync moves the pending state to the active slot and starts a thread-pool
 * worker. The worker runs a MultiMachineJalreNix inside a separate AppDomain, then
 * EngineCompleteAsync sends that batch's results and checks the queues again. Once resolution is
 * complete and nothing is pending, the run ends with post-processing, a final send and domain
 * unload, with _queueLock guarding the shared state throughout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Net;
using MELRERO.Core.Win32;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.PowerShell;
using MELRERO.Engines.PowerShell.Interfaces;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.PowerShell;
using MELRERO.Engines.Serialization;
using MELRERO.Services.Interfaces.Engines;
using MELRERO.Services.Interfaces.Engines.PowerShell;
using MELRERO.Services.Engines.Properties;
using ExtendedProperty = MELRERO.Engines.ResultEntities.ExtendedProperty;
using Platform = MELRERO.Engines.ResultEntities.Platform;
using VMwareServerResolutionResult = MELRERO.Services.Interfaces.Engines.VMwareServerResolutionResult;

namespace MELRERO.Services.Engines.PowerShell
{
    /// <summary>
    ///     Implements Calvavex's PowerShell Script Engine.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Engines/PowerShell")]
    public sealed class PowerShellService : MarshalByRefObject, IPowerShellEngine, IPowerShellCallback, ISponsor, IDisposable
    {
        /// <summary>
        /// Static, so appends from every instance in the process are serialized, not only those of
        /// one run.
        /// </summary>
        private static readonly object _errorFile = new object();
        /// <summary>
        /// Receives each serialized batch written by SendResultsToImporterAsync.
        /// </summary>
        private readonly IResultSink _resultSink;
        /// <summary>
        /// Batch the worker is currently executing, or null when idle; CheckQueuesAsync refuses to
        /// start another batch while it is set.
        /// </summary>
        private PowerShellResultState _activeState;
        /// <summary>
        /// Created in InitAsync; AddMachineAsync, Cancel and the worker dereference it, so
        /// InitAsync must be called before any of them.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;
        private EngineStatus _engineStatus;
        private bool _isPrivilegedRun;
        /// <summary>
        /// Gets one MachineInformation per queued machine and is disposed and nulled in Dispose.
        /// </summary>
        private List<IDisposable> _machinesToDispose = new List<IDisposable>();
        private Uri _machineStatusUri;
        /// <summary>
        /// Collects machines while a batch runs; when a batch starts it becomes _activeState and is
        /// replaced by a fresh state over the same _runResult.
        /// </summary>
        private PowerShellResultState _pendingState;
        /// <summary>
        /// Single-permit semaphore guarding the pending/active swap, the seat-count update and
        /// Cancel; it is not reentrant, so a holder must not wait on it again.
        /// </summary>
        private SemaphoreSlim _queueLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Set by ResolutionCompleteAsync; together with an empty pending state it makes
        /// CheckQueuesAsync end the run.
        /// </summary>
        private bool _resolutionComplete;
        /// <summary>
        /// Counts machines whose resolution failed; it is passed to PrepareBatchImport with every
        /// send.
        /// </summary>
        private int _resolutionErrors;
        /// <summary>
        /// Set only by a failed engine-version check, and makes the end of the run skip
        /// post-processing.
        /// </summary>
        private bool _runAborted;
        private RunInformation _runInformation;
        private string _runName;
        private Result<PowerShellResultDto> _runResult;
        private Guid _runUid;
        private Script _script;
        /// <summary>
        /// Created lazily by CreateJalreNix and reused for later batches and post-processing;
        /// unloaded at the end of the run or in Dispose.
        /// </summary>
        private AppDomain _scriptDomain;
        private IJalreNix _jalreNix;
        /// <summary>
        /// Starts at the input's seat count and drops by each completed batch's machine count,
        /// never below zero.
        /// </summary>
        private int _seatCount;
        private PowerShellStatusClient _statusClient;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PowerShellService" /> class.
        /// </summary>
        /// <param name="resultSink">The result sink channel.</param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="resultSink" /> is <c>null</c>.
        /// </exception>
        public PowerShellService(IResultSink resultSink)
        {
            Argument.NotNull(resultSink, nameof(resultSink));
            _resultSink = resultSink;
            _engineStatus = EngineStatus.Initialized;
        }

        /// <summary>
        ///     Obtains a lifetime service object to control the lifetime policy for this instance.
        /// <returns>
        ///     An object of type <see cref="T:System.Runtime.Remoting.Lifetime.ILease" />
        ///     used to control the lifetime policy for this instance. This is the current lifetime service object
        ///     for this instance if one exists; otherwise, a new lifetime service object initialized
        ///     to the value of the <see langword="LeaseManagerPollTime" /> property.
        /// </returns>
        /// </summary>
        /// <exception cref="T:System.Security.SecurityException">
        ///     The immediate caller does not have infrastructure permission.
        /// </exception>
        public override object InitializeLifetimeService()
        {
            // Registering this instance as sponsor of a freshly created lease makes the runtime
            // call Renewal whenever the lease expires, which keeps the remoted object alive until
            // Dispose unregisters it.
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease != null &&
                lease.CurrentState == LeaseState.Initial)
            {
                lease.Register(this);
            }
            return lease;
        }

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting
        ///     unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Releases everything the run may have created; each field is nulled so a second call
            // skips what was already released.
            if (_cancelTokenSource != null)
            {
                _cancelTokenSource.Dispose();
                _cancelTokenSource = null;
            }
            if (_machinesToDispose != null)
            {
                foreach (IDisposable machine in _machinesToDispose)
                {
                    machine.Dispose();
                }
                _machinesToDispose = null;
            }
            if (_runInformation != null)
            {
                _runInformation.Dispose();
                _runInformation = null;
            }
            if (_jalreNix != null)
            {
                // Detaching the handler stops the JalreNix in the script domain from calling back
                // into this instance.
                _jalreNix.PowerShellStatus -= ProcessStatusMessage;
                _jalreNix = null;
            }
            if (_statusClient != null)
            {
                _statusClient.Dispose();
                _statusClient = null;
            }
            if (_scriptDomain != null)
            {
                // Unloading the domain tears down every object created in it, including the
                // JalreNix and its factory.
                AppDomain.Unload(_scriptDomain);
                _scriptDomain = null;
            }
            if (_queueLock != null)
            {
                _queueLock.Dispose();
                _queueLock = null;
            }
            ((ILease)GetLifetimeService()).Unregister(this);
        }

        /// <summary>
        ///     Adds a machine to the run.
        /// </summary>
        /// <param name="serializedResolvedEntity">The serialized resolved machine.</param>
        public async Task AddMachineAsync(byte[] serializedResolvedEntity)
        {
            // Any failure is traced and rethrown as a FaultException<EngineFault> with a "Server"
            // code, so the remote caller receives a typed fault; the other public entry points do
            // the same.
            try
            {
                Argument.NotNull(serializedResolvedEntity, nameof(serializedResolvedEntity));
                MachineResolutionResult result = CommandSerializer.ParseMessage<MachineResolutionResult>(serializedResolvedEntity);
                // Null on success, so the status client only receives an error object for failed
                // resolutions.
                var resolutionResult = result.Exception == null ? null : new ResolutionResult(result.Exception);
                // Every resolved entity is reported, including failed ones and those arriving
                // after a cancel, before any filtering.
                _statusClient?.OnResolutionResult(_runUid, new StatusMachine(result), resolutionResult);
                // After Cancel, machines are still reported but no longer queued.
                if (_cancelTokenSource.IsCancellationRequested)
                {
                    return;
                }
                var realMachine = result.Machine;
                // Failed resolutions are counted in _resolutionErrors, not in the run's error
                // count; the message names the machine only when one was resolved.
                if (result.Exception != null)
                {
                    _resolutionErrors++;
                    var error = realMachine == null
                                    ? string.Format(CultureInfo.CurrentCulture, Resources.ResolveEntityError_2, result.Exception.Message,
                                                    Environment.NewLine)
                                    : string.Format(CultureInfo.CurrentCulture, Resources.ResolveMachineError_3, realMachine.MachineName,
                                                      result.Exception.Message, Environment.NewLine);
                    AppendToErrorFile(_runInformation.RunErrorFullPath, error);
                    return;
                }
                VMwareServerResolutionResult vmwareResult = result as VMwareServerResolutionResult;
                // A remote machine without credentials is counted as a run error, logged, and
                // reported as a NoCredentials status event through the same handler used for
                // JalreNix events, then dropped.
                if (!realMachine.MachineName.IsLocalMachine() && result.Credential == null)
                {
                    _runInformation.IncrementErrors();
                    var machine = vmwareResult?.HostedMachine;
                    AppendToErrorFile(_runInformation.RunErrorFullPath,
                        string.Format(CultureInfo.CurrentCulture, Resources.CredentialsRequired_2, realMachine.MachineName,
                                                      Environment.NewLine));
                    ProcessStatusMessage(this,
                                         new PowerShellEventArgs(PowerShellEventType.NoCredentials, realMachine, machine,
                                                                 _runInformation.RunId, _runName, realMachine.MachineName,
                                                                 Resources.NoCredentials));
                    return;
                }
                // A VMware resolution carries the hosted virtual machine, which is stored
                // alongside the real machine.
                MachineInformation machineInfo = vmwareResult == null
                                                     ? new MachineInformation(realMachine)
                                                     : new MachineInformation(realMachine, vmwareResult.HostedMachine);
                // Tracked for disposal before credentials are applied, so it is disposed even if
                // later steps throw.
                _machinesToDispose.Add(machineInfo);
                if (result.Credential != null)
                {
                    // A domainless or "." account is qualified with the target machine's name; for
                    // example, domain "." and user "admin" on machine SRV01 become "SRV01\admin",
                    // while an account with a real domain keeps its full user name.
                    WindowsAccount account = WindowsAccount.Parse(result.Credential.UserName);
                    string userName;
                    if (string.IsNullOrEmpty(account.Domain) || account.Domain == ".")
                    {
                        userName = string.Format(CultureInfo.InvariantCulture, @"{0}\{1}", realMachine.MachineName, account.UserName);
                    }
                    else
                    {
                        userName = result.Credential.UserName;
                    }
                    machineInfo.SetCredentials(userName, result.Credential.Password);
                }
                // The lock spans adding to the pending state and checking the queues so a batch
                // swap cannot interleave; CheckQueuesAsync is passed false because the lock is
                // already held.
                _queueLock.Wait();
                try
                {
                    CreateAndLinkMachineResult(realMachine, machineInfo, "Queued");
                    await CheckQueuesAsync(false).ConfigureAwait(true);
                }
                finally
                {
                    _queueLock.Release();
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw new FaultException<EngineFault>(new EngineFault { Description = ex.Message }, "PowerShell error",
                                                                new FaultCode("Server"));
            }
        }

        /// <summary>
        ///     Cancels this instance.
        /// </summary>
        public void Cancel()
        {
            try
            {
                _queueLock.Wait();
                try
                {
                    // Canceling is later turned into Canceled by EngineCompleteAsync or
                    // CheckQueuesAsync.
                    _engineStatus = EngineStatus.Canceling;
                    // The token is seen by AddMachineAsync and the worker before a batch starts; a
                    // JalreNix already running is canceled directly.
                    _cancelTokenSource.Cancel();
                    _jalreNix?.Cancel();
                }
                finally
                {
                    _queueLock.Release();
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw new FaultException<EngineFault>(new EngineFault { Description = ex.Message }, "PowerShell error",
                                                      new FaultCode("Server"));
            }
        }

        /// <summary>
        ///     Gets the status.
        /// </summary>
        /// <returns>The status.</returns>
        public EngineStatus GetStatus()
        {
            return _engineStatus;
        }

        /// <summary>
        ///     Initializes the engine.
        /// </summary>
        /// <param name="runUid">The run UID.</param>
        /// <param name="runName">The run name.</param>
        /// <param name="serializedEngineInput">The serialized engine input.</param>
        /// <returns>
        ///     The run UID.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="serializedEngineInput" /> is <c>null</c>.
        /// </exception>
        public async Task<Guid> InitAsync(Guid runUid, string runName, byte[] serializedEngineInput)
        {
            try
            {
                Argument.NotNull(serializedEngineInput, nameof(serializedEngineInput));
                ScriptEngineInput input = CommandSerializer.ParseMessage<ScriptEngineInput>(serializedEngineInput);
                // A fresh source per run, created before anything else can check it.
                _cancelTokenSource = new CancellationTokenSource();
                _runUid = runUid;
                _runName = runName;
                // IsFirstBatch stays true until the first batch completes in EngineCompleteAsync.
                _runInformation = input.RunInformationData.ToRunInformation();
                _runInformation.IsFirstBatch = true;
                _seatCount = input.SeatCount;
                _isPrivilegedRun = input.IsPrivilegedRun;
                _script = ScriptFile.GetScriptFromString(input.RawScript);
                _machineStatusUri = input.MachineStatusUri;
                _resolutionErrors = 0;
                _resolutionComplete = false;
                // CreateRun reads _script and _runInformation, so they must be set first; the
                // pending state wraps this run record.
                _runResult = CreateRun(input);
                _pendingState = new PowerShellResultState(_runResult);
                if (_machineStatusUri != null)
                {
                    // Created only when a status URI is supplied; every later use tolerates null.
                    _statusClient = new PowerShellStatusClient(_machineStatusUri);
                }
                // If the version check fails, it ends the run through ResolutionCompleteAsync and
                // then throws, which the catch below turns into a fault.
                _engineStatus = EngineStatus.Running;
                await CheckEngineVersionAsync().ConfigureAwait(true);
                return _runUid;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw new FaultException<EngineFault>(new EngineFault { Description = ex.Message }, "PowerShell error",
                                                      new FaultCode("Server"));
            }
        }

        /// <summary>
        ///     Called when engine resolution has completed.
        /// </summary>
        /// <returns>The entity count.</returns>
        public async Task<int> ResolutionCompleteAsync(int entityCount)
        {
            try
            {
                // Marks resolution done and checks the queues with the lock taken; if no batch is
                // active and nothing is pending, the run ends here, otherwise EngineCompleteAsync
                // ends it later.
                _resolutionComplete = true;
                await CheckQueuesAsync(true).ConfigureAwait(true);
                // The count is returned unchanged.
                return entityCount;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw new FaultException<EngineFault>(new EngineFault { Description = ex.Message }, "PowerShell error",
                                                      new FaultCode("Server"));
            }
        }

        /// <summary>
        ///     Gets the information.
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <returns>
        ///     The available seat count.
        /// </returns>
        public int GetInformation(InformationRequestType requestType)
        {
            // Both answers are ints, so the privileged flag is encoded as 1 or 0.
            switch (requestType)
            {
                case InformationRequestType.SeatCount:
                    return _seatCount;
                case InformationRequestType.IsPrivilegedRun:
                    return _isPrivilegedRun ? 1 : 0;
                default:
                    // Any other request type throws.
                    throw new ArgumentOutOfRangeException(nameof(requestType), requestType, string.Empty);
            }
        }

        /// <summary>
        /// Sponsor callback: every time the lease expires it is renewed for two minutes.
        /// </summary>
        public TimeSpan Renewal(ILease lease)
        {
            return TimeSpan.FromMinutes(2);
        }

        private static void AppendToErrorFile(string path, string output)
        {
            // The directory is created first because AppendAllText does not create missing
            // directories.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            lock (_errorFile)
            {
                File.AppendAllText(path, output);
            }
        }

        private async Task CheckEngineVersionAsync()
        {
            // Compares the version of the assembly holding MultiMachineJalreNix with the script's
            // minimum; for example, engine 2.1 against a script minimum of 2.3 aborts the run.
            Version currentEngineVersion = Assembly.GetAssembly(typeof(MultiMachineJalreNix)).GetName().Version;
            if (currentEngineVersion < _script.MinimumEngineVersion)
            {
                // The flag is set before ResolutionCompleteAsync so post-processing is skipped,
                // and the message becomes the run result that the final send carries.
                _runAborted = true;
                string message = string.Format(CultureInfo.CurrentCulture, Resources.NewerScriptEngineRequired_2,
                                               _script.MinimumEngineVersion, currentEngineVersion);
                _runInformation.RunResult = message;
                // With no machines queued yet, this ends the run and sends results before the
                // exception is thrown.
                await ResolutionCompleteAsync(0).ConfigureAwait(false);
                throw new InvalidOperationException(message);
            }
        }

        private async Task CheckQueuesAsync(bool useLock)
        {
            // Callers that already hold the semaphore pass false; waiting again on the same
            // single-permit semaphore would block forever.
            if (useLock)
            {
                _queueLock.Wait();
            }
            try
            {
                // While a batch runs, new machines stay pending until EngineCompleteAsync checks
                // the queues again.
                if (_activeState != null)
                {
                    // only checking queue
                    return;
                }
                // The end-of-run branch: resolution is finished, no batch is active and nothing is
                // pending.
                if (_resolutionComplete &&
                    !_pendingState.AreMachinesAvailable)
                {
                    // nothing running and nothing left to run, end
                    try
                    {
                        if (!_runAborted)
                        {
                            // don't run post-process if we couldn't complete execution.
                            RunPostProcessing();
                        }
                        // The status client is told the run completed and released before the
                        // final send.
                        if (_statusClient != null)
                        {
                            _statusClient.OnComplete();
                            _statusClient.Dispose();
                            _statusClient = null;
                        }
                        // The pending state is sent as the last batch, together with the run
                        // result and the resolution error count.
                        await SendResultsToImporterAsync(_pendingState, CancellationToken.None).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    finally
                    {
                        // Cleanup runs even if post-processing or the send fails, so the domain is
                        // always unloaded here.
                        if (_jalreNix != null)
                        {
                            _jalreNix.PowerShellStatus -= ProcessStatusMessage;
                            _jalreNix = null;
                        }
                        if (_scriptDomain != null)
                        {
                            AppDomain.Unload(_scriptDomain);
                            _scriptDomain = null;
                        }
                        // Canceling or Canceled ends as Canceled; any other status ends as
                        // Finished.
                        _engineStatus = _engineStatus == EngineStatus.Canceling || _engineStatus == EngineStatus.Canceled
                                            ? EngineStatus.Canceled
                                            : EngineStatus.Finished;
                    }
                    return;
                }
                // Starts a batch: the pending state becomes active, a new pending state takes its
                // place, and the worker is queued. The lock is released before the worker touches
                // the active state.
                if (_pendingState.AreMachinesAvailable)
                {
                    _activeState = _pendingState;
                    _pendingState = new PowerShellResultState(_runResult);
                    ThreadPool.QueueUserWorkItem(RunPowerShellEngine);
                }
            }
            finally
            {
                if (useLock)
                {
                    _queueLock.Release();
                }
            }
        }

        private void CreateAndLinkMachineResult(RealMachine realMachine, MachineInformation machineInfo, string displayResult)
        {
            // Each queued machine gets its own result entry with a new Id and the given display
            // text, for example "Queued".
            var headerResult = new PowerShellResultDto
                                   {
                                       Ended = DateTime.UtcNow,
                                       Id = Guid.NewGuid(),
                                       ServerTypeMask = (int)realMachine.ServerTypes,
                                       DisplayResult = displayResult,
                                       ResultFolder = machineInfo.FolderName,
                                       MachineGroupName = realMachine.ExtendedProperties.SelectValue<string>("MachineGroupName", null),
                                       Machine =
                                           MachineResultFromRealMachine(realMachine)
                                   };
            PowerShellResultDto machineResult = headerResult;
            // Only machines hosted through VMware carry virtual-machine details in their result.
            if (machineInfo.VirtualMachine != null)
            {
                machineResult.Machine.VirtualMachine = new VirtualMachine(machineInfo.VirtualMachine.ServerName,
                                                                          machineInfo.VirtualMachine.Port,
                                                                          machineInfo.VirtualMachine.InventoryPath);
            }
            machineResult.ExtendedProperties = ExtendedProperty.FromPropertyBag(realMachine.ExtendedProperties);
            // Guid.Empty when the machine has no CredentialUid property.
            machineResult.CredentialUid = realMachine.ExtendedProperties.SelectValue("CredentialUid", Guid.Empty);
            // Machines always go into the pending state, never straight into the active batch.
            _pendingState.AddMachine(machineInfo, machineResult);
        }

        private Result<PowerShellResultDto> CreateRun(ScriptEngineInput input)
        {
            // The run record is stamped as both started and ended now; the context user and its
            // SID identify who ran the engine.
            Result<PowerShellResultDto> run = new Result<PowerShellResultDto>
                                                  {
                                                      Id = _runUid,
                                                      Ended = DateTime.UtcNow,
                                                      FriendlyName = _runName,
                                                      DataVersion = input.ScriptVersion,
                                                      ResultType = ResultType.PowerShell,
                                                      OriginatorSite = new ResultsOriginator
                                                                           {
                                                                               ContextUser = EnvironmentExtensions.GetUserName(UserNameFormat.SamCompatible),
                                                                               ExtendedProperties
                                                                                       =
                                                                               		new[]
                                                                                       	{
                                                                                       		new ExtendedProperty(
                                                                                       			"ContextUserSid",
                                                                                       			EnvironmentExtensions.GetUserSid().Value)
                                                                                       	},
                                                                               Uri =
                                                                                   input.CallerSite
                                                                           },
                                                      Started = DateTime.UtcNow
                                                  };
            // Run-level properties always include script identity, execution types, concurrency,
            // the placeholder display result and the run directory; TemplateName and Parameters
            // are added only when non-null.
            var extendedProperties = new List<ExtendedProperty>
                                                                       {
                                                                           new ExtendedProperty("ScriptId", _script.Uid),
                                                                           new ExtendedProperty("ScriptName", _script.Name),
                                                                           new ExtendedProperty("ExecutionTypes",
                                                                                                (int)_runInformation.ExecutionType),
                                                                           new ExtendedProperty("Concurrency",
                                                                                                _runInformation.MaxThreads),
                                                                           new ExtendedProperty("DisplayResult", "Unknown"),
                                                                           new ExtendedProperty("ResultFolder",
                                                                                                _runInformation.RunDirectory)
                                                                       };
            if (_runInformation.TemplateName != null)
            {
                extendedProperties.Add(new ExtendedProperty("TemplateName", _runInformation.TemplateName));
            }
            if (_runInformation.Parameters != null)
            {
                extendedProperties.Add(new ExtendedProperty("Parameters", _runInformation.Parameters));
            }
            run.ExtendedProperties = extendedProperties.ToArray();
            return run;
        }

        private void CreateJalreNix(IEnumerable<MachineInformation> machines)
        {
            if (_scriptDomain == null)
            {
                // The domain name embeds the time of day in constant format, e.g.
                // "ScriptDomain_13:45:07.1234567".
                _scriptDomain = AppDomain.CreateDomain(string.Format(CultureInfo.InvariantCulture, "ScriptDomain_{0:c}", DateTime.UtcNow.TimeOfDay));
                var type = typeof(TraceInjector);
                // Builds a TraceInjector inside the new domain through its non-public constructor,
                // handing it this domain's listeners so script-domain tracing reaches them.
                _scriptDomain.CreateInstance(type.Assembly.FullName, type.FullName, true, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[]
                               {
                                   new TraceSource2("ST.Services.Engines").Listeners.OfType<TraceListener2>().ToArray()
                               }, null, null);
            }
            Type jalreNixFactoryType = typeof(JalreNixFactory);
            // The factory is created inside the script domain and unwrapped to a proxy, so the
            // JalreNix it creates also lives there.
            var jalreNixCreator = (JalreNixFactory)_scriptDomain.CreateInstanceAndUnwrap(jalreNixFactoryType.Assembly.FullName,
                                                                                                 jalreNixFactoryType.FullName);
            Type jalreNixType = typeof(MultiMachineJalreNix);
            // A null machine list is passed through as null for post-processing; otherwise a list
            // copy is passed. Passing this lets the JalreNix call back across the domain boundary,
            // which MarshalByRefObject allows.
            object[] args = new object[]
                                {
                                    _runInformation,
                                    _script,
                                    machines == null ? null : machines.ToList(),
                                    this
                                };
            // The assembly is identified to the factory by the file name taken from its code base.
            _jalreNix = jalreNixCreator.Create(Path.GetFileName(jalreNixType.Assembly.CodeBase), jalreNixType.FullName, args);
        }

        private async Task EngineCompleteAsync(CancellationToken cancellationToken)
        {
            try
            {
                Trace.Out().Verbose("Ending batch and sending results.");
                // Every batch after the first is sent with IsFirstBatch false.
                _runInformation.IsFirstBatch = false;
                // Cancellation of the send is swallowed so the bookkeeping below still runs.
                await SendResultsToImporterAsync(_activeState, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Only Canceling becomes Canceled; any other status is reset to Running.
                _engineStatus = _engineStatus == EngineStatus.Canceling
                                    ? EngineStatus.Canceled
                                    : EngineStatus.Running;
            }
            // Waits without a token so the seat count and active slot are always updated.
            await _queueLock.WaitAsync(CancellationToken.None).ConfigureAwait(false);
            try
            {
                // For example, 10 seats and a batch of 4 leave 6; a batch of 12 leaves 0.
                _seatCount = Math.Max(0, _seatCount - _activeState.Machines.Count());
                _activeState = null;
            }
            finally
            {
                _queueLock.Release();
            }
            // After a cancel, the queues are checked again only once resolution has completed, so
            // the run can still end.
            if (_engineStatus != EngineStatus.Canceled || _resolutionComplete)
            {
                // The lock was released above, so CheckQueuesAsync takes it again itself.
                await CheckQueuesAsync(true).ConfigureAwait(false);
            }
        }

        private static Machine MachineResultFromRealMachine(RealMachine realMachine)
        {
            // A missing IP address is stored as IPAddress.None's bytes; OS details are blank and
            // type and language are left unknown.
            return new Machine
                       {
                           Address = (realMachine.IPAddress ?? System.Net.IPAddress.None).GetAddressBytes(),
                           NetBiosDomain = realMachine.DomainName,
                           DnsName = realMachine.FullyQualifiedDomainName,
                           FirstDiscovered = DateTime.UtcNow,
                           LanguageLcid = 0,
                           MachineType = MachineType.Unknown,
                           NetBiosName = realMachine.MachineName,
                           OperatingSystemName = string.Empty,
                           OperatingSystemServicePackLevel = string.Empty,
                           Platform =
                               new Platform
                                   {
                                       Architecture = (byte)realMachine.Platform.Architecture,
                                       OSType =
                                           (byte)realMachine.Platform.OSType,
                                       Distribution =
                                           realMachine.
                                           Platform.
                                           Distribution,
                                       PlatformVersion =
                                           realMachine.
                                           Platform.
                                           Version
                                   }
                       };
        }

        private void ProcessStatusMessage(object sender, PowerShellEventArgs e)
        {
            // Forwards JalreNix status events, and the NoCredentials event raised in
            // AddMachineAsync, to the status client when one exists.
            ScriptStatusMessage message = new ScriptStatusMessage(e.Result);
            _statusClient?.OnStatus(_runUid, new StatusMachine(e.RealMachine, e.VirtualMachine), message);
        }

        private void RunPostProcessing()
        {
            // Post-processing reports Running; CheckQueuesAsync sets the final status after it
            // returns.
            _engineStatus = EngineStatus.Running;
            // The previous JalreNix is detached before being replaced so it stops calling back.
            if (_jalreNix != null)
                _jalreNix.PowerShellStatus -= ProcessStatusMessage;
            // A null machine list creates the post-processing JalreNix, reusing the existing
            // script domain if one is still loaded.
            CreateJalreNix(null);
            
            if (_jalreNix != null)
            {
                _jalreNix.PowerShellStatus += ProcessStatusMessage;
                _jalreNix.Run();
            }
        }

        #region Worker Methods

        /// <summary>
        /// Matches the thread pool's callback signature; exceptions are caught here because an
        /// async void method cannot pass them back to its caller.
        /// </summary>
        private async void RunPowerShellEngine(object state)
        {
            try
            {
                await RunPowerShellEngineAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
            }
        }

        private async Task RunPowerShellEngineAsync()
        {
            if (_activeState == null)
            {
                throw new InvalidOperationException(Resources.NoMachinesToOperateOn);
            }
            // If canceled before starting, the batch is skipped but still completed, so its
            // results are sent and the active slot is freed.
            if (_cancelTokenSource.IsCancellationRequested)
            {
                await EngineCompleteAsync(CancellationToken.None).ConfigureAwait(false);
                return;
            }
            Trace.Out().Verbose("Starting batch with {0} machines.", _activeState.Machines.Count());
            try
            {
                _engineStatus = EngineStatus.Running;
                try
                {
                    // The handler is attached after creation and before Run, so every status event
                    // raised during the run reaches ProcessStatusMessage.
                    CreateJalreNix(_activeState.Machines);
                    _jalreNix.PowerShellStatus += ProcessStatusMessage;
                    _jalreNix.Run();
                }
                catch (OperationCanceledException)
                {
                    Trace.Out().Information("Canceled.");
                }
                catch (TypeLoadException tle)
                {
                    // Type-load and domain-unload failures mark the batch Canceling, so
                    // EngineCompleteAsync records it as Canceled.
                    _engineStatus = EngineStatus.Canceling;
                    Trace.Out().Error(tle);
                }
                catch (AppDomainUnloadedException adue)
                {
                    _engineStatus = EngineStatus.Canceling;
                    Trace.Out().Error(adue);
                }
            }
            finally
            {
                // Runs for every outcome, including uncaught exceptions, so results are sent and
                // the next batch can start.
                await EngineCompleteAsync(CancellationToken.None).ConfigureAwait(false);
            }
        }

        private async Task SendResultsToImporterAsync(PowerShellResultState state, CancellationToken cancellationToken)
        {
            // The state builds the result set from the run result text and the resolution error
            // count.
            var resultSet = state.PrepareBatchImport(_runInformation.RunResult, _resolutionErrors);
            var serializer = SerializerFactory.CreateSerializer<PowerShellResultDto>();
            using (var results = new MemoryStream())
            {
                // The stream is laid out as a binary header followed by gzip-compressed binary
                // XML.
                BinaryHeader.Write(ResultTypeId.ToResultTypeId(ResultType.PowerShell).CreateResultHeader(SerializationFormat.BinaryGzipped), results);
                // leaveOpen keeps the MemoryStream usable; disposing the writer and gzip stream
                // before rewinding flushes all compressed bytes into it.
                using (var gzipStream = new GZipStream(results, CompressionMode.Compress, true))
                {
                    using (var xmlDictionaryWriter = XmlDictionaryWriter.CreateBinaryWriter(gzipStream))
                    {
                        serializer.WriteObject(xmlDictionaryWriter, resultSet);
                    }
                }
                // Rewound so the sink reads from the header onward.
                results.Position = 0;
                await _resultSink.AddAsync(results, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        /// <summary>
        /// Constructed inside the script domain by CreateJalreNix.
        /// </summary>
        private sealed class TraceInjector
        {
            internal TraceInjector(TraceListener2[] listeners)
            {
                var engineTrace = new TraceSource2("ST.Services.Engines");
                // The existing listeners are cleared so only forwarders to the main domain's
                // listeners remain.
                engineTrace.Listeners.Clear();
                foreach (var listener in listeners)
                {
                    engineTrace.Listeners.Add(new ForwarderTraceListener(listener));
                }
                Trace.Out().Information("Injected trace listeners into source '{0}' in app domain '{1}'.", engineTrace.Name, AppDomain.CurrentDomain.FriendlyName);
            }
        }
    }
}
