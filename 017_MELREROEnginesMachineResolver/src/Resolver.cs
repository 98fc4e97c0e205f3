/*
 * Collects resolvable entities with their excluders, resolves them concurrently on the thread pool
 * and streams every published result to one consumer through a blocking collection. Resolve stores
 * the cancellation token, starts ResolveEntitiesAsync and returns a consuming enumerable; each
 * entity's ResolveAsync receives this resolver and calls back into ShouldExclude, ShouldFilter,
 * ShouldPrune, RunLimitedAsync and PublishResult. The counters, the excluded-and-filtered records
 * and the pruner are shared by all entity tasks. When the started entities finish, the recorded
 * machines are published and adding is completed, which ends the consumer's enumeration. A
 * resolver runs once, and Dispose drains what the consumer left.
 */
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Engines.MachineResolver.Properties;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Engines.MachineResolver
{
    public sealed class Resolver : IDisposable
    {
        public static readonly TimeSpan DefaultConnectionTimeout = TimeSpan.FromSeconds(5);

        public static readonly TimeSpan DefaultNixConnectionTimeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Sentinel values for _state: Resolve moves NotStarted to InProgress, or straight to
        /// Completed when nothing was queued, and SetComplete sets Completed.
        /// </summary>
        private const int Completed = -1;

        private const int InProgress = -2;

        private const int NotStarted = -3;

        private static readonly MachineResultCreator _defaultResultCreator = new MachineResultCreator();

        private readonly TimeSpan _connectionTimeout;

        private readonly TimeSpan _nixConnectionTimeout;

        /// <remarks>
        /// This variable is set before resolution is started and will be live for the duration of resolution if it is
        /// started. If this variable is valid, the user should assume it will be live the entire time.
        /// </remarks>
        private CancellationToken _cancelToken;

        /// <summary>
        /// Counters read through the Duplicates, Excluded and Filtered properties; they are raised
        /// by ShouldPrune, ShouldExclude and ShouldFilter.
        /// </summary>
        private int _duplicates;

        private int _excluded;

        private int _filtered;

        // Represents the cumulative results of the search.
        private readonly BlockingCollection<ResolutionResult> _completedEntities = new BlockingCollection<ResolutionResult>();

        // Represents the remaining entities left to be resolved. This data structure may not be used after
        // Resolve() has been called.
        //
        // This collection is only mutated internally.
        private readonly Stack<Tuple<ResolvableEntity, IExcluder>> _entitiesToResolve = new Stack<Tuple<ResolvableEntity, IExcluder>>();

        /// <summary>
        /// Machines dropped by ShouldExclude or ShouldFilter, each paired with
        /// ResolutionErrorCode.Excluded (5) or Filtered (4); entity tasks add under a lock on the
        /// list itself, and PublishExcludedAndFiltered turns the records into results once
        /// resolution ends.
        /// </summary>
        private readonly List<Tuple<RealMachine, int>> _exludedAndFiltered = new List<Tuple<RealMachine, int>>();

        // Helper class to assist with deciding if a computer account has been tested yet.
        private Pruner _pruner = new Pruner();

        /// <summary>
        /// Caps concurrent RunLimitedAsync actions at twice the processor count, but never below 8:
        /// 2 processors give 8, and 12 give 24.
        /// </summary>
        private SemaphoreSlim _resolvingLimiter = new SemaphoreSlim(Math.Max(8, Environment.ProcessorCount * 2));

        private int _state = NotStarted;

        /// <summary>
        /// Every entity shares the one excluder given here; a null excluder means nothing is
        /// excluded or filtered, because each exclude and filter check tests for null.
        /// </summary>
        public Resolver(IEnumerable<ResolvableEntity> entitiesToResolve, IExcluder excluder)
        {
            Argument.NotNull(entitiesToResolve, "entitiesToResolve");

            _connectionTimeout = DefaultConnectionTimeout;
            ParseEntityList(entitiesToResolve, excluder);
        }

        public Resolver(IEnumerable<ResolvableMachineGroup> machineGroupsToResolve)
            : this(machineGroupsToResolve, false, DefaultConnectionTimeout, DefaultNixConnectionTimeout)
        {
        }

        public Resolver(IEnumerable<ResolvableMachineGroup> machineGroupsToResolve, TimeSpan connectionTimeout, TimeSpan nixConnectionTimeout)
            : this(machineGroupsToResolve, false, connectionTimeout, nixConnectionTimeout)
        {
        }

        public Resolver(IEnumerable<ResolvableMachineGroup> machineGroupsToResolve, bool useGlobalExclusion, TimeSpan connectionTimeout)
            : this(machineGroupsToResolve, useGlobalExclusion, connectionTimeout, DefaultNixConnectionTimeout)
        {
        }

        public Resolver(
            IEnumerable<ResolvableMachineGroup> machineGroupsToResolve,
            bool useGlobalExclusion,
            TimeSpan connectionTimeout,
            TimeSpan nixConnectionTimeout)
        {
            Argument.NotNull(machineGroupsToResolve, "machineGroupsToResolve");
            
            // Timeout.InfiniteTimeSpan is accepted as it is; any other value goes through
            // Argument.Positive.
            if (connectionTimeout != Timeout.InfiniteTimeSpan)
            {
                Argument.Positive(connectionTimeout, "connectionTimeout");
            }

            _connectionTimeout = connectionTimeout;

            if (nixConnectionTimeout != Timeout.InfiniteTimeSpan)
            {
                Argument.Positive(nixConnectionTimeout, "nixConnectionTimeout");
            }

            _nixConnectionTimeout = nixConnectionTimeout;
            // With global exclusion, one Excluder built from every group's non-null excluder
            // replaces each group's own, so one group's rules also apply to other groups'
            // entities; without it, each group keeps its own excluder, which may be null.
            var globalExcluder = useGlobalExclusion
                ? new Excluder(machineGroupsToResolve.Select(rmg => rmg.Excluder).Where(r => r != null).ToArray())
                : null;

            foreach (var machineGroup in machineGroupsToResolve)
            {
                ParseEntityList(machineGroup.ResolvableEntities, globalExcluder ?? machineGroup.Excluder);
            }
            
        }

        public event EventHandler<ResolutionErrorEventArgs> ResolutionError;

        public CancellationToken CancellationToken => _cancelToken;

        public TimeSpan ConnectionTimeout => _connectionTimeout;

        public int Duplicates => _duplicates;

        public int Excluded => _excluded;

        public int Filtered => _filtered;

        public bool IsCanceled => _cancelToken.IsCancellationRequested;

        public TimeSpan NixConnectionTimeout
            => _nixConnectionTimeout;

        /// <summary>
        /// A cancellation during Add ends in an OperationCanceledException that is swallowed here,
        /// so the result is dropped without failing the caller.
        /// </summary>
        public void PublishResult(ResolutionResult result)
        {
            try
            {
                _completedEntities.Add(result, _cancelToken);
            }
            catch (OperationCanceledException)
            {
                // Intentionally left blank
            }
        }

        /// <summary>
        /// Runs only once: a second call throws whether or not the first has finished. With no
        /// queued entities, the collection is completed at once, so the returned enumeration ends
        /// immediately.
        /// </summary>
        public IEnumerable<ResolutionResult> Resolve(CancellationToken cancelToken)
        {
            if (_state == InProgress)
            {
                throw new InvalidOperationException(Resources.MachineResolutionAlreadyStarted);
            }

            if(_state == Completed)
            {
                throw new InvalidOperationException(Resources.MachineResolutionCannotBeRestarted);
            }

            // Cooperative multitasking.
            _cancelToken = cancelToken;

            // check to see if there is work to be done
            _state = _entitiesToResolve.Count > 0 ? InProgress : Completed;

            // Handoff to a task that will dispatch children tasks to evaluate each resolved entity.
            if (_state == InProgress)
            {
                // CancellationToken.None makes the task run even when the token is already
                // canceled, so its finally always completes the collection and the consumer is
                // never left blocked.
                Task.Run(ResolveEntitiesAsync, CancellationToken.None);
            }
            else
            {
                _completedEntities.CompleteAdding();
            }

            // Implementation note: This function should not itself be asynchronous.
            return _completedEntities.GetConsumingEnumerable(_cancelToken);
        }

        /// <summary>
        /// Counts an excluded address but, unlike the RealMachine and ResolvableMachine overloads,
        /// records nothing for later publishing.
        /// </summary>
        public bool ShouldExclude(IPAddress candidate, IExcluder excluder)
        {
            Argument.NotNull(candidate, "candidate");

            if (excluder?.ExcludeIPAddress(candidate) == true)
            {
                _excluded++;
                return true;
            }

            return false;
        }

        public bool ShouldExclude(RealMachine candidate, IExcluder excluder)
        {
            Argument.NotNull(candidate, "candidate");

            if (excluder?.ExcludeRealMachine(candidate) == true)
            {
                _excluded++;
                lock (_exludedAndFiltered) _exludedAndFiltered.Add(Tuple.Create(candidate, ResolutionErrorCode.Excluded));
                return true;
            }

            return false;
        }

        public bool ShouldExclude(ResolvableMachine candidate, IExcluder excluder)
        {
            Argument.NotNull(candidate, "candidate");

            // A machine is excluded by its name or by its address; the record keeps the name and
            // extended properties, with null passed as the second RealMachine argument.
            if (excluder != null && (excluder.ExcludeMachine(candidate.Name) || excluder.ExcludeIPAddress(candidate.Address)))
            {
                _excluded++;
                lock (_exludedAndFiltered) _exludedAndFiltered.Add(Tuple.Create(new RealMachine(candidate.Name, null, candidate.ExtendedProperties), ResolutionErrorCode.Excluded));
                return true;
            }

            return false;
        }

        public bool ShouldFilter(RealMachine candidate, IExcluder excluder)
        {
            Argument.NotNull(candidate, "candidate");

            if (excluder?.FilterRealMachine(candidate) == true)
            {
                _filtered++;
                lock (_exludedAndFiltered) _exludedAndFiltered.Add(Tuple.Create(candidate, ResolutionErrorCode.Filtered));
                return true;
            }

            return false;
        }

        /// <summary>
        /// The pruner decides whether this machine was seen before; a true answer is traced and
        /// counted in Duplicates.
        /// </summary>
        public bool ShouldPrune(RealMachine candidate)
        {
            Argument.NotNull(candidate, "candidate");

            if (_pruner.ShouldPrune(candidate))
            {
                Trace.Out().Information("Duplicate RealMachine {0} {1}", candidate.MachineName, candidate.DomainName);
                _duplicates++;
                return true;
            }

            return false;
        }

        public bool ShouldPrune(ResolvableMachine candidate)
        {
            Argument.NotNull(candidate, "candidate");

            if (_pruner.ShouldPrune(candidate))
            {
                Trace.Out().Information("Duplicate ResolvableMachine {0} {1}", candidate.Name, candidate.DomainName);
                _duplicates++;
                return true;
            }

            return false;
        }

        public void Dispose()
        {
            // The iterator needs to be fully consumed when it's completed or it will leak.
            if (_state != NotStarted)
            {
                // IsCompleted turns true only after CompleteAdding and once the collection is
                // empty, and TryTake with an infinite wait blocks until an item or completion
                // arrives, so Dispose waits for background resolution to finish.
                while (!_completedEntities.IsCompleted)
                {
                    _completedEntities.TryTake(out ResolutionResult _, Timeout.Infinite);
                }
            }

            _completedEntities.Dispose();

            if (_pruner != null)
            {
                _pruner.Dispose();
                // Nulling the fields makes a second Dispose skip them.
                _pruner = null;
            }

            if (_resolvingLimiter != null)
            {
                _resolvingLimiter.Dispose();
                _resolvingLimiter = null;
            }
        }

        /// <summary>
        /// Publishes one machine's outcome through resultCreator, or through the shared
        /// MachineResultCreator when resultCreator is null.
        /// </summary>
        internal void PublishResult(IExcluder excluder, IResultCreator resultCreator, RealMachine machine, Exception error = null)
        {
            var creator = resultCreator ?? _defaultResultCreator;

            // After cancellation, a Canceled result is sent and no filter, exclude or prune check
            // runs, so no counter changes.
            if (IsCanceled)
            {
                PublishResult(creator.Create(machine, ResolutionExceptionFactory.Create(ResolutionErrorCode.Canceled)));
                return;
            }

            // Special case code. Errors will not be gated out by the excluders but results will.
            if (error == null)
            {
                // The checks short-circuit in this order, so a filtered machine is neither tested
                // for exclusion nor seen by the pruner; only a machine that passes both is counted
                // as a duplicate or published.
                if (!ShouldFilter(machine, excluder) && !ShouldExclude(machine, excluder) && !ShouldPrune(machine))
                {
                    PublishResult(creator.Create(machine, null));
                }
            }
            else if (!ShouldPrune(machine))
            {
                PublishResult(creator.Create(machine, error));
            }
        }

        internal async Task<RealMachine> RunLimitedAsync(Func<Task<RealMachine>> action, CancellationToken cancellationToken)
        {
            // WaitAsync sits outside the try: if the wait is canceled, no slot was taken, so none
            // must be released.
            await _resolvingLimiter.WaitAsync(cancellationToken).ConfigureAwait(false);

            try
            {
                return await action().ConfigureAwait(false);
            }
            finally
            {
                _resolvingLimiter.Release();
            }
        }

        /// <summary>
        /// A helper function to test the cancellation status of this MachineResolver.
        /// </summary>
        internal void ThrowIfCancellationRequested()
        {
            _cancelToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Raised from entity tasks, so handlers run on thread pool threads and may run
        /// concurrently.
        /// </summary>
        private void OnResolutionError(object sender, ResolutionErrorEventArgs e)
        {
            ResolutionError?.Invoke(sender, e);
        }

        private void ParseEntityList(IEnumerable<ResolvableEntity> entitites, IExcluder excluder)
        {
            foreach (var entity in entitites)
            {
                _entitiesToResolve.Push(Tuple.Create(entity, excluder ));
            }
        }

        /// <summary>
        /// Runs after the entity tasks finish; each record passes ShouldPrune first, so a machine
        /// the pruner has already seen is dropped and counted as a duplicate. These results use
        /// MachineResolutionResult directly rather than an IResultCreator.
        /// </summary>
        private void PublishExcludedAndFiltered()
        {
            foreach (var item in _exludedAndFiltered.Where(item => !ShouldPrune(item.Item1)))
            {
                PublishResult(new MachineResolutionResult(item.Item1, ResolutionExceptionFactory.Create(item.Item2)) );
            }
        }

        private async Task ResolveEntitiesAsync()
        {
            try
            {
                // The stack enumerates the last-pushed entry first, so the final entity of the
                // final group starts first; TakeWhile stops starting entities once cancellation is
                // requested, and ToArray starts every remaining one before WhenAll waits.
                await Task.WhenAll(
                    _entitiesToResolve
                        .TakeWhile(item => !_cancelToken.IsCancellationRequested)
                        .Select(item => ResolveEntityAsync(item.Item1, item.Item2))
                        .ToArray())
                    .ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled.");
            }
            catch (Exception e)
            {
                // Other failures are traced unless critical and then rethrown; the finally still
                // publishes the records and completes the collection.
                if (!e.IsCritical())
                {
                    Trace.Out().Error(e);
                }
                throw;
            }
            finally
            {
                // Always runs, so the consumer's enumeration ends even after cancellation or
                // failure.
                PublishExcludedAndFiltered();
                SetComplete();
            }
        }

        private async Task ResolveEntityAsync(ResolvableEntity entity, IExcluder excluder)
        {
            // A ResolutionException from one entity is reported through ResolutionError and does
            // not stop the others; any other non-cancellation exception propagates to
            // ResolveEntitiesAsync.
            try
            {
                ThrowIfCancellationRequested();
                await entity.ResolveAsync(this, excluder).ConfigureAwait(false);
            }
            catch (ResolutionException ex)
            {
                Trace.Out().Error(ex);
                OnResolutionError(this, new ResolutionErrorEventArgs(entity, ex));
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Canceled {0}.", entity.Name);
            }
        }

        /// <summary>
        /// Setting Completed makes any later Resolve throw, and CompleteAdding lets the consuming
        /// enumeration finish once the remaining results are taken.
        /// </summary>
        private void SetComplete()
        {
            _state = Completed; // the resolution task has completed
            _completedEntities.CompleteAdding();
        }
    }
}
