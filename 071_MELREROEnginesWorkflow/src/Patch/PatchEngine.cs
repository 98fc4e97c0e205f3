/*
 * Runs a patch scan from a serialized command. RunAsync parses the command and builds the
 * resolvable machine groups, and the base resolver then calls a Resolved overload for each real,
 * VMware Workstation or VMware hosted machine it finds. Each Resolved queues a per-machine scan on
 * a shared engine task limiter. That limiter can be further gated by a semaphore when the command
 * sets a patch operation count. Every per-machine scan builds an instruction stream, checks the
 * subscription and license limits, and runs the shared patch scanner on the thread pool. It then
 * submits either a converted result batch or a single error result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.BusinessObjects;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Interop.Patch;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Serialization;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Virtual.Vim;
using ScanResult = MELRERO.Engines.Interop.Patch.ScanResult;

namespace MELRERO.Engines.Workflow.Patch
{
    /// <summary>
    /// Engine instance for one scan: the limiters and scanner are created in the private RunAsync
    /// and must exist before resolution starts, because the Resolved callbacks use them.
    /// </summary>
    public sealed class PatchEngine : ResolvingEngine<PatchResultDto>
    {
        private readonly PatchScanCommand _patchScanCommand;
        private readonly PatchScanInstructionsAdapter _scanInstructionsAdapter;
        /// <summary>
        /// Tasks waiting on the patch semaphore before handing work to the engine limiter; they are
        /// only filled when a patch operation limit is set.
        /// </summary>
        private readonly List<Task> _queueingTasks = new  List<Task>();
        private TaskLimiter _engineTaskLimiter;
        /// <summary>
        /// Running count of machines that passed the expiry check, compared against MaxMachines.
        /// </summary>
        private int _machinesScanned;
        /// <summary>
        /// Null unless the command sets MaxPatchOperationCount; AddTask uses null to skip the extra
        /// throttling.
        /// </summary>
        private SemaphoreSlim _patchTaskLimiter;
        /// <summary>
        /// Shared scanner reference, acquired once per run and released when all scans finish.
        /// </summary>
        private RefCount<ProtectPatchScanner> _scanner;
        /// <summary>
        /// Running count of servers, compared against MaxServers before the machine count is
        /// touched.
        /// </summary>
        private int _serversScanned;
        private PatchEngine( PatchScanCommand patchScanCommand, Guid scanUid )
            : base( new ScanResultParameters( AgentEngineId.WindowsPatchEngine,
                                              ResultType.Patch,
                                              patchScanCommand.CommonScanOptions,
                                              scanUid,
                                              patchScanCommand.GeneralOptions.ScanTemplateId ) )
        {
            _patchScanCommand = patchScanCommand;
            _scanInstructionsAdapter = new PatchScanInstructionsAdapter( patchScanCommand, scanUid );
        }
        /// <summary>
        /// Parses the serialized command, turns each machine group into a resolvable group, and
        /// returns the run task of a new engine; serializedOptions must not be null.
        /// </summary>
        public static Task RunAsync( byte[] serializedOptions, Guid scanId, CancellationToken cancellationToken )
        {
            Argument.NotNull( serializedOptions, nameof( serializedOptions ) );

            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 74 ).Information( "Starting patch scan {0}", scanId );
            var patchScanCommand = CommandSerializer.ParseMessage<PatchScanCommand>( serializedOptions );
            var resolverGroups = patchScanCommand.CommonScanOptions.MachineGroups.Select( group => group.ToResolvableMachineGroup() ).ToArray();
            var engine = new PatchEngine( patchScanCommand, scanId );
            return engine.RunAsync( resolverGroups, cancellationToken );
        }

        /// <summary>
        /// Each Resolved overload only queues work, so resolution continues while scans run under
        /// the limiters.
        /// </summary>
        protected override void Resolved( RealMachine realMachine, CancellationToken cancellationToken )
        {
            AddTask( () => RunScanAsync( realMachine, cancellationToken ), cancellationToken );
        }
        protected override void Resolved( VMwareWorkstationMachine workstationMachine, CancellationToken cancellationToken )
        {
            AddTask( () => RunScanAsync( workstationMachine, cancellationToken ), cancellationToken );
        }
        protected override void Resolved( VMwareHostedMachine hostedMachine, CancellationToken cancellationToken )
        {
            AddTask( () => RunScanAsync( hostedMachine, cancellationToken ), cancellationToken );
        }
        /// <summary>
        ///     Adds a task to the engine task limiter, throttled by the patch task limiter when one is set.
        /// </summary>
        private void AddTask( Func<Task> action, CancellationToken cancellationToken )
        {
            if ( _patchTaskLimiter is null ) {
                _engineTaskLimiter.Add( action );
            } else {
                _queueingTasks.Add( AddTaskAsync( action, cancellationToken ) );
            }
        }
        /// <summary>
        /// Waits for a patch slot, then wraps the action so the slot is released when the action
        /// ends, whether it succeeds or throws.
        /// </summary>
        private async Task AddTaskAsync( Func<Task> action, CancellationToken cancellationToken )
        {
            await _patchTaskLimiter.WaitAsync( cancellationToken ).ConfigureAwait( false );
            _engineTaskLimiter.Add( () => RunActionAndReleasePatchTaskLimiterAsync( action ) );
        }
        /// <summary>
        /// Counts with Interlocked so concurrent scans see distinct values. Example: with
        /// MaxServers 2, the third server gets 3 &gt; 2 and returns true without incrementing the
        /// machine count. A non-server, or a server within limit, then increments the machine count
        /// and is refused once it passes MaxMachines.
        /// </summary>
        private bool IsLicenseLimitedExceeded( bool isServer )
        {
            if ( isServer && Interlocked.Increment( ref _serversScanned ) > _patchScanCommand.GeneralOptions.MaxServers ) {
                return true;
            }
            return Interlocked.Increment( ref _machinesScanned ) > _patchScanCommand.GeneralOptions.MaxMachines;
        }
        private async Task RunActionAndReleasePatchTaskLimiterAsync( Func<Task> action )
        {
            try {
                await action().ConfigureAwait( false );
            } finally {
                _patchTaskLimiter.Release();
            }
        }

        /// <summary>
        /// Orders the run: container errors first, then the optional patch semaphore, then the
        /// scanner, then resolution and draining of all queued scans.
        /// </summary>
        private async Task RunAsync( IReadOnlyList<ResolvableMachineGroup> resolverGroups, CancellationToken cancellationToken )
        {
            cancellationToken.ThrowIfCancellationRequested();

            await SubmitContainerErrorsAsync( _patchScanCommand.CommonScanOptions.ContainerResults, cancellationToken ).ConfigureAwait( false );

            // The semaphore starts and caps at the same value, so at most that many patch actions
            // run at once.
            if (_patchScanCommand.MaxPatchOperationCount != null)
            {
              _patchTaskLimiter = new SemaphoreSlim(_patchScanCommand.MaxPatchOperationCount.Value, _patchScanCommand.MaxPatchOperationCount.Value);
              MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 195 ).Information( "Patch tasks limited to {0} per run.", _patchScanCommand.MaxPatchOperationCount.Value );
            }

            // If the scanner cannot be obtained, no machine is scanned; the run only logs the code
            // and submits completion.
            try {
                _scanner = PatchScannerInstance.GetPatchScanner( _patchScanCommand.GeneralOptions );
            } catch ( ScannerException error ) {
                MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 204 ).Error( "{0} ({1:x4})", error.Message, error.ResultCode );
                await SubmitCompletionAsync( cancellationToken ).ConfigureAwait( false );
                return;
            }

            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 210 ).Verbose
            (
            "Running patch scan {0}, scan name '{1}', template {2}, template name '{3}'",
            ResultParameters.ScanUid,
            ResultParameters.ScanName,
            _patchScanCommand.GeneralOptions.ScanTemplateId,
            _patchScanCommand.GeneralOptions.ScanTemplateName
            );
            using ( _engineTaskLimiter = new TaskLimiter( _patchScanCommand.CommonScanOptions.MaxEngineOperationCount, cancellationToken ) ) {
            // A null semaphore is allowed here, since a using block on null simply skips disposal.
            using ( _patchTaskLimiter ) {
                try {
                    try {
                        await ResolveAsync(
                            resolverGroups,
                            _patchScanCommand.CommonScanOptions.UseGlobalExclusion,
                            _patchScanCommand.CommonScanOptions.ConnectionTimeout,
                            _patchScanCommand.CommonScanOptions.NixConnectionTimeout,
                            cancellationToken ).ConfigureAwait( false );
                    } catch ( OperationCanceledException ) {}


                    // Queueing tasks must finish first, because each one adds its action to the
                    // engine limiter only after it gets a semaphore slot; waiting on the limiter
                    // earlier could miss those actions.
                    await Task.WhenAll( _queueingTasks ).ConfigureAwait( false );
                    await _engineTaskLimiter.WaitForCompletionAsync().ConfigureAwait( false );
                } finally {
                    _scanner.Release();
                    _scanner = null;
                }
            }
            }
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 248 ).Information( "Completed patch scan {0}", ResultParameters.ScanUid );
        }

        /// <summary>
        /// When the VM is powered on the log text also shows the guest's domain and name, which may
        /// be blank when no real machine is attached.
        /// </summary>
        private async Task RunScanAsync( VMwareHostedMachine hostedMachine, CancellationToken cancellationToken )
        {
            var machineTrace = hostedMachine.PowerState == VMPowerState.PoweredOn
                                   ? string.Format( CultureInfo.InvariantCulture, "{0}:{1} - {2}\\{3}", hostedMachine.ServerName, hostedMachine.InventoryPath, hostedMachine.RealMachine?.DomainName, hostedMachine.RealMachine?.MachineName )
                                   : string.Format( CultureInfo.InvariantCulture, "{0}:{1}", hostedMachine.ServerName, hostedMachine.InventoryPath );
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 264 ).Information( "Starting scan of '{0}'.", machineTrace );
            using ( Stream instructions = _scanInstructionsAdapter.Create( hostedMachine ) ) {
                // A hosted machine counts as a server only if it has a real machine whose server
                // flags include Server; otherwise it counts only toward MaxMachines.
                await RunScanAsync( instructions, hostedMachine.ExtendedProperties, new PatchResultAdapter( hostedMachine ), hostedMachine.RealMachine?.IsServer() == true, cancellationToken ).ConfigureAwait( false );
            }
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 276 ).Information( "Completed scan of '{0}'.", machineTrace );
        }

        /// <summary>
        /// An expired content subscription is checked before the license counters, so expired runs
        /// do not consume license counts. A null result from the scanner is handled in
        /// SubmitResultAsync.
        /// </summary>
        private async Task RunScanAsync( Stream instructions, PropertyBag extendedProperties, PatchResultAdapter resultAdapter, bool isServer, CancellationToken cancellationToken )
        {
            if ( _patchScanCommand.GeneralOptions.IsContentSubscriptionExpired ) {
                await SubmitPatchScanErrorAsync( resultAdapter.CreateLicenseExpiredError(), cancellationToken ).ConfigureAwait( false );
                return;
            }
            if ( IsLicenseLimitedExceeded( isServer ) ) {
                await SubmitPatchScanErrorAsync( resultAdapter.CreateLicenseExceededError(), cancellationToken ).ConfigureAwait( false );
                return;
            }
            ScanResult result;
            try {
                // The scanner call blocks, so it runs on a thread-pool thread; a cancelled scan
                // returns without submitting anything.
                result = await Task.Run( () => _scanner.Obj.Run( instructions, cancellationToken ), cancellationToken ).ConfigureAwait( false );
            } catch ( OperationCanceledException ) {
                return;
            } catch ( ScannerException error ) {
                MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 316 ).Error( "{0} ({1:x4})", error.Message, error.ResultCode );
                // A scanner failure on one machine becomes a critical error result for that
                // machine, and the other scans continue.
                await SubmitPatchScanErrorAsync( resultAdapter.CreateCriticalError(), cancellationToken ).ConfigureAwait( false );
                return;
            }
            await SubmitResultAsync( result, extendedProperties, resultAdapter, cancellationToken ).ConfigureAwait( false );
        }

        private async Task RunScanAsync( RealMachine realMachine, CancellationToken cancellationToken )
        {
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 329 ).Information( "Starting scan of '{0}\\{1}'.", realMachine.DomainName, realMachine.MachineName );

            using ( Stream instructions = _scanInstructionsAdapter.Create( realMachine ) ) {
                await RunScanAsync( instructions, realMachine.ExtendedProperties, new PatchResultAdapter( realMachine ), realMachine.IsServer(), cancellationToken ).ConfigureAwait( false );
            }
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 341 ).Information( "Completed scan of '{0}\\{1}'.", realMachine.DomainName, realMachine.MachineName );
        }

        private async Task RunScanAsync( VMwareWorkstationMachine workstationMachine, CancellationToken cancellationToken )
        {
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 346 ).Information( "Starting scan of '{0}'.", workstationMachine.VmxPath );

            using ( Stream instructions = _scanInstructionsAdapter.Create( workstationMachine ) ) {
                await RunScanAsync( instructions, workstationMachine.ExtendedProperties, new PatchResultAdapter( workstationMachine ), workstationMachine.RealMachine.IsServer(), cancellationToken ).ConfigureAwait( false );
            }
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 358 ).Information( "Completed scan of '{0}'.", workstationMachine.VmxPath );
        }

        /// <summary>
        /// Wraps one error result in a batch with this scan's parameters and sends it to the result
        /// sink.
        /// </summary>
        private Task SubmitPatchScanErrorAsync( PatchResultDto errorResult, CancellationToken cancellationToken )
        {
            ResultBatch<PatchResultDto> batch = ResultAdapter<PatchResultDto>.CreateBatch( ResultParameters, new[] { errorResult } );
            return ResultSinkClient.SubmitBatchAsync( ResultType.Patch, batch, cancellationToken );
        }

        private async Task SubmitResultAsync( ScanResult result, PropertyBag extendedProperties, PatchResultAdapter resultAdapter, CancellationToken cancellationToken )
        {
            // A null scan result submits nothing for the machine.
            if ( result is null ) {
                return;
            }
            ResultBatch<PatchResultDto> batch;
            try {
                batch = resultAdapter.ToResultBatchDto( result, ResultParameters, extendedProperties );
            } catch ( InvalidOperationException error ) {
                MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchEngine.cs", 389 ).Error( error );
                await SubmitPatchScanErrorAsync( resultAdapter.CreateCriticalError(), cancellationToken ).ConfigureAwait( false );
                return;
            }

            await ResultSinkClient.SubmitBatchAsync( ResultType.Patch, batch, cancellationToken ).ConfigureAwait( false );
        }
    }
    internal static class RealMachineExtensions
    {
        /// <summary>
        /// Bitwise test: true only when the Server flag is set in ServerTypes, whatever other flags
        /// are present.
        /// </summary>
        internal static bool IsServer( this RealMachine machine ) => ( machine.ServerTypes & MELRERO.Data.Protect.Machines.ServerFilterTypes.Server ) == MELRERO.Data.Protect.Machines.ServerFilterTypes.Server;
    }
}
