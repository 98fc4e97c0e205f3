/*
 * Typed WCF client for the engine-host contract, created per call by EngineHost with the pipe
 * address of one host process. Each method starts the channel operation at once and passes the
 * resulting task and the token to ExecuteWithCancellationAsync. The client adds no retries or
 * error handling of its own.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceModel;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Console;
using MELRERO.Services.Interfaces.Console.EngineHost;
using MELRERO.Services.Interfaces.Console.Engines;

namespace MELRERO.Services.Engines.Protect
{
	internal sealed class EngineHostClient : ClientBase<IEngineHost>
	{
		#region Constructors

		internal EngineHostClient(string endpointConfigurationName, EndpointAddress endpointAddress)
			: base(endpointConfigurationName, endpointAddress)
		{
		}

		#endregion

		#region Methods

		internal Task CancelCommandAsync(Guid commandId, CancellationToken cancellationToken)
		{
			return this.ExecuteWithCancellationAsync(Channel.CancelCommandAsync(commandId), cancellationToken);
		}

		internal Task EnqueueCommandAsync(Guid commandId, Guid engineId, byte[] arguments, CancellationToken cancellationToken)
		{
			return this.ExecuteWithCancellationAsync(Channel.EnqueueCommandAsync(commandId, engineId, arguments), cancellationToken);
		}

		internal Task<CommandStatus> GetCommandStatusAsync(Guid commandId, CancellationToken cancellationToken)
		{
			return this.ExecuteWithCancellationAsync(Channel.GetCommandStatusAsync(commandId), cancellationToken);
		}

		#endregion
	}
}
