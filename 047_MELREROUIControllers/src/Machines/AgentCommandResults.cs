/*
 * Collects the results of one agent command sent to many agents, then publishes them through an
 * event aggregator. Callers record each agent's outcome with AddAgentCommandResult, which sorts it
 * into a completed list or an error list, and then call SendAll to publish. SendAll sends each
 * completion as its own message but sends all errors together as one AgentCommandErrorMessages
 * message. It then empties both lists, so a later SendAll sends only results added since. With no
 * aggregator, results are kept and nothing is sent.
 */
using System;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Services.Agents;
using MELRERO.Agent.Client.Protect.Command;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class AgentCommandResults
    {
        private readonly IEventAggregator? _eventAggregator;
        private readonly System.Collections.Generic.List<AgentCommandCompletedMessage> _agentCommandCompletedMessages = new System.Collections.Generic.List<AgentCommandCompletedMessage>();
        private readonly System.Collections.Generic.List<AgentCommandErrorMessage> _agentCommandErrorMessages = new System.Collections.Generic.List<AgentCommandErrorMessage>();
        /// <summary>
        /// Copied into every message built here, so all results of one run carry the same id.
        /// </summary>
        private readonly Guid _id;
        public AgentCommandResults(Guid id, IEventAggregator? eventAggregator)
        {
            _id = id;
            _eventAggregator = eventAggregator;
        }

        public System.Collections.Generic.IReadOnlyList<AgentCommandCompletedMessage> AgentCommandCompletedMessages
        {
            get { return _agentCommandCompletedMessages; }
        }

        public System.Collections.Generic.IReadOnlyList<AgentCommandErrorMessage> AgentCommandErrorMessages
        {
            get { return _agentCommandErrorMessages; }
        }

        /// <summary>
        /// A null exception counts as success. Exceptions other than NotAListeningAgentException or
        /// AgentCommandException are not recorded. For errors, the machine id comes from the
        /// exception rather than from the agent.
        /// </summary>
        public void AddAgentCommandResult(IListeningAgent agent, AgentCommand commandIssued, Exception? exception)
        {
            Argument.NotNull(agent, nameof(agent));

            if (exception == null)
            {
                Add(new AgentCommandCompletedMessage(_id, commandIssued, agent, agent.ManagedMachineId));
            }
            else if (exception is NotAListeningAgentException notAListeningAgentException)
            {
                Add(new AgentCommandErrorMessage(_id, commandIssued, agent, notAListeningAgentException.ManagedMachineId, notAListeningAgentException, AgentCommandError.NotAListeningAgent));
            }
            else if (exception is AgentCommandException agentCommandException)
            {
                Add(new AgentCommandErrorMessage(_id, commandIssued, agent, agentCommandException.ManagedMachineId, agentCommandException, AgentCommandError.Exception));
            }
        }

        public void SendAll()
        {

            // Returning here leaves both lists filled, so nothing recorded so far is lost.
            if (_eventAggregator == null)
            {
                Trace.Verbose("This instance does not have an eventAggregator");
                return;
            }

            foreach (AgentCommandCompletedMessage agentCommandCompletedMessage in _agentCommandCompletedMessages)
            {
                _eventAggregator.Send(agentCommandCompletedMessage);
            }

            _agentCommandCompletedMessages.Clear();
            // The error message is sent even when no error was recorded, holding an empty array.
            // ToArray copies the list, so the Clear on the next line does not empty the sent
            // message.
            _eventAggregator.Send(new AgentCommandErrorMessages(_agentCommandErrorMessages.ToArray()));
            _agentCommandErrorMessages.Clear();
        }

        internal void Add(AgentCommandCompletedMessage agentCommandCompletedMessage)
        {
            _agentCommandCompletedMessages.Add(agentCommandCompletedMessage);
        }

        internal void Add(AgentCommandErrorMessage agentCommandErrorMessage)
        {
            _agentCommandErrorMessages.Add(agentCommandErrorMessage);
        }
    }
}
