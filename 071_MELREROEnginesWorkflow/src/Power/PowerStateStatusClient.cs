namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.ServiceModel;

    using MELRERO.Core;
    using Services.Interfaces.Console.Power;
    using Trace = MELRERO.Engines.Workflow.Trace;

    /// <summary>
    /// Provides an extensibility point for the WCF client proxy that sends power state change status messages.
    /// </summary>
    internal sealed class PowerStateStatusClient : IPowerStateStatus, IDisposable
    {
        #region Fields

        private ChannelFactory<IPowerStateStatus> _factory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerStateStatusClient"/> class.
        /// </summary>
        /// <param name="powerStateStatusUri">The <see cref="Uri"/> of the server to communicate progress back to.</param>
        internal PowerStateStatusClient(Uri powerStateStatusUri)
        {
            Argument.NotNull(powerStateStatusUri, "powerStateStatusUri");

            var binding = new NetNamedPipeBinding
            {
                Namespace = "http://schemas.product.example/Services/Protect/Power"
            };

            var endpoint = new EndpointAddress(powerStateStatusUri);
            _factory = new ChannelFactory<IPowerStateStatus>(binding, endpoint);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases resources owned by the <see cref="PowerStateStatusClient"/> object.
        /// </summary>
        public void Dispose()
        {
            if (_factory == null)
                return;

            ((IDisposable)_factory).Dispose();
            _factory = null;
        }

        /// <summary>
        /// Called when a status message is available.
        /// </summary>
        /// <param name="data">A <see cref="PowerStateMessage"/> containing the data for the status.</param>
        public void OnStatus(PowerStateMessage data)
        {
            Argument.NotNull(data, "data");

            IPowerStateStatus powerStateStatusClient = null;

            try
            {
                powerStateStatusClient = _factory.CreateChannel();
                powerStateStatusClient.OnStatus(data);
            }
            catch (EndpointNotFoundException)
            {
                Trace.Out().Warning(Properties.Resources.StatusEndpointNotFound_2, data.ContextId, data.MachineId);
            }
            catch (CommunicationException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
            }
            finally
            {
                (powerStateStatusClient as ICommunicationObject)?.CloseAndDispose();
            }
        }
        /// <summary>
        /// Called when a status message is available.
        /// </summary>
        /// <param name="contextId">The Guid of the completed deployment.</param>
        public void OnComplete(Guid contextId)
        {
            IPowerStateStatus powerStateStatusClient = null;

            try
            {
                powerStateStatusClient = _factory.CreateChannel();
                powerStateStatusClient.OnComplete(contextId);
            }
            catch (EndpointNotFoundException)
            {
                Trace.Out().Warning(Properties.Resources.StatusEndpointNotFound_1, contextId);
            }
            catch (CommunicationException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (TimeoutException ex)
            {
                Trace.Out().Error(ex);
            }
            finally
            {
                (powerStateStatusClient as ICommunicationObject)?.CloseAndDispose();
            }
        }
        #endregion
    }
}
