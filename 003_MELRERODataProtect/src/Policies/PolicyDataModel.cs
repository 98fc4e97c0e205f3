namespace MELRERO.Data.Protect.Policies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Core.Threading;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Policies.DbAccess;

    /// <summary>
    /// Represents policy service data model that holds policies and its policy elements.
    /// </summary>
    public sealed class PolicyDataModel
    {
        /// <summary>
        /// Parts are keyed by Uid. _partTypeMap holds the same instances grouped by type, so
        /// AddPart and RemovePart must keep the two in step.
        /// </summary>
        private readonly IDictionary<Guid, PolicyPart> _partDetails;
        private readonly IDictionary<PolicyPartType, List<PolicyPart>> _partTypeMap;
        private readonly IDictionary<Guid, Policy> _policies;
        /// <summary>
        /// Removed items wait here until SaveAsync deletes them. Adding an item with the same Uid
        /// again takes it out of this list.
        /// </summary>
        private readonly IDictionary<Guid, PolicyPart> _removedParts;
        private readonly IDictionary<Guid, Policy> _removedPolicies;

        private readonly object _addPartLock = new object();

        private PolicyDataModel(
            IReadOnlyCollection<PolicyAccessor> policies,
            IReadOnlyCollection<TaskAccessor> tasks,
            IReadOnlyCollection<PolicyPart> parts,
            IEnumerable<TaskPolicyPartAccessor> taskParts,
            IReadOnlyCollection<AgentRebootOptionsPart> agentRebootOptionsParts)
        {
            _policies = new Dictionary<Guid, Policy>(policies.Count);
            _partDetails = new Dictionary<Guid, PolicyPart>();
            _partTypeMap = new Dictionary<PolicyPartType, List<PolicyPart>>();
            _removedParts = new Dictionary<Guid, PolicyPart>();
            _removedPolicies = new Dictionary<Guid, Policy>();

            // Policies are bound first, then parts, then tasks, then task-part links, because each
            // step looks up what the steps before it loaded.
            foreach (var accessor in policies)
            {
                AddPolicy(Policy.Bind(accessor, agentRebootOptionsParts));
            }

            foreach (var part in parts)
            {
                AddPart(part);
            }

            var taskMap = new Dictionary<Guid, PolicyTask>(tasks.Count);

            foreach (var taskAccessor in tasks)
            {
                // Tasks whose policy was not loaded are dropped without an error, and any links to
                // them are skipped as well.
                if (_policies.TryGetValue(taskAccessor.PolicyId, out var policy))
                {
                    var task = policy.BindTask(taskAccessor);
                    taskMap.Add(task.Id, task);
                }
            }

            foreach (var taskPartAccessor in taskParts)
            {
                // A link is bound only when both its task and its part are loaded; other links are
                // skipped.
                if (taskMap.TryGetValue(taskPartAccessor.TaskId, out var task) &&
                    _partDetails.TryGetValue(taskPartAccessor.PartId, out var part))
                {
                    task.BindPart(part, taskPartAccessor);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether states of any of the models or parts are dirty.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Pending removals count as dirty even when every remaining item is clean, because
                // SaveAsync still has deletions to write.
                if (_removedPolicies.Count > 0)
                {
                    return true;
                }

                if (_removedParts.Count > 0)
                {
                    return true;
                }

                var isPartsDirty = _partDetails.Values.Any(detail => detail.IsDirty);
                var isPolicyDirty = _policies.Values.Any(policy => policy.IsDirty);
                return isPartsDirty || isPolicyDirty;
            }
        }

        /// <summary>
        /// Gets the policy parts.
        /// </summary>
        public IReadOnlyCollection<PolicyPart> Parts => _partDetails.Values.AsReadOnlyCollection();

        /// <summary>
        /// Gets the policies.
        /// </summary>
        public IReadOnlyCollection<Policy> Policies => _policies.Values.AsReadOnlyCollection();

        /// <summary>
        /// Adds policy part into policy data model.
        /// </summary>
        /// <param name="part">Policy part to be added.</param>
        public void AddPart(PolicyPart part)
        {
            Argument.NotNull(part, nameof(part));

            // Only AddPart takes this lock. RemovePart, AddPolicy and the readers do not, so
            // calling them at the same time as AddPart is not guarded.
            lock (_addPartLock)
            {
                // Adding the same Uid twice does nothing. The first instance stays, even if the
                // second is a different object.
                if (!_partDetails.ContainsKey(part.Uid))
                {
                    _partDetails.Add(part.Uid, part);
                }

                // Adding a part back after it was removed cancels its pending delete.
                if (_removedParts.ContainsKey(part.Uid))
                {
                    _removedParts.Remove(part.Uid);
                }

                if (!_partTypeMap.TryGetValue(part.PartType, out var list))
                {
                    list = new List<PolicyPart>();
                    _partTypeMap.Add(part.PartType, list);
                }

                // Contains uses the Uid-based Equals from PolicyPart, so the list never holds two
                // parts with the same Uid.
                if (!list.Contains(part))
                {
                    list.Add(part);
                }

                if (!_partDetails.ContainsKey(part.Uid))
                {
                    _partDetails.Add(part.Uid, part);
                }
            }
        }

        /// <summary>
        /// Adds policy into policy data model.
        /// </summary>
        /// <param name="policy">Policy to be added.</param>
        public void AddPolicy(Policy policy)
        {
            Argument.NotNull(policy, nameof(policy));

            if (_policies.ContainsKey(policy.Uid))
            {
                // Policy already added.
                return;
            }

            // Policy names are compared case-insensitively, so "Default" and "default" count as
            // the same name and the second one throws. A policy already present under the same Uid
            // returns earlier and never reaches this check.
            if (IsExistingPolicyName(policy.Name))
            {
                throw new DuplicatePolicyNameException(policy.Name);
            }

            _policies.Add(policy.Uid, policy);

            // Adding a policy back after it was removed cancels its pending delete in SaveAsync.
            if (_removedPolicies.ContainsKey(policy.Uid))
            {
                _removedPolicies.Remove(policy.Uid);
            }
        }

        /// <summary>
        /// Checks if policy part with given id exists in policy data model.
        /// </summary>
        /// <param name="partId">Identifier of policy part.</param>
        /// <returns>true if part contained in model, otherwise false.</returns>
        public bool ContainsPart(Guid partId) => _partDetails.ContainsKey(partId);

        /// <summary>
        /// Make a deep copy of an existing policy.
        /// </summary>
        /// <param name="existingPolicy">Policy being cloned.</param>
        /// <param name="newName">Name of the cloned policy.</param>
        /// <returns>Cloned policy WITH all its parts.</returns>
        public Policy DeepClonePolicy(Policy existingPolicy, string newName)
        {
            Argument.NotNull(existingPolicy, nameof(existingPolicy));
            Argument.NotNullOrEmpty(newName, nameof(newName));

            if (IsExistingPolicyName(newName))
            {
                throw new DuplicatePolicyNameException(newName);
            }

            // The map returned by Clone links each source task Id to its new task; a task missing
            // from the map gets no cloned parts.
            var (newPolicy, newTaskMap) = existingPolicy.Clone(newName);

            foreach (var existingTask in existingPolicy.Tasks)
            {
                if (newTaskMap.TryGetValue(existingTask.Id, out var newTask))
                {
                    foreach (var sourcePart in existingTask.CloneableParts)
                    {
                        // A part that cannot be cloned comes back as the same instance, so the new
                        // task shares it with the source task.
                        var clonePart = CloneAndAddPartDetail(newName, existingTask.Name, sourcePart);

                        if (clonePart != null)
                        {
                            newTask.AssociatePart(clonePart);
                        }
                    }
                }
            }

            // The new policy is added last, after all parts are cloned; a duplicate name is
            // rejected before any part is cloned.
            AddPolicy(newPolicy);
            return newPolicy;
        }

        /// <summary>
        /// Gets the policy part with given identifier.
        /// </summary>
        /// <param name="id">Identifier of the policy part.</param>
        /// <returns>Found policy part or null.</returns>
        public PolicyPart GetPartById(Guid id)
        {
            if (!_partDetails.TryGetValue(id, out var detail))
            {
                return null;
            }

            return detail;
        }

        /// <summary>
        /// Gets policy part list containing instances of given type.
        /// </summary>
        /// <param name="type">Type of policy part.</param>
        /// <param name="createdByUser"> The policy part creator name. Set to null if no creator name filtering is required.</param>
        /// <returns>List of policy parts.</returns>
        public IReadOnlyList<PolicyPart> GetPartsListByType(PolicyPartType type, string createdByUser)
        {
            if (_partTypeMap.TryGetValue(type, out var list))
            {
                // Keeps a part if no user filter is given, if the creator matches the given user
                // ignoring case, or if it is a system part. An empty string means no filter, the
                // same as null.
                return list.Where((part) => string.IsNullOrEmpty(createdByUser) || string.Equals(createdByUser, part.CreatorName, StringComparison.OrdinalIgnoreCase) || part.IsSystem).ToArray();
            }

            return Array.Empty<PolicyPart>();
        }

        /// <summary>
        /// Gets the policy by identifier using repository or cache if previously retrieved.
        /// </summary>
        /// <param name="id">Identifier of the policy.</param>
        /// <returns><see cref="Policy"/> object or null if policy not found.</returns>
        public async Task<Policy> GetPolicyByIdAsync(Guid id)
        {
            var policy = GetPolicyByIdFromCache(id);
            if (policy != null)
            {
                return policy;
            }

            var repository = new DbPolicyRepository();
            // On a cache miss the policy is loaded from the database, then cached through
            // AddPolicy, which can throw if another cached policy already has the same name.
            policy = await repository.FindAsync(id, CancellationToken.None).ConfigureAwait(false);

            if (policy == null)
            {
                Trace.Out().Warning("Policy '{0}' is now missing", id);
                return null;
            }

            AddPolicy(policy);

            return policy;
        }

        /// <summary>
        /// Gets the policy by identifier using cache.
        /// </summary>
        /// <param name="id">Identifier of the policy.</param>
        /// <returns><see cref="Policy"/> object or null if policy not found.</returns>
        public Policy GetPolicyByIdFromCache(Guid id)
        {
            if (!_policies.TryGetValue(id, out var policy))
            {
                return null;
            }

            return policy;
        }

        /// <summary>
        /// Check if a policy with given name exists in policy data model.
        /// </summary>
        /// <param name="name">Name of policy to check.</param>
        /// <returns>true if policy name found, otherwise false.</returns>
        public bool IsExistingPolicyName(string name) => _policies.Values.Any((policy) => policy.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Reloads given policy.
        /// </summary>
        /// <param name="policy">Policy to reload.</param>
        /// <returns>Awaitable task.</returns>
        public async Task ReloadPolicyAsync(Policy policy)
        {
            Argument.NotNull(policy, nameof(policy));

            // The policy is removed first and queued for deletion. If the database no longer
            // returns it, it stays removed and SaveAsync will delete it.
            RemovePolicyAndRelatedParts(policy);

            var repository = new DbPolicyRepository();
            var newPolicy = await repository.FindAsync(policy.Uid, CancellationToken.None).ConfigureAwait(false);

            if (newPolicy == null)
            {
                Trace.Out().Warning("Policy '{0} / {1}' is now missing", policy.Name, policy.Uid);
                return;
            }

            // AddPolicy takes the reloaded policy out of the removal list again, so the next save
            // does not delete it.
            AddPolicy(newPolicy);
        }

        /// <summary>
        /// Removes policy part with given id from policy data model.
        /// </summary>
        /// <param name="part">Instance of policy part to remove.</param>
        public void RemovePart(PolicyPart part)
        {
            if (part is null)
            {
                return;
            }

            // Only parts still in the model are queued for deletion. Removing the same part twice
            // does nothing, so Add never throws on a duplicate key.
            if (_partDetails.ContainsKey(part.Uid))
            {
                _partDetails.Remove(part.Uid);
                _removedParts.Add(part.Uid, part);
            }

            if (_partTypeMap.TryGetValue(part.PartType, out var list) && list.Contains(part))
            {
                list.Remove(part);
            }

            if (_partDetails.ContainsKey(part.Uid))
            {
                _partDetails.Remove(part.Uid);
            }
        }

        /// <summary>
        /// Removes policy with given id from policy data model.
        /// </summary>
        /// <param name="id">Identifier of policy.</param>
        public void RemovePolicy(Guid id)
        {
            if (_policies.TryGetValue(id, out var policy))
            {
                _policies.Remove(id);
                _removedPolicies.Add(id, policy);
            }
        }

        /// <summary>
        /// Removes policy and any part containing the policy's id as policy id.
        /// </summary>
        /// <param name="policy">Policy to remove.</param>
        public void RemovePolicyAndRelatedParts(Policy policy)
        {
            Argument.NotNull(policy, nameof(policy));

            // Only the policy itself is removed here; its parts stay in the model.
            RemovePolicy(policy.Uid);
        }

        /// <summary>
        /// Removes the specified policy task and any clone parts associated with this task.
        /// </summary>
        /// <param name="policy">The policy containing the specified task.</param>
        /// <param name="task">The policy task to remove.</param>
        /// <exception cref="ArgumentException">If policy task doesn't belong to <see paramref="policy"/>.</exception>
        public void RemoveTaskAndRelatedParts(Policy policy, PolicyTask task)
        {
            Argument.NotNull(policy, nameof(policy));
            Argument.NotNull(task, nameof(task));

            policy.RemoveTask(task.Id);

            // Only the parts the task can clone are removed. Shared parts stay, because other
            // tasks may still use them.
            foreach (var part in task.CloneableParts)
            {
                RemovePart(part);
            }
        }

        /// <summary>
        /// Saves removed parts and policies into data storage.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Awaitable task.</returns>
        public async Task SaveAsync(CancellationToken cancellationToken)
        {
            // Removed policies are deleted one by one before the transaction starts, so these
            // deletions stay even if the later save fails. Each one is awaited with
            // ConfigureAwait(true), which keeps the caller's context.
            foreach (var removedPolicy in _removedPolicies.Values)
            {
                await removedPolicy.DeleteAsync(cancellationToken).ConfigureAwait(true);
            }

            // The list is cleared only after every delete succeeds; if one throws, the whole list
            // is still there for the next save.
            _removedPolicies.Clear();

            await AttemptTransaction.TryAsync(SaveInternalAsync, cancellationToken).ConfigureAwait(false);

            // Policy state is committed only after the transaction succeeds. Part state is not
            // committed here.
            foreach (var policy in _policies.Values)
            {
                policy.CommitState();
            }

            _removedParts.Clear();
        }

        /// <summary>
        /// Attempts to get part instance from policy data model.
        /// </summary>
        /// <param name="summary">Summary of the searched part.</param>
        /// <param name="detail">Found policy part.</param>
        /// <returns>true if part found, otherwise false.</returns>
        public bool TryGetPartDetail(PolicyPart summary, out PolicyPart detail)
        {
            Argument.NotNull(summary, nameof(summary));

            return _partDetails.TryGetValue(summary.Uid, out detail);
        }

        /// <summary>
        /// Attempts to get policy from policy data model using name as search key.
        /// </summary>
        /// <param name="name">Name of the policy.</param>
        /// <param name="policy">Holds found policy or null if policy not found.</param>
        /// <returns>true of policy found, otherwise false.</returns>
        public bool TryGetPolicyByName(string name, out Policy policy)
        {
            policy = null;

            foreach (var candidatePolicy in _policies.Values.Where((candidatePolicy) => candidatePolicy.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                policy = candidatePolicy;
                return true;
            }

            return false;
        }

        internal static PolicyDataModel Bind(
            IReadOnlyCollection<PolicyAccessor> policies,
            IReadOnlyCollection<TaskAccessor> tasks,
            IReadOnlyCollection<PolicyPart> parts,
            IEnumerable<TaskPolicyPartAccessor> taskParts,
            IReadOnlyCollection<AgentRebootOptionsPart> agentRebootOptionsParts) => new PolicyDataModel(policies, tasks, parts, taskParts, agentRebootOptionsParts);

        /// <summary>
        /// A name like "NewPolicy:Task:Part" (the task name is left out when empty) is cut to 250
        /// characters. A part not found in the model, or one that cannot be cloned, is returned as
        /// it is.
        /// </summary>
        private PolicyPart CloneAndAddPartDetail(string newName, string taskName, PolicyPart part)
        {
            if (part == null)
            {
                return null;
            }

            if (_partDetails.TryGetValue(part.Uid, out var detail))
            {
                if (!(detail is ICloneablePartDetail cloneablePartDetail))
                {
                    return part;
                }

                var newPartDetailName = string.IsNullOrEmpty(taskName) ?
                    newName + ":" + detail.Name :
                    newName + ":" + taskName + ":" + detail.Name;

                var newDetailPart = cloneablePartDetail.Clone(newPartDetailName.Chop(250));
                AddPart(newDetailPart);
                return newDetailPart;
            }

            return part;
        }

        private async Task SaveInternalAsync(CancellationToken cancellationToken)
        {
            using (var transaction = TransactionFactory.CreateCommittableTransaction())
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                // Parts are saved before policies, so the parts are already written when the
                // policies that refer to them are saved. Removed parts are deleted last, all in
                // one transaction.
                foreach (var part in _partDetails.Values)
                {
                    part.Save(connection);
                }

                foreach (var policy in _policies.Values)
                {
                    await policy.SaveAsync(connection, cancellationToken).ConfigureAwait(false);
                }

                foreach (var removedDetailPart in _removedParts.Values)
                {
                    await removedDetailPart.DeleteAsync(connection, cancellationToken).ConfigureAwait(false);
                }

                await transaction.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
