/*
 * Exposes cancel, enqueue and status operations as a WCF service and forwards them to
 * EngineHostManager for the right Windows account. Each operation has two forms. The contract form
 * takes the account from the current WCF security context, and it logs and rethrows failures. The
 * form with an explicit identity and token first rejects tokens that carry the network logon
 * group.
 */
using System;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Services.Engines.Protect.Properties;
using MELRERO.Services.Interfaces.Console.Engines;

namespace MELRERO.Services.Engines.Protect
{
	/// <summary>
	/// Single instance with multiple concurrency means one object serves all calls at once; its
	/// only instance state is the read-only manager reference.
	/// </summary>
	[ServiceBehavior(Namespace = "http://schemas.vendor.example/Services/Protect/Engines", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public sealed class EngineOrchestratorService : IOrchestrator, MELRERO.Console.Client.Engines.IOrchestrator
	{
		internal EngineOrchestratorService(EngineHostManager mgr)
		{
			_mgr = mgr;
		}

		public async Task CancelCommandAsync(Guid commandId)
		{
			try
			{
				Trace.Out().Verbose("Cancellation request received for command '{0}'.", commandId);
				// The contract gives no cancellation token, so CancellationToken.None is passed;
				// ConfigureAwait(true) resumes on the captured context.
				await _mgr.CancelCommandAsync(OperationContext.Current.ServiceSecurityContext.WindowsIdentity, commandId, CancellationToken.None)
						  .ConfigureAwait(true);
			}
			catch (Exception ex)
			{
				Trace.Out().Error("Failed to cancel command '{0}': {1}", commandId, ex);
				throw;
			}
		}

		public async Task CancelCommandAsync(Guid commandId, WindowsIdentity identity, CancellationToken cancellationToken)
		{
			if (!IsValidWcfUserContext(identity))
			{
				// Access is denied before any host is looked up or started for a network logon.
				throw new SecurityAccessDeniedException(Resources.NetworkUsersCannotAccess);
			}

			await _mgr.CancelCommandAsync(identity, commandId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments)
		{
			try
			{
				Trace.Out().Verbose("Queue request received for command '{0}'.", commandId);
				await _mgr.EnqueueCommandAsync(
								OperationContext.Current.ServiceSecurityContext.WindowsIdentity,
								commandId,
								engineId,
								arguments,
								CancellationToken.None).ConfigureAwait(true);
			}
			catch (Exception ex)
			{
				Trace.Out().Error("Failed to queue command '{0}': {1}", commandId, ex);
				throw;
			}
		}

		public async Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments, WindowsIdentity identity, CancellationToken cancellationToken)
		{
			if (!IsValidWcfUserContext(identity))
			{
				throw new SecurityAccessDeniedException(Resources.NetworkUsersCannotAccess);
			}

			await _mgr.EnqueueCommandAsync(identity, commandId, engineId, arguments, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<CommandStatus> GetCommandStatusAsync(Guid commandId)
		{
			try
			{
				Trace.Out().Verbose("Get-status request received for '{0}'.", commandId);
				return await _mgr.GetCommandStatusAsync(OperationContext.Current.ServiceSecurityContext.WindowsIdentity, commandId, CancellationToken.None).ConfigureAwait(true);
			}
			catch (Exception ex)
			{
				Trace.Out().Error("Failed to get status for command '{0}': {1}", commandId, ex);
				throw;
			}
		}

		public async Task<MELRERO.Console.Client.Engines.CommandStatus> GetCommandStatusAsync(
			Guid commandId,
			WindowsIdentity identity,
			CancellationToken cancellationToken)
		{
			if (!IsValidWcfUserContext(identity))
			{
				// This form reports a network logon as InvalidOperationException rather than the
				// SecurityAccessDeniedException of the other two.
				throw new InvalidOperationException(Resources.NetworkUsersCannotAccess);
			}

			// The manager's CommandStatus is cast to the client library's CommandStatus type.
			return (MELRERO.Console.Client.Engines.CommandStatus)await _mgr.GetCommandStatusAsync(identity, commandId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
		}

		private static bool IsValidWcfUserContext(WindowsIdentity identity)
		{
			// IsInRole checks the token's groups; a network logon carries the well-known network
			// SID, so such callers fail.
			var principal = new WindowsPrincipal(identity);
			return !principal.IsInRole(_networkLogonSid);
		}

		private static readonly SecurityIdentifier _networkLogonSid = new SecurityIdentifier(WellKnownSidType.NetworkSid, null);
		private readonly EngineHostManager _mgr;
	}
}
