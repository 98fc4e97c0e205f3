/*
 * Forwards power-status events for virtual machines to a listener at a named-pipe WCF endpoint
 * given by a URI. The constructor builds one ChannelFactory for that endpoint. Each OnStatus or
 * OnComplete call opens a fresh channel from it, makes one call and closes the channel through
 * CloseAndDispose, so no channel outlives a call. Endpoint, communication and timeout failures are
 * traced rather than thrown, so a missing or slow listener does not stop the sender. The event
 * methods use the factory that Dispose releases, so they are only usable before Dispose.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Power;

using MELRERO.Engines.Workflow.Properties;

namespace MELRERO.Engines.Workflow.Power
{
    /// <summary>
    /// Client class to handle events on the receiver if we are using discoverd power state on machines hosted by VMware.
    /// </summary>
    internal sealed class VirtualPowerStatusClient : IVirtualPowerStatus, IDisposable
    {
        /// <summary>
        /// Shared by both event methods. Dispose sets it to null, which makes a second Dispose
        /// return early.
        /// </summary>
        private ChannelFactory<IVirtualPowerStatus> _factory;

        /// <summary>
        /// Creates the wcf proxy.
        /// </summary>
        internal VirtualPowerStatusClient(Uri statusUri)
        {
            Argument.NotNull(statusUri, nameof(statusUri));
            var binding = new NetNamedPipeBinding
                          {
                              Namespace = "http://schemas.vendor.example/Services/Protect/Power"
                          };
            var remoteAddress = new EndpointAddress(statusUri);

            _factory = new ChannelFactory<IVirtualPowerStatus>(binding, remoteAddress);
        }

        /// <summary>
        /// Disposes the proxy object.
        /// </summary>
        public void Dispose()
        {
            if (_factory == null) return;

            _factory.As<IDisposable>().Dispose();
            _factory = null;
        }

        /// <summary>
        /// Publish the status data <see cref="IVirtualPowerStatus.OnStatus"/> to the client listeners.
        /// </summary>
        public void OnStatus(VirtualPowerMessage data)
        {
            Argument.NotNull(data, nameof(data));
            IVirtualPowerStatus client = null;
            try
            {
                client = _factory.CreateChannel();
                client.OnStatus(data);
            }
            catch (EndpointNotFoundException)
            {
                // EndpointNotFoundException derives from CommunicationException, so its handler
                // has to come first. Reaching it means no listener answered on the pipe, which is
                // only logged as a warning with the context and machine ids.
                Trace.Out().Warning(Resources.StatusEndpointNotFound_2, data.ContextId, data.MachineId);
            }
            catch (CommunicationException ce)
            {
                Trace.Out().Error(ce);
            }
            catch (TimeoutException te)
            {
                Trace.Out().Error(te);
            }
            finally
            {
                // Runs after success or any failure. CloseAndDispose aborts the channel if closing
                // fails with a communication or timeout error, and disposes it either way.
                client.As<ICommunicationObject>()?.CloseAndDispose();
            }
        }

        /// <summary>
        /// Publish completion <see cref="IVirtualPowerStatus.OnComplete"/> event to the client listeners.
        /// </summary> 
        public void OnComplete(Guid contextId)
        {
            IVirtualPowerStatus client = null;
            try
            {
                client = _factory.CreateChannel();
                client.OnComplete(contextId);
            }
            catch (EndpointNotFoundException)
            {
                Trace.Out().Warning(Resources.StatusEndpointNotFound_1, contextId);
            }
            catch (CommunicationException ce)
            {
                Trace.Out().Error(ce);
            }
            catch (TimeoutException te)
            {
                Trace.Out().Error(te);
            }
            finally
            {
                client.As<ICommunicationObject>()?.CloseAndDispose();
            }
        }
    }
}
