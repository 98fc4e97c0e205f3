/*
 * Rechecks patch status on machines from a deployment rescan command and reports machines it
 * cannot check. RunAsync tags each rescan machine's resolvable entity with its RescanMachine
 * record and gets the shared scanner. It then hands the entities to a WorkflowResolver, which
 * calls back into the Resolved overloads. Those overloads read the tag back and queue either a
 * check or an unable-to-verify status on a task limiter. Each check runs the scanner up to three
 * times, passing each result to RescanInterpreter, and falls back to the unable-to-verify status
 * when no attempt completes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.BusinessObjects;
using MELRERO.Deployment.Workflow;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Interop.Patch;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Serialization;
using MELRERO.Engines.Workflow.Deployment;
using MELRERO.Virtual.Vim;

namespace MELRERO.Engines.Workflow.Patch
{
    public sealed class PatchRescanEngine : IWorkFlowResolverResult
    {
        public static readonly Guid EngineId = new Guid(0x65351787, 0x16DB, 0x436A, 0x92, 0x38, 0x46, 0x99, 0x44, 0x79, 0x74, 0xCA);
        private readonly PatchRescanCommand _command;
        private RefCount<ProtectPatchScanner> _scanner;
        private TaskLimiter _taskLimiter;

        private PatchRescanEngine( PatchRescanCommand command )
        {
            _command = command;
        }
        public static Task RunAsync( byte[] serializedOptions, CancellationToken cancellationToken )
        {
            Argument.NotNull( serializedOptions, nameof( serializedOptions ) );

            PatchRescanCommand command = CommandSerializer.ParseMessage<PatchRescanCommand>( serializedOptions );
            var engine = new PatchRescanEngine( command );
            return engine.RunAsync( cancellationToken );
        }

        /// <summary>
        /// A container resolution failure is logged with the machine name, and that machine is
        /// reported as unable to verify.
        /// </summary>
        public void Resolved( ContainerResolutionResult containerResolutionResult, CancellationToken cancellationToken )
        {
            Argument.NotNull( containerResolutionResult, nameof( containerResolutionResult ) );
            var machine = containerResolutionResult.ExtendedProperties.SelectValue<RescanMachine>( "RescanMachine" );
            MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchRescanEngine.cs", 89 ).Error( containerResolutionResult.Error, machine.Machine.Name );
            // CancellationToken.None lets the status be sent even after the run is cancelled.
            _taskLimiter.Add( () => UnableToVerifyAsync( machine, CancellationToken.None ) );
        }
        public void Resolved( MachineResolutionResult machineResolutionResult, CancellationToken cancellationToken )
        {
            Argument.NotNull( machineResolutionResult, nameof( machineResolutionResult ) );
            var rescanMachine = machineResolutionResult.Machine.ExtendedProperties.SelectValue<RescanMachine>( "RescanMachine" );
            if ( machineResolutionResult.Error != null ) {
                _taskLimiter.Add( () => UnableToVerifyAsync( rescanMachine, CancellationToken.None ) );
                return;
            }
            // Each machine gets its own instruction adapter with a fresh scan id and only its
            // rescan items; the instruction stream is created when the queued task runs.
            var instructionAdapter = new PatchScanInstructionsAdapter( _command, Guid.NewGuid(), rescanMachine.RescanItems );
            _taskLimiter.Add( () => CheckMachineAsync( rescanMachine, instructionAdapter.Create( machineResolutionResult.Machine ), cancellationToken ) );
        }

        public void Resolved( VMwareServerResolutionResult serverResolutionResult, CancellationToken cancellationToken )
        {
            Argument.NotNull( serverResolutionResult, nameof( serverResolutionResult ) );
            var rescanMachine = serverResolutionResult.HostedMachine.ExtendedProperties.SelectValue<RescanMachine>( "RescanMachine" );
            // A powered-on VM fails when its guest could not be resolved, and any other VM fails
            // when the hosted image itself could not be resolved.
            bool failure = ( serverResolutionResult.HostedMachine.PowerState == VMPowerState.PoweredOn && serverResolutionResult.HostedMachine.RealMachineError != null ) ||
                           ( serverResolutionResult.HostedMachine.PowerState != VMPowerState.PoweredOn && serverResolutionResult.HostedMachineError != null );
            if ( failure ) {
                _taskLimiter.Add( () => UnableToVerifyAsync( rescanMachine, CancellationToken.None ) );
                return;
            }
            var instructionAdapter = new PatchScanInstructionsAdapter( _command, Guid.NewGuid(), rescanMachine.RescanItems );
            // Powered-on VMs are scanned through the guest machine and others through the hosted
            // image. Unlike the plain machine case, the stream is created before queuing.
            Stream instructions = ( serverResolutionResult.HostedMachine.PowerState == VMPowerState.PoweredOn )
                                       ? instructionAdapter.Create( serverResolutionResult.Machine )
                                       : instructionAdapter.Create( serverResolutionResult.HostedMachine );
            _taskLimiter.Add( () => CheckMachineAsync( rescanMachine, instructions, cancellationToken ) );
        }

        public void Resolved( VMwareWorkstationResolutionResult vmWareWorkStationResult, CancellationToken cancellationToken )
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Example: if the interpreter reports incomplete three times, the loop waits 30 seconds
        /// after each attempt, about 90 seconds in total, then reports unable to verify. The same
        /// instruction stream is passed to every attempt and disposed once the loop ends.
        /// </summary>
        private async Task CheckMachineAsync( RescanMachine rescanMachine, Stream instructions, CancellationToken cancellationToken )
        {
            int attemptsLeft = 3;
            using ( instructions ) {
                while ( attemptsLeft > 0 )
                {
                    ScanResult scanResult;
                    try {
                        // The scanner runs on the limiter's task here, not through Task.Run; a
                        // scanner error stops retrying and goes straight to unable to verify.
                        scanResult = _scanner.Obj.Run( instructions, cancellationToken );
                    } catch ( ScannerException error ) {
                        MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchRescanEngine.cs", 168 ).Error( "{0} ({1:x4})", error.Message, error.ResultCode );
                        break;
                    }

                    bool isComplete = await RescanInterpreter.CheckResultAsync( rescanMachine, scanResult, cancellationToken ).ConfigureAwait( false );
                    if ( isComplete ) {
                        return;
                    }
                    await Task.Delay( TimeSpan.FromSeconds( 30 ), cancellationToken ).ConfigureAwait( false );
                    --attemptsLeft;
                }
            }
            await UnableToVerifyAsync( rescanMachine, CancellationToken.None ).ConfigureAwait( false );
        }
        /// <summary>
        /// Stores the rescan record under "RescanMachine", the key every Resolved overload reads. A
        /// VMware server with exactly one hosted image also tags that image, since server results
        /// are read from the hosted machine's properties.
        /// </summary>
        private static ResolvableEntity Convert( RescanMachine rescanMachine )
        {
            ResolvableEntity resolvableEntity = rescanMachine.Machine.ToMachineResolverEntity();
            resolvableEntity.ExtendedProperties.AddOrUpdate( "RescanMachine", rescanMachine );
            var server = resolvableEntity as ResolvableVMwareServer;
            if ( server != null && server.HostedImages.Count == 1 ) {
                server.HostedImages[0].ExtendedProperties.AddOrUpdate( "RescanMachine", rescanMachine );
            }
            return resolvableEntity;
        }
        private async Task RunAsync(CancellationToken cancellationToken)
        {
            var resolverGroup = new ResolvableMachineGroup( _command.RescanMachines.Select( Convert ), null );

            cancellationToken.ThrowIfCancellationRequested();

            try {
                _scanner = PatchScannerInstance.GetPatchScanner( _command.GeneralOptions );
            } catch ( ScannerException error ) {
                MELRERO.Core.Diagnostics.Trace.Out( @"C:\BuildAgent\_work\10\s\Dev\Src\Business\ST.Engines.Workflow\Patch\PatchRescanEngine.cs", 214 ).Error( "{0} ({1:x4})", error.Message, error.ResultCode );
                // Without a scanner no machine can be checked, so every rescan machine is reported
                // as unable to verify in parallel.
                await Task.WhenAll( _command.RescanMachines.Select( machine => UnableToVerifyAsync( machine, CancellationToken.None ) ) ).ConfigureAwait( false );
                return;
            }

            using ( _taskLimiter = new TaskLimiter( _command.MaxEngineOperationCount, cancellationToken ) ) {
                try {
                    var resolver = new WorkflowResolver();
                    // Resolve is called without awaiting and drives the Resolved callbacks, which
                    // need _taskLimiter and _scanner to already be set.
                    resolver.Resolve( this, new[] { resolverGroup }, useGlobalExclusion: false, connectionTimeout: _command.ConnectionTimeout, cancellationToken: cancellationToken );

                    await _taskLimiter.WaitForCompletionAsync().ConfigureAwait( false );
                } finally {
                    _scanner.Release();
                    _scanner = null;
                }
            }
        }
        /// <summary>
        /// Builds one status of overall state Done with the rescan-unable-to-verify patch status;
        /// the pre-increment makes the sequence 32001 on every call.
        /// </summary>
        private static Task UnableToVerifyAsync( RescanMachine rescanMachine, CancellationToken cancellationToken )
        {
            short sequence = 32000;
            const int unableToVerify = 11;
            var status = new MELRERO.Services.Interfaces.Deployment.Tracker.V92.MachineDeploymentStatusDto
            {
                DeploymentId = rescanMachine.DeploymentUid,
                MachineId = rescanMachine.MachineId,
                OverallState = (byte)MachineDeploymentOverallState.Done,
                Sequence = ++sequence,
                Status = unableToVerify,
                Timestamp = DateTime.UtcNow,
                PatchStatus = (int)DeploymentStatus.StatusPatchUpdateStatus.Rescan_unable_to_verify
            };
            return StatusClient.SubmitBatchAsync( new[] { status }, cancellationToken );
        }
    }
}
