/*
 * Accepts an uploaded agent result and hands the stream straight to the local result sink, without
 * using the agent or console identity.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.Console.Client.Results;

namespace MELRERO.Services.Agent.Protect
{
    internal sealed class AgentResultStore : IResultServiceStore
    {
        public Task EnqueueResultAsync(AgentIdentity agentId, ConsoleIdentity consoleId, Stream result, CancellationToken cancellationToken)
        {
            return ResultSink.AddLocalAsync(result, cancellationToken);
        }
    }
}
