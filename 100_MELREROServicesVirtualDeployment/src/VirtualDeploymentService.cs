/*
 * Takes deployment requests over a WCF service that allows concurrent calls and passes them to
 * VirtualDeploymentManager.VirtualDeployment. Requests arrive either as a server name plus an
 * inventory path, or as a serialized VirtualDeploymentDto that CreateVirtualMachineState turns
 * into a VirtualMachineState. Initialize must run before any request, because it loads the
 * configuration that later state building and web-service timeouts read. ReserveAsync subscribes
 * to the caller's channel Faulted event while it reserves. If the channel faulted meanwhile, it
 * removes the new reservation. The single _faulted flag of the instance carries that signal
 * between the handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using System.ServiceModel;

namespace MELRERO.Services.VirtualDeployment
{
    using Engines = MELRERO.Engines;

    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Deployment",
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class VirtualDeploymentService : Interfaces.Deployment.IVirtualDeployment
    {
        /// <summary>
        /// Stored as long values so Interlocked.Exchange and Interlocked.Read can act on _faulted.
        /// </summary>
        private const long Faulted = 1;
        private const long NotFaulted = 0;

        #region Fields

        /// <summary>
        /// Holds Faulted once a subscribed channel raised Faulted after the last RegisterForFaults,
        /// and NotFaulted otherwise.
        /// </summary>
        private long _faulted;

        #endregion

        #region Methods

        /// <summary>
        /// Initialize the virtual deployment service.
        /// </summary>
        public static void Initialize(VirtualDeploymentServiceConfiguration configuration)
        {
            // Configuration has to be loaded first, since the next statement reads
            // WebServiceClientTimeout from it.
            VirtualDeploymentConfigurationManager.InitializeConfiguration(configuration);

            Virtual.Vim.VirtualInventoryModel.SetWebServiceTimeout(VirtualDeploymentConfigurationManager
                .WebServiceClientTimeout);
        }

        /// <summary>
        /// Remove the virtual deployment for the fully qualified virtual machine name.
        /// </summary>
        /// <param name="virtualServer">The virtual server to remove.</param>
        public Task RemoveAsync(string virtualServer, string virtualMachinePath)
        {
            try
            {
                // The checks sit inside the try, so an exception they throw is logged by the catch
                // blocks before it is rethrown.
                Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
                Argument.NotNullOrEmpty(virtualMachinePath, nameof(virtualMachinePath));

                var virtualDeployment = VirtualDeploymentManager.VirtualDeployment;

                virtualDeployment.Remove(virtualServer, virtualMachinePath);

                // Remove runs synchronously, so an already completed task is returned.
                return Task.FromResult( default(object));
            }

            catch (FaultException ex)
            {
                // FaultExceptions are logged as warnings and every other exception as an error.
                // Both are rethrown with their original stack.
                Trace.Out().Warning("Failed to remove deployment for {0}-{1}", virtualServer, virtualMachinePath, ex);

                throw;
            }

            catch (Exception ex)
            {
                Trace.Out().Error("Failed to remove deployment for {0}-{1}", virtualServer, virtualMachinePath, ex);

                throw;
            }
        }

        /// <summary>
        /// Reserve space for the virtual machine. 
        /// </summary>
        /// <param name="serializedVirtualDeployment">
        /// Contains the <see cref="Interfaces.Deployment.VirtualDeploymentDto"/> stored as a <see cref="byte"/> array.
        /// </param>
        /// <returns>
        /// True if the deployment could be reserved; Otherwise, false.
        /// </returns>
        /// <exception cref="FaultException">
        /// If the virtual machine could not be found or the credentials where bad.
        /// </exception>
        public async Task<bool> ReserveAndStartExecutionAsync(byte[] serializedVirtualDeployment)
        {
            try
            {
                // Deserializing happens inside the try, so a malformed payload is logged by the
                // catch blocks below.
                var virtualMachineState = CreateVirtualMachineState(serializedVirtualDeployment);

                // A refused reservation returns false without starting execution and without an
                // exception.
                if (!VirtualDeploymentManager.VirtualDeployment.ReserveDeployment(virtualMachineState))
                {
                    return false;
                }

                // Execution starts only after a successful reservation, for the same server and
                // inventory path that were reserved.
                await VirtualDeploymentManager.VirtualDeployment.StartExecutionAsync(virtualMachineState.VirtualServer,
                        virtualMachineState.VirtualMachineInventoryPath)
                    .ConfigureAwait(false);

                return true;
            }

            catch (FaultException ex)
            {
                Trace.Out().Warning("Failed to reserve and start.", ex);

                throw;
            }

            catch (Exception ex)
            {
                Trace.Out().Error("Failed to reserve and start.", ex);

                throw;
            }
        }

        /// <summary>
        /// Reserve space for the virtual machine. 
        /// </summary>
        /// <param name="serializedVirtualDeployment">
        /// Contains the <see cref="Interfaces.Deployment.VirtualDeploymentDto"/> stored as a <see cref="byte"/> array.
        /// </param>
        /// <returns>
        /// True if the deployment could be reserved; Otherwise, false.
        /// </returns>
        /// <exception cref="FaultException">
        /// If the virtual machine could not be found or the credentials where bad.
        /// </exception>
        public Task<bool> ReserveAsync(byte[] serializedVirtualDeployment)
        {
            // This check is outside the try, so its exception reaches the caller without being
            // logged here.
            Argument.NotNullOrEmpty(serializedVirtualDeployment, nameof(serializedVirtualDeployment));

            try
            {
                // Subscribing before ReserveDeployment lets a channel fault raised during the
                // reservation set _faulted.
                RegisterForFaults(OperationContext.Current.Channel);

                var virtualMachineState = CreateVirtualMachineState(serializedVirtualDeployment);
                var reserved = VirtualDeploymentManager.VirtualDeployment.ReserveDeployment(virtualMachineState);

                // UnRegisterForFaults returns false if the channel faulted. Faulted and reserved:
                // the reservation is removed and false is returned. Faulted but not reserved:
                // there is nothing to undo and false is returned. Not faulted: the result of
                // ReserveDeployment is returned unchanged.
                if (!UnRegisterForFaults(OperationContext.Current.Channel) && reserved)
                {
                    Trace.Out().Error("Channel faulted, removing deployment - {0} {1}.", virtualMachineState.VirtualServer,
                        virtualMachineState.VirtualMachineInventoryPath);
                    VirtualDeploymentManager.VirtualDeployment.Remove(virtualMachineState.VirtualServer,
                        virtualMachineState.VirtualMachineInventoryPath);

                    reserved = false;
                }

                return Task.FromResult(reserved);
            }

            catch (FaultException ex)
            {
                Trace.Out().Warning("Failed to reserve deployment.", ex);

                throw;
            }

            catch (Exception ex)
            {
                Trace.Out().Error("Failed to reserve deployment.", ex);

                throw;
            }
        }

        /// <summary>
        /// Starts the cleanup snapshot process for a virtual machine.
        /// </summary>
        /// <param name="serializedVirtualDeployment">
        /// The serialized virtual deployment.
        /// </param>
        public Task StartCleanupSnapshotAsync(byte[] serializedVirtualDeployment)
        {
            Argument.NotNullOrEmpty(serializedVirtualDeployment, nameof(serializedVirtualDeployment));

            var virtualMachineState = CreateVirtualMachineState(serializedVirtualDeployment);

            // The cleanup is started without being awaited and the method returns at once, so the
            // caller is not told whether it succeeded or failed.
            Task.Run(() => VirtualDeploymentManager.CleanupSnapshotsAsync(virtualMachineState));

            return Task.CompletedTask;
        }

        /// <summary>
        /// Start execution of the virtual machine.
        /// </summary>
        /// <param name="virtualServer">
        /// The virtual server name.
        /// </param>
        /// <param name="virtualMachinePath">
        /// Inventory path to the virtual machine.
        /// </param>
        public Task StartExecutionAsync(string virtualServer, string virtualMachinePath)
        {
            try
            {
                Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
                Argument.NotNullOrEmpty(virtualMachinePath, nameof(virtualMachinePath));

                // The task is returned without being awaited. Only exceptions thrown synchronously
                // by the call reach the catch blocks; a later failure of the task goes straight to
                // the caller.
                return VirtualDeploymentManager.VirtualDeployment.StartExecutionAsync(virtualServer, virtualMachinePath);
            }

            catch (FaultException ex)
            {
                Trace.Out().Warning("Failed to remove deployment for {0}-{1}", virtualServer, virtualMachinePath, ex);

                throw;
            }

            catch (Exception ex)
            {
                Trace.Out().Error("Failed to remove deployment for {0}-{1}", virtualServer, virtualMachinePath, ex);

                throw;
            }
        }

        /// <summary>
        /// Maps the DTO onto a new VirtualMachineState. MaxDeploymentMinutes comes from
        /// configuration rather than the DTO, and StartTime is stamped with the current UTC time.
        /// </summary>
        private static VirtualMachineState CreateVirtualMachineState(byte[] serializedVirtualDeployment)
        {
            var deployment =
                Engines.Serialization.CommandSerializer.ParseMessage<Interfaces.Deployment.VirtualDeploymentDto>(serializedVirtualDeployment);
            // The nested Workflow initializer sets Sequence on the Workflow object that
            // VirtualMachineState already holds; it does not create a new Workflow.
            var virtualMachineState = new VirtualMachineState
            {
                Workflow = { Sequence = deployment.Sequence },
                VirtualServer = deployment.VirtualServerName,
                VirtualMachineInventoryPath = deployment.InventoryPath,
                VirtualServerCredential = deployment.VirtualServerCredential,
                MachineCredential = deployment.OnlineCredential,
                PreDeploySnapshot = deployment.PreDeploySnapshot,
                PostDeploySnapshot = deployment.PostDeploySnapshot,
                MaxSnapshots = deployment.MaxSnapshotCount,
                MaxSnapshotAgeMinutes = deployment.MaxSnapshotAgeMinutes,
                MaxDeploymentMinutes = VirtualDeploymentConfigurationManager.VirtualDeploymentTimeoutMinutes,
                StartTime = DateTime.UtcNow,
                StatusFileName = deployment.StatusFileName,
                DeploymentId = deployment.DeploymentId,
                MachineId = deployment.MachineId
            };

            virtualMachineState.SetCertificateThumbprint(deployment.CertificateThumbprint);
            // A null or empty name list only produces a warning; building the state continues.
            if (deployment.SnapshotNames == null || deployment.SnapshotNames.Length == 0)
            {
                Trace.Out().Warning("Virtual deployment snapshot names is null or empty.");
            }

            // A null list is replaced by an empty array, so the state never receives null snapshot
            // names from this path.
            virtualMachineState.SetSnapshotNames(deployment.SnapshotNames ?? Array.Empty<string>());

            return virtualMachineState;
        }

        /// <summary>
        /// Exchange returns the previous value, so the trace shows whether the flag was already
        /// Faulted before this event.
        /// </summary>
        private void ChannelFaulted(object sender, EventArgs args)
        {
            var faulted = Interlocked.Exchange(ref _faulted, Faulted);
            Trace.Out().Verbose("Channel fault, existing was {0}.", faulted == Faulted);
        }

        private void RegisterForFaults(ICommunicationObject channel)
        {
            // The flag is cleared before subscribing, so a fault left over from an earlier call is
            // not counted.
            Interlocked.Exchange(ref _faulted, NotFaulted);
            // With no channel there is no subscription, the flag stays NotFaulted, and
            // UnRegisterForFaults reports no fault.
            if (channel != default(ICommunicationObject))
            {
                channel.Faulted += ChannelFaulted;
            }
        }

        private bool UnRegisterForFaults(ICommunicationObject channel)
        {
            // The flag is read before unsubscribing, so a fault raised up to this point is
            // included in the result.
            var faulted = Interlocked.Read(ref _faulted);
            if (channel != default(ICommunicationObject))
            {
                channel.Faulted -= ChannelFaulted;
            }

            // True means no fault was seen between registering and unregistering.
            return faulted == NotFaulted;
        }

        #endregion
    }
}
