using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Host;
using MELRERO.Host.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Services.Import.Cache;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// This service monitors the console's results queue for new result files in the underlying file system and 
    /// processes them with minimal load.
    /// The monitor is initialized to monitor a directory on the underlying file system that is used by the console
    /// to store results files.
    /// </summary>
    public sealed class QueueMonitorServiceComponent : IHostedComponent, IListener<ConfigurationChangedMessage>
    {
        /// <summary>
        /// One permit serialises every replacement, start, shutdown and notification of the
        /// dispatcher, so only one dispatcher ever exists at a time.
        /// </summary>
        private SemaphoreSlim _dispatcherLock = new SemaphoreSlim(1, 1);
        private Dispatcher _dispatcher;
        private IHost _host;
        private bool _listeningForEvents;

        /// <summary>
        /// Gracefully ceases polling and stops the results pipeline.
        /// </summary>
        /// <param name="timeout">The maximum amount of time to wait for the dispatcher lock.</param>
        /// <returns>An awaitable <see cref="Task"/>.</returns>
        public async Task ShutdownAsync(TimeSpan timeout)
        {
            // On timeout the permit was not taken, so neither Shutdown nor Release is called.
            if (!await _dispatcherLock.WaitAsync(timeout).ConfigureAwait(false))
            {
                Trace.Out().Warning("Timed out waiting for the dispatcher lock; the dispatcher was not shut down.");
                return;
            }
            try
            {
                _dispatcher?.Shutdown();
            }
            finally
            {
                _dispatcherLock.Release();
            }
        }

        /// <summary>
        ///     Starts the host so that it can serve requests.
        /// </summary>
        /// <param name="host"> The hosted service container. </param>
        /// <param name="cancellationToken">An object that can be used to cancel the operation.</param>
        /// <returns>
        ///     A <see cref="ComponentState"/> value signifying the result of trying to start the component.
        /// </returns>
        /// <exception cref="ArgumentNullException"> <paramref name="host"/> is <see langword="null"/>. </exception>
        public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            Argument.NotNull(host, "host");

            // The permit is taken before reading configuration so a configuration-change message
            // cannot build a second dispatcher while this one is being created.
            await _dispatcherLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                var configuration = await ConsoleResultQueueConfiguration.CreateAsync(cancellationToken).ConfigureAwait(false);
                _dispatcher = new Dispatcher(configuration);
                _dispatcher.Start();
            }
            catch (ConnectionException connException)
            {
                // We may be depending on some sort of network-based service, such as the database, to be started in order 
                // to start this component. If we encounter that sort of issue, we can tell the host that we should be re-queued to be started later...
                Trace.Out().Warning("Unable to connect to the database on start-up, re-queuing the component to start later: {0}.", connException);

                // A connection failure can come after the dispatcher was constructed; disposing it
                // here leaves the field null for the next start attempt.
                if (_dispatcher != null)
                {
                    _dispatcher.Dispose();
                    _dispatcher = null;
                }

                // The early return skips subscribing and registering with the host; those happen
                // only on a successful start.
                return ComponentState.RequeueStart;
            }
            finally
            {
                _dispatcherLock.Release();
            }

            //(KB 581) We can't rely on the host having the event aggregator at this point because 
            // the hosted components may not be started yet.
            _host = host;
            // Subscribing happens outside the lock because the handler for configuration changes
            // itself takes the same lock.
            var eventAggregator = _host.GetService<IEventAggregator>();
            if (eventAggregator == null)
            {
                Trace.Out().Warning("No event aggregator is registered with the host, will not listen for the configuration changes events.");
            }
            else
            {
                eventAggregator.Subscribe(this);
                // The flag records the subscription so StopListening unsubscribes only once and
                // only if subscribing happened.
                _listeningForEvents = true;
            }

            _host.AddService(this);
            return ComponentState.RunStart;
        }
        public void Dispose()
        {
            // Unsubscribe first so no configuration change can rebuild a dispatcher while disposal
            // tears it down.
            StopListening(); // Part of (ST-642)
            // A second Dispose finds the semaphore already null and returns.
            if (_dispatcherLock == null)
            {
                return;
            }

            _dispatcherLock.Wait();
            try
            {
                if (_dispatcher != null)
                {
                    _dispatcher.Dispose();
                    _dispatcher = null;
                }
            }
            finally
            {
                _dispatcherLock.Release();
            }

            // The semaphore is released before disposal; after this, NewResultAvailable would fail
            // on the null field.
            _dispatcherLock.Dispose();
            _dispatcherLock = null;
        }

        // (KB 581) We don't have the OperationContext as a HostService, so we are getting some
        // null OperationContext exceptions from the log messages when the TE is started after
        // MELRERO.Services. In order to work around these, this component has been hooked into the
        // configuration change event to shut down and re-start the timer, which better gives
        // the host time to set up contexts as they should be set up.
        public async void Receive(ConfigurationChangedMessage receivedEvent)
        {
            // async void: an exception thrown here is not observed by the publisher of the
            // message, so it is traced here.
            await _dispatcherLock.WaitAsync().ConfigureAwait(false);
            try
            {
                // The old dispatcher is fully disposed before the new one starts, so two pollers
                // never watch the same folders.
                if (_dispatcher != null)
                {
                    _dispatcher.Dispose();
                    _dispatcher = null;
                }

                // CancellationToken.None means a slow configuration read holds the lock until it
                // finishes.
                var configuration = await ConsoleResultQueueConfiguration.CreateAsync(CancellationToken.None).ConfigureAwait(false);
                _dispatcher = new Dispatcher(configuration);
                _dispatcher.Start();

                ConsoleIdentityCache.Refresh();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Unable to restart the queue monitor after a configuration change.");
            }
            finally
            {
                _dispatcherLock.Release();
            }
        }

        /// <summary>
        ///     Unsubscribes to any events that may have been subscribed to defensively when the component was started.
        /// </summary>
        /// <remarks>Part of ST-642: Better cleanup of the DB connections</remarks>
        public void StopListening()
        {
            if (_listeningForEvents)
            {
                _host.GetService<IEventAggregator>()?.Unsubscribe(this);
                _listeningForEvents = false;
            }
        }

        /// <summary>
        /// Notifies the queue monitor that there is a new file to process.
        /// </summary>
        internal void NewResultAvailable()
        {
            // Blocking wait; the lock guarantees the dispatcher is not being disposed while it is
            // notified.
            _dispatcherLock.Wait();
            try
            {
                // Part of ST-642: Better cleanup of the DB connections
                // If the dispatcher is null, our component is shut down, so we don't care
                // about the result file.
                _dispatcher?.NewResultAvailable();
            }
            finally
            {
                _dispatcherLock.Release();
            }
        }
    }
}
