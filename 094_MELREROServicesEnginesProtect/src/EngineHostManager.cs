/*
 * Keeps at most one engine host per Windows account, keyed by the account SID, and routes cancel,
 * enqueue and status calls to it. Lookups go through a reader-writer lock: a live host is shared
 * under the read lock, while replacing or creating one takes the write lock. Hosts are
 * reference-counted, so a call holds a reference only while it runs, and Dispose releases the
 * dictionary's entries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Principal;
using System.ServiceModel;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console.Engines;

namespace MELRERO.Services.Engines.Protect
{
	internal sealed class EngineHostManager : IDisposable
	{
		public void Dispose()
		{
			_engineHostsLock.EnterWriteLock();
			try
			{
				foreach (var engineHost in _engineHosts)
				{
					engineHost.Value.Release();
				}
			}
			finally
			{
				_engineHostsLock.ExitWriteLock();
			}
			_engineHostsLock.Dispose();
		}

		internal async Task CancelCommandAsync(WindowsIdentity identity, Guid commandId, CancellationToken cancellationToken)
		{
			var secondAttempt = false;

			// One retry: the first EndpointNotFoundException, as when the host was not yet
			// listening, loops back to a fresh lookup; the filter lets a second one propagate.
			while (true)
			{
				var host = GetEngineHost(identity, cancellationToken);
				try
				{
					await host.Obj.CancelCommandAsync(commandId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
					break;
				}
				catch (EndpointNotFoundException)
				when (!secondAttempt)
				{
					secondAttempt = true;
					Trace.Out().Warning("Engine host is not listening for commands, retrying.");
					continue;
				}
				finally
				{
					// Released on every path, including before the retry, so each loop takes a new
					// reference.
					host.Release();
				}
			}
		}

		internal async Task EnqueueCommandAsync(WindowsIdentity identity, Guid commandId, Guid engineId, byte[] arguments, CancellationToken cancellationToken)
		{
			var secondAttempt = false;

			while (true)
			{
				var host = GetEngineHost(identity, cancellationToken);
				try
				{
					await host.Obj.EnqueueCommandAsync(commandId, engineId, arguments, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
					break;
				}
				catch (EndpointNotFoundException )
				when (!secondAttempt)
				{
					secondAttempt = true;
					Trace.Out().Warning("Engine host is not listening for commands, retrying.");
					continue;
				}
				finally
				{
					host.Release();
				}
			}
		}

		internal async Task<CommandStatus> GetCommandStatusAsync(WindowsIdentity identity, Guid commandId, CancellationToken cancellationToken)
		{
			var secondAttempt = false;

			while (true)
			{
				var host = GetEngineHost(identity, cancellationToken);
				try
				{
					return await host.Obj.GetCommandStatusAsync(commandId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				}
				catch (EndpointNotFoundException)
				when (!secondAttempt)
				{
					secondAttempt = true;
					Trace.Out().Warning("Engine host is not listening for commands, retrying.");
					continue;
				}
				finally
				{
					host.Release();
				}
			}
		}

		private RefCount<EngineHost> GetEngineHost(WindowsIdentity identity, CancellationToken cancellationToken)
		{
			// Fast path: an existing host that has not exited and has its running event set is
			// shared under the read lock alone.
			_engineHostsLock.EnterReadLock();
			try
			{
				RefCount<EngineHost> engineHost;
				if (_engineHosts.TryGetValue(identity.User, out engineHost)
				&& !engineHost.Obj.HasExited()
				&& engineHost.Obj.IsRunning())
				{
					engineHost.AddRef();
					return engineHost;
				}
			}
			finally
			{
				_engineHostsLock.ExitReadLock();
			}

			// Checked again under the write lock, because another caller may have replaced the
			// entry between the two locks.
			_engineHostsLock.EnterWriteLock();
			try
			{
				RefCount<EngineHost> engineHost;
				if (_engineHosts.TryGetValue(identity.User, out engineHost))
				{
					if (!engineHost.Obj.HasExited() && engineHost.Obj.IsRunning())
					{
						engineHost.AddRef();
						return engineHost;
					}

					// A dead or not-running host is dropped and the dictionary's reference
					// released.
					_engineHosts.Remove(identity.User);
					engineHost.Release();
				}

				// CreateAndStart runs while the write lock is held, so other lookups wait through
				// its startup wait of up to 11 seconds.
				engineHost = new RefCount<EngineHost>(EngineHost.CreateAndStart(identity, cancellationToken));
				_engineHosts.Add(identity.User, engineHost);
				// This added reference belongs to the caller, which gives it back in its finally
				// block.
				engineHost.AddRef();
				return engineHost;
			}
			finally
			{
				_engineHostsLock.ExitWriteLock();
			}
		}

		private readonly Dictionary<SecurityIdentifier, RefCount<EngineHost>> _engineHosts = new Dictionary<SecurityIdentifier, RefCount<EngineHost>>();
		private readonly ReaderWriterLockSlim _engineHostsLock = new ReaderWriterLockSlim();
	}
}
