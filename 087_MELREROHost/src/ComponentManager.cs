/*
 * Loads the hosted components listed in the st/host configuration section, starts them in priority
 * order, retries those that report they are waiting for resources on a backoff timer, and shuts
 * them down. LoadFromConfiguration fills _components in parallel. StartAllAsync builds _retryQueue
 * from it and passes control to StartComponentsAsync, which the retry timer also calls, so every
 * start pass runs while holding _retryTimerLock. Components that start move into
 * _startedComponents, which StopAllAsync walks. Once StopAllAsync or Dispose sets the shutdown
 * flag, no further start attempts are made; LoadFromConfiguration must run before StartAllAsync,
 * and the timer exists only after StartAllAsync.
 */
namespace MELRERO.Host
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Core.Configuration;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Host.Configuration;

    public sealed class ComponentManager : IDisposable
    {
        /// <summary>
        /// Upper bound for the doubling retry delay: 5000 ms grows to 10000, 20000 and 40000, then
        /// stays at 60000.
        /// </summary>
        const int MaxRetryIntervalMilliseconds = 60000;

        /// <summary>
        /// Value stored in _shuttingDown once shutdown begins; zero means still running.
        /// </summary>
        const int ShuttingDown = 1;

        readonly IHost _host;
        /// <summary>
        /// Name to (component, priority) for components that reported Started; a plain Dictionary,
        /// written only inside StartComponentsAsync while the retry lock is held.
        /// </summary>
        readonly Dictionary<string, Tuple<IHostedComponent, int>> _startedComponents = new Dictionary<string, Tuple<IHostedComponent, int>>();
        /// <summary>
        /// Every loaded component by its configured name, with its priority; concurrent because
        /// LoadComponent adds to it from Parallel.ForEach threads. Dispose sets it to null.
        /// </summary>
        ConcurrentDictionary<string, Tuple<IHostedComponent, int>> _components = new ConcurrentDictionary<string, Tuple<IHostedComponent, int>>();
        int _retryIntervalMilliseconds = 5000;
        /// <summary>
        /// Names still waiting to start; StartAllAsync builds it and start passes shrink it as
        /// components start or fail.
        /// </summary>
        List<string> _retryQueue;
        /// <summary>
        /// Serializes start passes between StartAllAsync and timer callbacks, and guards
        /// _retryTimer.
        /// </summary>
        SemaphoreSlim _retryTimerLock = new SemaphoreSlim(1, 1);
        Timer _retryTimer;
        int _shuttingDown;

        public ComponentManager(IHost host)
        {
            // A null host falls back to the shared process-wide HostRuntime.
            _host = host ?? HostRuntime.DefaultHost;
        }

        public IHost Host { get { return _host; } }

        public static Task<IHostedComponent> LoadComponentAndStartAsync(string assemblyFile, string typeName, CancellationToken cancellationToken)
        {
            return LoadComponentAndStartAsync(assemblyFile, typeName, HostRuntime.DefaultHost, cancellationToken);
        }

        /// <summary>
        /// Creates the type from the assembly file in the current AppDomain and starts it,
        /// returning the component only when StartAsync reports Started. Any other state,
        /// WaitingForResources included, disposes it and returns null; an exception disposes it
        /// before being rethrown.
        /// </summary>
        public static async Task<IHostedComponent> LoadComponentAndStartAsync(string assemblyFile, string typeName, IHost host, CancellationToken cancellationToken)
        {
            IHostedComponent component = null;

            try
            {
                component = (IHostedComponent)AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(assemblyFile, typeName);

                if (await component.StartAsync(host, cancellationToken).ConfigureAwait(false) != ComponentState.Started)
                {
                    component.Dispose();
                    component = null;
                }
            }
            catch (Exception)
            {
                if (component != null)
                {
                    component.Dispose();
                }

                throw;
            }

            return component;
        }

        /// <summary>
        /// Reads st/host and loads every configured component in parallel; a missing section only
        /// logs a warning and loads nothing.
        /// </summary>
        public void LoadFromConfiguration()
        {
            var section = STConfigurationManager.GetSection<STHostSection>(ConfigurationUserLevel.None, "st/host");

            if (section == null)
            {
                Trace.Out().Warning("st/host section is not present, no components will be loaded.");

                return;
            }

            try
            {
                // LoadComponent logs and swallows non-critical load errors itself; exceptions that
                // escape are gathered into an AggregateException, which is rethrown only if one of
                // them is critical.
                Parallel.ForEach(section.Components.Cast<STComponentElement>(), this.LoadComponent);
            }
            catch (AggregateException ex)
            {
                Trace.Out().Error(ex, "Some of the components failed to load.");

                if (ex.InnerExceptions.Any(e => e.IsCritical()))
                {
                    throw;
                }
            }
        }

        public async Task StartAllAsync(CancellationToken cancellationToken)
        {
            // Higher priority starts first and the default -1 sorts last; for example priorities
            // 5, 0 and -1 start in that order.
            _retryQueue = _components.OrderByDescending(component => component.Value.Item2).Select(component => component.Key).ToList();

            await _retryTimerLock.WaitAsync(cancellationToken).ConfigureAwait(false);

            try
            {
                await StartComponentsAsync(cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _retryTimerLock.Release();
            }
        }

        /// <summary>
        /// The flag is set before taking the lock so that a running start pass stops at its next
        /// component; the timer is then disposed under the lock.
        /// </summary>
        public async Task StopAllAsync(TimeSpan timeout)
        {
            Interlocked.Exchange(ref _shuttingDown, ShuttingDown);

            await _retryTimerLock.WaitAsync().ConfigureAwait(false);

            try
            {
                if (_retryTimer != null)
                {
                    _retryTimer.Dispose();
                    _retryTimer = null;
                }
            }
            finally
            {
                _retryTimerLock.Release();
            }

            // One shared start time, so each component gets only what is left of the overall
            // timeout.
            var shutdownStarted = DateTime.UtcNow;

            try
            {
                // Components with priority -1 shut down together in parallel, before the
                // prioritized ones.
                await Task.WhenAll(_startedComponents.Where(component => component.Value.Item2 == -1)
                                                     .Select(component => ShutdownComponentAsync(component, timeout, shutdownStarted))).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Some of the components failed to shut down.");

                if (ex.IsCritical())
                {
                    throw;
                }
            }

            // Prioritized components then stop one at a time in ascending priority, the reverse of
            // the descending start order.
            foreach (var component in _startedComponents.Where(component => component.Value.Item2 >= 0).OrderBy(component => component.Value.Item2))
            {
                await ShutdownComponentAsync(component, timeout, shutdownStarted).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Marks shutdown, stops the timer under the lock, then disposes the lock and every loaded
        /// component, started or not. A second call returns early because the lock is already null.
        /// </summary>
        public void Dispose()
        {
            Interlocked.Exchange(ref _shuttingDown, ShuttingDown);

            if (_retryTimerLock == null)
            {
                return;
            }

            _retryTimerLock.Wait();

            try
            {
                if (_retryTimer != null)
                {
                    _retryTimer.Dispose();
                    _retryTimer = null;
                }
            }
            finally
            {
                _retryTimerLock.Release();
            }

            // OnTimeoutExpired reads this field before waiting and catches
            // ObjectDisposedException, so a callback racing with disposal exits instead of running
            // a start pass.
            _retryTimerLock.Dispose();
            _retryTimerLock = null;

            if (_components != null)
            {
                foreach (var component in _components.Values)
                {
                    component.Item1.Dispose();
                }

                _components = null;
            }
        }

        /// <summary>
        /// Runs at the end of each start pass, under the lock. With names left, the first call
        /// creates a stopped timer and arms it for 5000 ms, and each later call doubles the delay
        /// up to the cap. An empty queue disposes the timer.
        /// </summary>
        void ConfigureNextRetryInterval()
        {
            if (_retryQueue.Count > 0)
            {
                if (_retryTimer == null)
                {
                    _retryTimer = new Timer(OnTimeoutExpired, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    _retryIntervalMilliseconds = Math.Min(_retryIntervalMilliseconds * 2, MaxRetryIntervalMilliseconds);
                }

                // One-shot: the period is Infinite, so the next pass has to rearm it.
                _retryTimer.Change(_retryIntervalMilliseconds, Timeout.Infinite);
            }
            else
            {
                if (_retryTimer != null)
                {
                    _retryTimer.Dispose();
                    _retryTimer = null;
                }
            }
        }

        /// <summary>
        /// Instantiates one configured component; a non-critical creation error is logged and that
        /// component is skipped.
        /// </summary>
        void LoadComponent(STComponentElement componentConfig)
        {
            IHostedComponent component;

            try
            {
                component = (IHostedComponent)AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(componentConfig.AssemblyFile, componentConfig.TypeName);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Component '{0}' failed to load.", componentConfig.Name);

                if (ex.IsCritical())
                {
                    throw;
                }

                return;
            }

            // If the name is already present, TryAdd keeps the existing entry and this instance is
            // not stored.
            _components.TryAdd(componentConfig.Name, Tuple.Create(component, componentConfig.Priority));

            Trace.Out().Information("Component '{0}' loaded.", componentConfig.Name);
        }

        /// <summary>
        /// Timer callback that runs another start pass under the lock. The field is copied to a
        /// local because Dispose may set it to null while the callback runs.
        /// </summary>
        async void OnTimeoutExpired(object state)
        {
            var retryTimerLock = _retryTimerLock;

            if (retryTimerLock == null)
            {
                return;
            }

            try
            {
                await retryTimerLock.WaitAsync().ConfigureAwait(false);
            }
            catch (ObjectDisposedException)
            {
                return;
            }

            try
            {
                await StartComponentsAsync(CancellationToken.None).ConfigureAwait(false);
            }
            finally
            {
                try
                {
                    // Release can throw ObjectDisposedException if Dispose disposed the lock
                    // during the pass; that exception is ignored.
                    retryTimerLock.Release();
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        /// <summary>
        /// Passes on what is left of the overall timeout, never below zero: with 15 s in total and
        /// 4 s already spent the component gets 11 s, and after 20 s it gets zero.
        /// </summary>
        static async Task ShutdownComponentAsync(KeyValuePair<string, Tuple<IHostedComponent, int>> component, TimeSpan timeout, DateTime shutdownStarted)
        {
            var adjustedTimeout = timeout - (DateTime.UtcNow - shutdownStarted);

            if (adjustedTimeout < TimeSpan.Zero)
            {
                adjustedTimeout = TimeSpan.Zero;
            }

            try
            {
                await component.Value.Item1.ShutdownAsync(adjustedTimeout).ConfigureAwait(false);

                Trace.Out().Information("Component '{0}' shutdown.", component.Key);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Component '{0}' failed to shutdown.", component.Key);

                // Non-critical failures are only logged, so the remaining components still get
                // shut down.
                if (ex.IsCritical())
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Turns a non-critical exception from StartAsync into Failed, so the caller disposes the
        /// component and drops it.
        /// </summary>
        async Task<ComponentState> StartComponentAsync(IHostedComponent component, string name, CancellationToken cancellationToken)
        {
            try
            {
                return await component.StartAsync(_host, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Component '{0}' failed to start.", name);

                if (ex.IsCritical())
                {
                    throw;
                }

                return ComponentState.Failed;
            }
        }

        async Task StartComponentsAsync(CancellationToken cancellationToken)
        {
            // Snapshot, because the loop removes names from _retryQueue.
            var componentsToStart = _retryQueue.ToArray();

            foreach (string name in componentsToStart)
            {
                // Atomic read of the flag; a shutdown ends the pass before the next component.
                if (Interlocked.CompareExchange(ref _shuttingDown, 0, 0) == ShuttingDown)
                {
                    return;
                }

                var component = _components[name];

                switch (await StartComponentAsync(component.Item1, name, cancellationToken).ConfigureAwait(false))
                {
                    // The name stays in _retryQueue for the next timer pass.
                    case ComponentState.WaitingForResources:
                        Trace.Out().Warning("Component '{0}' is not ready to start, placing it in a retry queue to be retried in '{1}' seconds.", name, _retryIntervalMilliseconds / 1000);
                        continue;

                    case ComponentState.Started:
                        _retryQueue.Remove(name);
                        _startedComponents.Add(name, component);

                        Trace.Out().Information("Component '{0}' started.", name);

                        continue;

                    case ComponentState.Failed:
                        break;

                    // Any other state leaves the name queued, like WaitingForResources.
                    default:
                        continue;
                }

                // Only Failed reaches this point: the component is disposed and removed from both
                // the loaded set and the queue, so it is never retried.
                Trace.Out().Warning("Component '{0}' failed to start.", name);

                component.Item1.Dispose();
                _components.TryRemove(name, out component);

                _retryQueue.Remove(name);
            }

            // Rearms or stops the timer, depending on what is left in the queue.
            ConfigureNextRetryInterval();
        }
    }
}
