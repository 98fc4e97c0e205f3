/*
 * Read-only message that pairs a policy task with the machines it should run on; the policy menu
 * stores one in each task button's Tag, and PolicyTaskPresenter reads both values back when the
 * task is sent.
 */
using System.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Machines;
 
namespace MELRERO.Protect.Forms
{
    public sealed class PolicyTaskMessage : Message
    {
        private readonly IReadOnlyCollection<Machine> _machines;
        private readonly PolicyTask _task;
 
        public PolicyTaskMessage(PolicyTask task, IReadOnlyCollection<Machine> machines)
        {
            _task = task;
            _machines = machines;
        }
 
        public IReadOnlyCollection<Machine> Machines => _machines;
        public PolicyTask Task => _task;
    }
}
