using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Host;
using MELRERO.Host.Configuration;

namespace MELRERO.Services.Agent.Protect
{
    /// <summary>
    /// Manages external synchronization for the console.
    /// </summary>
    /// <list type="ordered">
    ///   <item>
    ///     <description>
    ///       Send the console information, which also gets a list of cloud service endpoints,
    ///       including the next endpoint to try.
    ///     </description>
    ///   </item>
    ///   <item>
    ///     <description>
    ///       If one or more agents have been attached to the console then we will have a list
    ///       of agent ids to locally approve based on the approval method. But note that if
    ///       it is registration approval then we must wait until the console has been acknowledged, so we
    ///       have to wait until console management settings are set to available in order
    ///       to acknowledge.
    ///     </description>
    ///   </item>
    ///   <item>
    ///     <description>
    ///       If cloud console management is available and the console is acknowledged, then:
    ///       <list type="numbered">
    ///         <item>
    ///           <description>
    ///             Processed endpoint specific tasks - report results.
    ///           </description>
    ///         </item>
    ///         <item>
    ///           <description>
    ///             Full policy synchronization - send all agent specific console setting so they can update
    ///             their agent settings.
    ///           </description>
    ///         </item>
    ///         <item>
    ///           <description>
    ///             Send agent statuses that have changed.
    ///           </description>
    ///         </item>
    ///       </list>
    ///     </description>
    ///   </item>
    ///   <item>
    ///     <description>
    ///       If cloud console management is available then we can check acknowledged agent registrations after
    ///       the acknowledged status is set (sent in the above steps).
    ///     </description>
    ///   </item>
    /// </list>
    public sealed class CloudSynchronizationComponent
        : IHostedComponent, IListener<ConfigurationChangedMessage>
    {
        #region Data

        /// <summary>
        /// Static, so the last host started is shared by all instances.
        /// </summary>
        static IHost _host;
        bool _listeningForEvents;

        #endregion
        #region IDisposable implementation

        public void Dispose()
        {
            // No implementation.
        }

        #endregion
        #region IHostedComponent implementation

        public Task ShutdownAsync(TimeSpan timeout)
        {
            return CloudSynchronization.ShutdownAsync(timeout);
        }

        /// <summary>
        /// Settings are applied before subscribing, so configuration changes are only heard once
        /// startup succeeds.
        /// </summary>
        public async Task<ComponentState> StartAsync(IHost host, CancellationToken cancellationToken)
        {
            Argument.NotNull(host, "host");

            _host = host;
            try
            {
                await CloudSynchronization.UpdateSynchronizationForCurrentSettingsAsync(true, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (ConnectionException ex)
            {
                // This component can be started independently of the database.
                // If we can't connect then we need to retry later.

                Trace.Out().Warning("Unable to connect to the database on start-up, re-queuing the component to start later: {0}.", ex);

                // Retry lets the host start this component again later while the database is
                // unavailable.
                return ComponentState.Retry;
            }

            // NOTE: We don't listen if there is an error. Let the administrator restart the console and try again then.

            SubscribeToConfigurationChangedEvent();

            return ComponentState.Running;
        }

        /// <summary>
        /// Unsubscribes only if the subscription succeeded; calling it more than once does nothing.
        /// </summary>
        public void StopListening()
        {
            if (!_listeningForEvents)
            {
                return;
            }

            var aggregator = _host.GetService<IEventAggregator>();

            aggregator?.Unsubscribe<ConfigurationChangedMessage>(this);

            _listeningForEvents = false;
        }

        #endregion
        #region IListener implementation

        /// <summary>
        /// async void: a failed database connection is traced here as a warning, any other
        /// exception as an error, so none escapes to end the process.
        /// </summary>
        public async void Receive(ConfigurationChangedMessage receivedEvent)
        {
            // On the configuration changed event.

            Trace.Out().Verbose("Configuration changed.");

            try
            {
                // No token, so a configuration change cannot cancel this update.
                await CloudSynchronization.UpdateSynchronizationForCurrentSettingsAsync(true, CancellationToken.None)
                    .ConfigureAwait(false);
            }
            catch (ConnectionException ex)
            {
                Trace.Out().Warning("Unable to connect to the database after a configuration change: {0}.", ex);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex, "Unable to update the synchronization after a configuration change.");
            }
        }
        
        #endregion
        #region Private methods

        void SubscribeToConfigurationChangedEvent()
        {
            var aggregator = _host.GetService<IEventAggregator>();
            if (aggregator == null)
            {
                Trace.Out().Warning("No event aggregator is registered with the host, " + 
                    "will not listen for the configuration changes events.");

                return;
            }

            aggregator.Subscribe<ConfigurationChangedMessage>(this);

            // Set only after Subscribe succeeds, so StopListening never unsubscribes something
            // that was never subscribed.
            _listeningForEvents = true;
        }

        #endregion
    }
}
