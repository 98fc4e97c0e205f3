/*
 * Wraps a PolicyController for the policy task menu. It counts policies, looks policies up by
 * name, caches which policies have a listening port, and sends a run-task-now request for a chosen
 * task. ParseAndSendCommandAsync narrows the message's machines to those assigned to the task's
 * policy before publishing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
 
namespace MELRERO.Protect.Forms
{
    internal sealed class PolicyTaskPresenter
    {
        private readonly PolicyController _policyController;
 
        // This mapping is not live updating or configured for changes in status.
        private IReadOnlyDictionary<string, bool> _listeningAgentMap;
 
        internal PolicyTaskPresenter(PolicyController policyController)
        {
            _policyController = policyController;
        }
 
        internal int PolicyCount => _policyController.Policies.Count;
 
        internal IReadOnlyDictionary<string, bool> BuildListeningAgentMap()
        {
            // The map is built on the first call from the policies present at that moment, and the
            // same dictionary is returned afterwards; ToDictionary throws if two policies share a
            // name.
            return _listeningAgentMap
                ?? (_listeningAgentMap = _policyController.Policies
                .ToDictionary(policy => policy.Name, policy => policy.ListeningPort.HasValue));
        }
 
        internal Policy[] FindPolicies(HashSet<string> policyNames)
        {
            var policies = new List<Policy>(policyNames.Count);
            Policy policy;
            foreach(var name in policyNames)
            {
                // Names with no matching policy are skipped, so the result can be shorter than the
                // set.
                if(_policyController.TryGetPolicyByName(name, out policy))
                {
                    policies.Add(policy);
                }
            }
            return policies.ToArray();
        }
 
        internal async Task ParseAndSendCommandAsync(PolicyTaskMessage selectedAction)
        {
            var policy = await _policyController.GetPolicyAsync(selectedAction.Task.PolicyId).ConfigureAwait(false);
            // The AssignedAgentPolicy match ignores case: for a policy named Daily, machines
            // assigned daily or DAILY are included and all others are dropped.
            AgentPresenter.PublishRunTaskNowRequest(selectedAction.Machines.Where(m => String.Equals(policy.Name, m.AssignedAgentPolicy, StringComparison.OrdinalIgnoreCase)).ToArray(), selectedAction.Task);
        }
    }
}
