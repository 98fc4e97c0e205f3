/*
 * Hosted component that keeps the scheduled export task in step with the configuration. StartAsync
 * applies the current schedule, then subscribes to configuration change messages when the host
 * offers an event aggregator, and each such message applies the schedule again. ShutdownAsync,
 * StopListening and Dispose all disable the scheduled task. The last two also unsubscribe, but
 * only when a subscription was made.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Host;
using MELRERO.Host.Configuration;

namespace MELRERO.Services.Export
{
    /// <summary>
    ///     Implements an <see cref="IHostedComponent" /> for data rollup.
    /// </summary>
    public sealed class ExportServiceComponent : IHostedComponent, IListener<ConfigurationChangedMessage>
    {
        private IHost _host;
        /// <summary>
        /// Set only after a successful Subscribe, so StopListening unsubscribes at most once and
        /// only when it subscribed.
        /// </summary>
        private bool _listeningForEvents;

        /// <inheritdoc />
        public Task ShutdownAsync( TimeSpan timeout )
        {
            Exporter.Shutdown();
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public async Task<ComponentState> StartAsync( IHost host, CancellationToken cancellationToken )
        {
            Argument.NotNull( host, nameof( host ) );
            _host = host;
            // The schedule is applied before subscribing, so a failure here leaves the component
            // unsubscribed and passes the exception to the host.
            await Exporter.SetScheduleAsync( cancellationToken ).ConfigureAwait( false );
            IEventAggregator eventAggregator = _host.GetService<IEventAggregator>();
            if (eventAggregator is null)
            {
                Trace.Out().Warning( "No event aggregator is registered with the host, will not listen for the configuration changes events." );
            }
            else
            {
                eventAggregator.Subscribe( this );
                _listeningForEvents = true;
            }
            return ComponentState.Running;
        }

        /// <inheritdoc />
        public void Dispose() => StopListening();

        /// <inheritdoc />
        public async void Receive( ConfigurationChangedMessage receivedEvent )
        {
            // Errors are caught and logged here because this handler returns void and has no
            // caller to report them to.
            try
            {
                await Exporter.SetScheduleAsync( CancellationToken.None ).ConfigureAwait( false );
            }
            catch (Exception ex)
            {
                Trace.Out().Error( ex, "Could not update the export schedule after a configuration change." );
            }
        }

        /// <inheritdoc />
        public void StopListening()
        {
            if (_listeningForEvents)
            {
                _host.GetService<IEventAggregator>()?.Unsubscribe( this );
                _listeningForEvents = false;
            }
            Exporter.Shutdown();
        }
    }
}
