using System;
using System.ServiceModel;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    /// <summary>Defines a wrapper for the channel factory for handling status messages.</summary>
    internal sealed class HypervisorPatchStatusClient : IHypervisorPatchStatus, IDisposable
    {
        private readonly ChannelFactory<IHypervisorPatchStatus> _factory;

        /// <summary>Initializes a new instance of the <see cref="HypervisorPatchStatusClient" /> class using the specified channel factory.</summary>
        /// <param name="machineStatusUri">The base address of machine status service.</param>
        internal HypervisorPatchStatusClient(Uri machineStatusUri)
        {
            Argument.NotNull(machineStatusUri, nameof(machineStatusUri));

            var binding = new NetNamedPipeBinding {Namespace = "http://schemas.vendor.example/Services/Engines/HypervisorPatch"};
            var endAddress = new EndpointAddress(machineStatusUri);
            _factory = new ChannelFactory<IHypervisorPatchStatus>(binding, endAddress);
        }

        /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
        public void Dispose()
        {
            ((IDisposable)_factory).Dispose();
        }

        /// <summary>Notifies the client when a patch operation status changes.</summary>
        /// <param name="data">The patch operation status information.</param>
        public void OnStatus(HypervisorPatchStatusMessage data)
        {
            Argument.NotNull(data, nameof(data));

            // Negative status codes are treated as errors, and an error with no message gets a
            // generic text so listeners never receive it blank.
            if (data.StatusCode < 0 && string.IsNullOrEmpty(data.Message))
            {
                Trace.Out().Error("Error statuses must contain a message.  Type={0} Code={1}", data.StatusType, data.StatusCode);
                data.Message = Properties.Resources.UnknownError;
            }

            IHypervisorPatchStatus channel = null;
            try
            {
                // A new channel is made for every message and closed in finally, so one faulted
                // channel never affects later reports.
                channel = _factory.CreateChannel();
                channel.OnStatus(data);
            }
            catch (EndpointNotFoundException)
            {
                // A missing listener is logged only as a warning, so the operation carries on even
                // when nobody is listening.
                Trace.Out().Warning(Properties.Resources.StatusEndpointNotFound_3, data.HostName, data.StatusCode, data.Message);
            }
            catch (CommunicationException communicationException)
            {
                Trace.Out().Error(communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                Trace.Out().Error(timeoutException);
            }
            finally
            {
                (channel as ICommunicationObject)?.CloseAndDispose();
            }
        }

        /// <summary>Notifies the client when a patch operation is complete.</summary>
        public void OnComplete()
        {
            IHypervisorPatchStatus channel = null;
            try
            {
                // OnComplete follows the same per-call channel and swallow-and-log pattern as
                // OnStatus.
                channel = _factory.CreateChannel();
                channel.OnComplete();
            }
            catch (EndpointNotFoundException)
            {
                Trace.Out().Warning(Properties.Resources.StatusEndpointNotFound_3, "Operation completed", string.Empty, string.Empty);
            }
            catch (CommunicationException communicationException)
            {
                Trace.Out().Error(communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                Trace.Out().Error(timeoutException);
            }
            finally
            {
                (channel as ICommunicationObject)?.CloseAndDispose();
            }
        }
    }
}
