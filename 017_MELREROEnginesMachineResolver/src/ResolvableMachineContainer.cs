using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// Represents a container of resolvable machines and subcontainers of machines.
    /// </summary>
    /// <remarks>Example: Workgroup, Active Directory Domain, or Organizational Unit.</remarks>
    public abstract class ResolvableMachineContainer : ContainerResolvableEntity
    {
        /// <summary>
        /// Resolves all entities in this container.
        /// </summary>
        /// <returns>The entities contained in this container.</returns>
        /// <param name="resolver"><see cref="Resolver"/> instance.</param>
        /// <param name="excluder"><see cref="IExcluder"/> instance.</param>
        public abstract IReadOnlyList<ResolvableEntity> ResolveContainer(Resolver resolver, IExcluder excluder);

         /// <summary>
        /// Initializes a new instance of the <see cref="ResolvableMachineContainer"/> class.
        /// </summary>
        /// <param name="name">Name of the container.</param>
        /// <param name="credential">Credentials used to connect to the container.</param>
        /// <param name="containerCredential">Credentials used to connect to machines in this container.</param>
        /// <param name="connectionMethod">Connection methods used to connect to machines in this container.</param>
        /// <param name="extendedProperties">Extended properties read from a discovery source.</param>
        protected ResolvableMachineContainer(string name, Credential credential, Credential containerCredential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : base(name, credential, containerCredential, connectionMethod, extendedProperties)
        {
        }

        /// <summary>
        /// Resolves all entities in this container.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the pending operation.</returns>
        /// <param name="resolver"><see cref="Resolver"/> instance.</param>
        /// <param name="excluder"><see cref="IExcluder"/> instance.</param>
        public override async Task ResolveAsync(Resolver resolver, IExcluder excluder)
        {
            Argument.NotNull(resolver, nameof(resolver));

            // An explicit stack walks nested containers depth first without recursion, so deep
            // trees do not deepen the call stack.
            var containersToResolve = new Stack<ResolvableMachineContainer>();
            containersToResolve.Push(this);

            await ResolveAsync(resolver, excluder, containersToResolve).ConfigureAwait(false);
        }

        private async Task ResolveAsync(Resolver resolver, IExcluder excluder, Stack<ResolvableMachineContainer> containersToResolve)
        {
            while (containersToResolve.Count > 0)
            {
                resolver.ThrowIfCancellationRequested();

                var container = containersToResolve.Pop();

                try
                {
                    var containerEntities = container.ResolveContainer(resolver, excluder);

                    // An empty container is reported and skipped; it pushes no subcontainers.
                    if (containerEntities.Count == 0)
                    {
                        Trace.Out().Error("Empty container '{0}'.", container.Name);
                        // The result carries the popped container's extended properties, not the
                        // root container's.
                        resolver.PublishResult(new ContainerResolutionResult(container.ExtendedProperties, ResolutionResultCode.EmptyContainer));
                        continue;
                    }

                    resolver.ThrowIfCancellationRequested();

                    // Machines in a container are resolved together before its subcontainers are
                    // pushed, so sibling containers wait for this batch.
                    var machines = containerEntities.OfType<ResolvableMachine>().ToArray();
                    if (machines.Length > 0)
                    {
                        await ResolveAsync(resolver, excluder, machines).ConfigureAwait(false);
                    }

                    foreach (var subContainer in containerEntities.OfType<ResolvableMachineContainer>())
                    {
                        containersToResolve.Push(subContainer);
                    }
                }
                catch (ResolutionException e)
                {
                    // Error codes 452 and 106 are reported as invalid credentials; every other
                    // resolution error is reported as native.
                    if (e.ErrorCode == ResolutionErrorCode.UnableToConnect || e.ErrorCode == ResolutionErrorCode.LogOnFailure)
                    {
                        Trace.Out().Error(e);
                        resolver.PublishResult(new ContainerResolutionResult(container.ExtendedProperties, e, ResolutionResultCode.InvalidCredential));
                    }
                    else
                    {
                        Trace.Out().Error(e);
                        resolver.PublishResult(new ContainerResolutionResult(container.ExtendedProperties, e, ResolutionResultCode.NativeError));
                    }
                }
            }
        }

        private async Task ResolveAsync(Resolver resolver, IExcluder excluder, IEnumerable<ResolvableEntity> entities)
        {
            try
            {
                var tasksToAwait = new List<Task>();

                foreach (var entity in entities)
                {
                    // Once canceled, no more machine tasks are started, but tasks already started
                    // are still awaited.
                    if (resolver.IsCanceled)
                        break;

                    tasksToAwait.Add(entity.ResolveAsync(resolver, excluder));
                }

                // Tasks that have already completed are left out of the wait, so faults they hold
                // are not rethrown here.
                await Task.WhenAll(tasksToAwait.Where(t => !t.IsCompleted)).ConfigureAwait(false);
            }
            catch (System.OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled {0}.", Name);
            }
        }
    }
}
