/*
 * Sends power state deployment status updates to a receiver over a named-pipe WCF channel whose
 * address is the URI given to the constructor. One ChannelFactory is built up front and kept until
 * Dispose. Each of the three status methods opens a fresh channel, makes its single call and
 * closes the channel in its finally block, so no channel lives past one call. Failures to reach or
 * talk to the receiver are only logged and never rethrown, so reporting problems do not stop the
 * caller.
 */
namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using Properties;

    using MELRERO.Core;
    using MELRERO.Deployment;
    using MELRERO.Services.Interfaces.Console.Power;
    using System.ServiceModel;

    /// <summary>
    /// Client proxy to connect with the client status endpoint to report power state deployment status
    /// updates.
    /// </summary>
    internal sealed class PowerStateDeployStatusClient : IPowerStateDeployStatus, IDisposable
    {
        /// <summary>
        /// Shared by every status call; created in the constructor and set to null by Dispose.
        /// </summary>
        private ChannelFactory<IPowerStateDeployStatus> _factory;

        internal PowerStateDeployStatusClient(Uri statusUri)
        {
            Argument.NotNull(statusUri, "statusUri");
            const string STNamespace = "http://schemas.calvavex.com/Services/Protect/PowerDeploy";
            // Building the factory opens no connection; nothing touches the pipe until
            // CreateChannel runs in a status method.
            _factory = new ChannelFactory<IPowerStateDeployStatus>(
                new NetNamedPipeBinding() { Namespace = STNamespace },
                new EndpointAddress(statusUri));
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="PowerStateDeployStatusClient"/> 
        /// and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            // The field is cleared after the first dispose, so a second Dispose call does nothing.
            if (_factory != null)
            {
                ((IDisposable)_factory).Dispose();
                _factory = null;
            }
        }

        #endregion
  
        #region IPowerStateDeployStatus Members

        public void OnResolutionComplete(Guid contextId)
        {
            // Declared outside the try so the finally block can close the channel even when the
            // call throws.
            IPowerStateDeployStatus proxy = null;

            try
            {
                proxy = _factory.CreateChannel();
                proxy.OnResolutionComplete(contextId);
            }
            catch (EndpointNotFoundException)
            {
                // EndpointNotFoundException derives from CommunicationException, so it must be
                // caught first to get a warning rather than the generic error log.
                Trace.Out().Warning(Resources.StatusEndpointNotFound_1, contextId);
            }
            catch (CommunicationException ce)
            {
                Trace.Out().Error(ce);
            }
            catch (TimeoutException te)
            {
                // TimeoutException is not a CommunicationException and needs its own catch; like
                // the others it is logged and swallowed.
                Trace.Out().Error(te);
            }
            finally
            {
                (proxy as ICommunicationObject)?.CloseAndDispose();
            }
        }

        /// <summary>
        /// Receives the specified update data and forwards onto subscribers to this method.
        /// </summary>
        /// <param name="data">The data representing the status update.</param>
        public void OnStatus(PowerStateDeployMessage data)
        {
            Argument.NotNull(data, "data");
            // The message is checked before any channel is created.
            IPowerStateDeployStatus proxy = null;

            try
            {
                proxy = _factory.CreateChannel();
                proxy.OnStatus(data);
            }
            catch (EndpointNotFoundException)
            {
                // Both the context id and the machine id are logged so the undelivered update can
                // be traced to one machine of one run.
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
                (proxy as ICommunicationObject)?.CloseAndDispose();
            }
        }

        /// <summary>
        /// Receives notification that the complete workflow is complete.
        /// </summary>
        /// <param name="contextId">The context id that is complete.</param>
        public void OnComplete(Guid contextId)
        {
            // Same open-call-close pattern as OnResolutionComplete; this call is the receiver's
            // signal that the whole run has finished.
            IPowerStateDeployStatus proxy = null;

            try
            {
                proxy = _factory.CreateChannel();
                proxy.OnComplete(contextId);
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
                (proxy as ICommunicationObject)?.CloseAndDispose();
            }
        }

        #endregion
    }
}
