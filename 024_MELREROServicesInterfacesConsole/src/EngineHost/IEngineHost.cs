/*
 * WCF contract for queuing, cancelling and polling commands on engines by command Guid, with the
 * arguments sent as an opaque byte array; it mirrors IOrchestrator under its own namespace.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using MELRERO.Services.Interfaces.Console.Engines;

namespace MELRERO.Services.Interfaces.Console.EngineHost
{
	[ServiceContract(Name = "EngineHost", Namespace = "http://schemas.calvavex.com/Services/Protect/EngineHost")]
	public interface IEngineHost
	{
		#region Methods

		[OperationContract]
		Task CancelCommandAsync([MessageParameter(Name = "CommandId")] Guid commandId);

		/// <summary>
		/// MessageParameter fixes the wire names, so renaming the C# parameters leaves the messages
		/// unchanged.
		/// </summary>
		[OperationContract]
		Task EnqueueCommandAsync(
			[MessageParameter(Name="CommandId")] Guid commandId,
			[MessageParameter(Name="EngineId")] Guid engineId,
			[MessageParameter(Name = "Arguments")] byte[] arguments);

		[OperationContract]
		Task<CommandStatus> GetCommandStatusAsync([MessageParameter(Name = "CommandId")] Guid commandId);

		#endregion
	}
}
