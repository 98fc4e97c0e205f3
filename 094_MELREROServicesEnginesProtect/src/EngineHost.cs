/*
 * Starts and tracks one engine-host process for a Windows account and sends it commands over a
 * named pipe. Each instance gets a fresh GUID, and that GUID names the shutdown and running events
 * and the pipe endpoint. CreateAndStart launches the executable with the GUID as its only argument
 * and waits for the running event. Each command method opens a short-lived client and aborts it on
 * communication or timeout errors. Dispose signals shutdown before freeing the handles, token,
 * process and profile.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Security.AccessControl;
using System.ServiceModel;
using Microsoft.Win32.SafeHandles;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Win32;
using MELRERO.Services.Engines.Protect.Properties;
using MELRERO.Services.Interfaces.Console.EngineHost;
using MELRERO.Services.Interfaces.Console.Engines;

namespace MELRERO.Services.Engines.Protect
{
	internal sealed class EngineHost : IDisposable
	{
		#region Constructors

		/// <summary>
		/// Requires an authenticated identity. When the caller is not the process account,
		/// _identity holds a primary token for the caller, moved into the process account's session
		/// if the two differ; otherwise _identity stays null. A user-interactive process may only
		/// launch for itself.
		/// </summary>
		private EngineHost(WindowsIdentity identity, WindowsIdentity current)
		{
			Argument.NotNull(identity, "identity");
			if (!identity.IsAuthenticated)
			{
				throw new ArgumentException(
					String.Format(
						CultureInfo.InvariantCulture,
						Resources.IdentityNotAuthenticated_1, identity.Name), "identity");
			}

			_instanceId = Guid.NewGuid();

			_endpoint = CreateEndpointAddress(_instanceId);

			if (current.User != identity.User)
			{
				if (Environment.UserInteractive)
				{
					throw new InvalidOperationException(
						Resources.InteractivelyOnlyCurrentUser);
				}

				var identitySessionId = current.GetSessionId();
				if (identity.GetSessionId() != identitySessionId)
				{
					// The session change is made on a clone so the passed identity is left as it
					// was; the clone is disposed once the primary token exists.
					using (var temp = (WindowsIdentity) identity.Clone())
					{
						temp.SetSessionId(identitySessionId);
						_identity = temp.CreatePrimary();
					}
				}
				else
				{
					_identity = identity.CreatePrimary();
				}
			}


			{
				bool createdNew;
				// Manual-reset, so once Dispose sets it the event stays signaled for anything that
				// opens it by name later.
				_shutdown = new EventWaitHandle(
					false, EventResetMode.ManualReset, CreateShutdownEventName(_instanceId), out createdNew, CreateEventSecurity(current, identity));
			}
		}

		#endregion

		#region Methods

		internal static EngineHost CreateAndStart(WindowsIdentity identity, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// Runs under the process's own token rather than any impersonated caller, so current
			// is the process account and the events, profile and process are created with its
			// rights.
			return WindowsIdentity.RunImpersonated(SafeAccessTokenHandle.InvalidHandle, () =>
			{
				using (var current = WindowsIdentity.GetCurrent())
				{
					var engineHost = new EngineHost(identity, current);
					try
					{
						// The event names and the endpoint path are built from this same GUID.
						var startInfo = new ProcessStartInfo(EngineHostExecutable, engineHost._instanceId.ToString())
						{
							CreateNoWindow = true,
							UseShellExecute = false,
							WindowStyle = ProcessWindowStyle.Hidden,
							WorkingDirectory = Environment.CurrentDirectory,
						};
						if (engineHost._identity != null)
						{
							engineHost._profile = UserProfile.Load(engineHost._identity);
						}

						{
							bool createdNew;
							// Created before the process starts so the event already exists when
							// the child runs; IsRunning polls it later.
							engineHost._running = new EventWaitHandle(
								false, EventResetMode.ManualReset, CreateRunningEventName(engineHost._instanceId), out createdNew, CreateEventSecurity(current, identity));
						}

						engineHost._engineHost = ProcessExtensions.CreateProcessAsUser(engineHost._identity, startInfo);

						// A timeout only logs and the host is still returned; a call sent before
						// the pipe is open can fail with EndpointNotFoundException, which
						// EngineHostManager retries once.
						var timeout = TimeSpan.FromSeconds(11.0);

						if (!engineHost._running.WaitOne(timeout))
						{
							Trace.Out().Warning("Engine host service has not started listening for commands in '{0}'. Sending commands may fail.", timeout);
						}
					}
					catch (Exception)
					{
						// Dispose frees whatever was created so far and also sets the shutdown
						// event before the exception is rethrown.
						engineHost.Dispose();
						throw;
					}

					return engineHost;
				}
			});
		}

		internal async Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments, CancellationToken cancellationToken)
		{
			Argument.NotEmpty(commandId, "commandId");
			Argument.NotEmpty(engineId, "engineId");
			using (var client = new EngineHostClient(EndpointConfigurationName, _endpoint))
			{
				try
				{
					await client.EnqueueCommandAsync(commandId, engineId, arguments, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				catch (CommunicationException ex)
				{
					Trace.Out().Warning("{0}", ex);
					// Abort instead of the Close done by using, since closing a faulted WCF
					// channel throws and would hide this exception.
					client.Abort();
					throw;
				}
				catch (TimeoutException ex)
				{
					Trace.Out().Warning("{0}", ex);
					client.Abort();
					throw;
				}
				// Let non-communication exception fall through where the client is closed graceully
			}
		}

		internal async Task<CommandStatus> GetCommandStatusAsync(Guid commandId, CancellationToken cancellationToken)
		{
			using (var client = new EngineHostClient(EndpointConfigurationName, _endpoint))
			{
				try
				{
					return await client.GetCommandStatusAsync(commandId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				catch (CommunicationException ex)
				{
					Trace.Out().Warning("{0}", ex);
					client.Abort();
					throw;
				}
				catch (TimeoutException ex)
				{
					Trace.Out().Warning("{0}", ex);
					client.Abort();
					throw;
				}
				// Let non-communication exception fall through where the client is closed graceully
			}
		}

		internal async Task CancelCommandAsync(Guid commandId, CancellationToken cancellationToken)
		{
			// With no process wrapper there is nothing to cancel, so the call returns quietly.
			if (_engineHost == null)
			{
				Trace.Out().Warning("No engine-host exists to cancel operations on.");
				return;
			}

			using (var client = new EngineHostClient(EndpointConfigurationName, _endpoint))
			{
				try
				{
					await client.CancelCommandAsync(commandId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				catch (CommunicationException ex)
				{
					Trace.Out().Warning("{0}", ex);
					client.Abort();
					// Unlike enqueue and status, failures to reach the host are logged and
					// swallowed here.
					return;
				}
				catch (TimeoutException ex)
				{
					Trace.Out().Warning("{0}", ex);
					client.Abort();
					return;
				}
				// Let non-communication exception fall through where the client is closed graceully
			}
		}

		internal bool HasExited()
		{
			return _engineHost == null || _engineHost.HasExited();
		}

		internal bool IsRunning()
		{
			// A zero timeout polls the event without blocking.
			return _running.WaitOne(0);
		}

		public void Dispose()
		{
			if (_shutdown != null)
			{
				_shutdown.Set();
				_shutdown.Dispose();
				_shutdown = null;
			}
			if (_running != null)
			{
				_running.Dispose();
				_running = null;
			}
			if (_identity != null)
			{
				_identity.Dispose();
				_identity = null;
			}
			if (_engineHost != null)
			{
				_engineHost.Dispose();
				_engineHost = null;
			}
			if (_profile != null)
			{
				_profile.Dispose();
				_profile = null;
			}
		}

		private static string CreateShutdownEventName(Guid instanceId)
		{
			return String.Format(CultureInfo.InvariantCulture, "MELRERO.EngineHost_Shutdown_{0}", instanceId);
		}

		private static string CreateRunningEventName(Guid instanceId)
		{
			return String.Format(CultureInfo.InvariantCulture, "MELRERO.EngineHost_Running_{0}", instanceId);
		}

		private static EndpointAddress CreateEndpointAddress(Guid instanceId)
		{
			return new EndpointAddress(
				new UriBuilder(
					Uri.UriSchemeNetPipe, "localhost", -1,
					String.Format(
						CultureInfo.InvariantCulture,
						"MELRERO/Console/EngineHost/CommandQueue/{0}", instanceId)).Uri);
		}

		/// <summary>
		/// Null means default event security when both are the same account; otherwise both
		/// accounts get full control, so a process running as the caller can open the events.
		/// </summary>
		private static EventWaitHandleSecurity CreateEventSecurity(WindowsIdentity owner, WindowsIdentity client)
		{
			if (owner.User == client.User)
			{
				return null;
			}

			var sec = new EventWaitHandleSecurity();
			sec.AddAccessRule(new EventWaitHandleAccessRule(owner.User, EventWaitHandleRights.FullControl, AccessControlType.Allow));
			sec.AddAccessRule(new EventWaitHandleAccessRule(client.User, EventWaitHandleRights.FullControl, AccessControlType.Allow));
			return sec;
		}

		#endregion

		#region Fields

		private const string EndpointConfigurationName = "EngineHostService";
		private const string EngineHostExecutable = "MELRERO.EngineHost.exe";
		private readonly EndpointAddress _endpoint;
		private readonly Guid _instanceId;
		private ProcessInformation _engineHost;
		private WindowsIdentity _identity;
		private UserProfile _profile;
		private EventWaitHandle _running;
		private EventWaitHandle _shutdown;

		#endregion
	}
}
