/*
 * Forwards machine status callbacks over a named-pipe WCF channel to the endpoint given at
 * construction. A single ChannelFactory is kept for the life of the object. Each call opens a new
 * channel, forwards the call, and closes that channel in finally. Communication and timeout
 * failures are logged rather than passed on, so a missing listener does not stop the caller. Other
 * exceptions still propagate after the channel is closed.
 */
namespace MELRERO.Services.Engines.PowerShell
{
	using System;
	using System.ServiceModel;
	using MELRERO.Core;
	using MELRERO.Services.Interfaces.Engines;
	using MELRERO.Services.Interfaces.Engines.PowerShell;

	internal sealed class PowerShellStatusClient : IPowerShellMachineStatus
	{
		private readonly ChannelFactory<IPowerShellMachineStatus> _factory;

		internal PowerShellStatusClient(Uri machineStatusUri)
		{
			// A null URI is rejected before any binding or factory is built.
			Argument.NotNull(machineStatusUri, "machineStatusUri");
			var binding = new NetNamedPipeBinding
			{
				Namespace = "http://schemas.patchvendor.example/Services/Engines/PowerShell"
			};

			var endpoint = new EndpointAddress(machineStatusUri);
			this._factory = new ChannelFactory<IPowerShellMachineStatus>(binding, endpoint);
		}

		/// <summary>
		/// Only the factory is released here, because the channels made per call are already closed
		/// in each method's finally block.
		/// </summary>
		public void Dispose()
		{
			((IDisposable)this._factory).Dispose();
		}

		public void OnComplete()
		{
			// Starts as null so the finally block can tell whether CreateChannel succeeded. If
			// CreateChannel throws, there is nothing to close.
			var machineProxy = (IPowerShellMachineStatus)null;
			try
			{
				machineProxy = this._factory.CreateChannel();
				machineProxy.OnComplete();
			}
			catch (CommunicationException exception)
			{
				Trace.Out().Error(exception);
			}
			catch (TimeoutException exception)
			{
				Trace.Out().Error(exception);
			}
			finally
			{
				var communicationObject = (ICommunicationObject)machineProxy;
				if (communicationObject != null)
				{
					WcfExtensions.CloseAndDispose(communicationObject);
				}
			}
		}

		public void OnResolutionResult(
			Guid runUid, StatusMachine machine, ResolutionResult result)
		{
			var machineProxy = (IPowerShellMachineStatus)null;
			try
			{
				machineProxy = this._factory.CreateChannel();
				// Passes the arguments through unchanged, with no check on runUid, machine or
				// result.
				machineProxy.OnResolutionResult(runUid, machine, result);
			}
			catch (CommunicationException exception)
			{
				Trace.Out().Error(exception);
			}
			catch (TimeoutException exception)
			{
				Trace.Out().Error(exception);
			}
			finally
			{
				var communicationObject = (ICommunicationObject)machineProxy;
				if (communicationObject != null)
				{
					WcfExtensions.CloseAndDispose(communicationObject);
				}
			}
		}

		public void OnStatus(Guid runUid, StatusMachine machine, ScriptStatusMessage data)
		{
			var machineProxy = (IPowerShellMachineStatus)null;
			try
			{
				machineProxy = this._factory.CreateChannel();
				machineProxy.OnStatus(runUid, machine, data);
			}
			catch (CommunicationException exception)
			{
				// Unlike the other handlers, this one logs a lost status update as a warning with
				// only the message, not the full exception.
				Trace.Out().Warning(exception.Message);
			}
			catch (TimeoutException exception)
			{
				Trace.Out().Error(exception);
			}
			finally
			{
				var communicationObject = (ICommunicationObject)machineProxy;
				if (communicationObject != null)
				{
					WcfExtensions.CloseAndDispose(communicationObject);
				}
			}
		}
	}
}
