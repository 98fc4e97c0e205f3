/*
 * WCF contract with the same three command operations and wire parameter names as IEngineHost, but
 * its Engines namespace makes its messages distinct from those of IEngineHost.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MELRERO.Services.Interfaces.Console.Engines
{
	[ServiceContract(Name = "Orchestrator", Namespace = "http://schemas.calvavex.com/Services/Protect/Engines")]	
	public interface IOrchestrator
	{
		#region Methods

		[OperationContract]
		Task CancelCommandAsync([MessageParameter(Name = "CommandId")] Guid commandId);

		[OperationContract]
		Task EnqueueCommandAsync([MessageParameter(Name = "CommandId")] Guid commandId, [MessageParameter(Name = "EngineId")] Guid engineId, [MessageParameter(Name = "Arguments")] byte[] arguments);

		[OperationContract]
		Task<CommandStatus> GetCommandStatusAsync([MessageParameter(Name = "CommandId")] Guid commandId);

		#endregion
	}
}
