/*
 * Declares the operations for push-install requests. They add requests, check for unexpired
 * pending ones, set expirations and states, read statuses by package id, and move timed-out
 * requests between states.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;

namespace MELRERO.Data.Services.Agents
{
    public interface IAgentPushInstallRepository : IRepository
    {
        Task<IReadOnlyList<AgentPushInstallSpec>> AddAsync(IReadOnlyCollection<AgentPushInstallSpec> requestSpecs, Guid policyId, TimeSpan maxLifetime, CancellationToken cancellationToken);

        Task<bool> PendingPushInstallExistsAsync(AgentIdentity agentId, DateTime cutoff, CancellationToken cancellationToken);

        Task SetExpirationTimeoutAsync(Guid cookieId, DateTime timeout, CancellationToken cancellationToken);

        /// <summary>
        /// The only synchronous member; every other operation returns a Task.
        /// </summary>
        void SetState(Guid cookieId, AgentInstallState state);

        Task<IReadOnlyList<AgentInstallStatus>> FindStatusesAsync(IEnumerable<Guid> packageIds, CancellationToken cancellationToken);

        /// <summary>
        /// Takes two separate timeout/state pairs, one for registration and one for the first
        /// check-in, plus the modification time to stamp.
        /// </summary>
        Task UpdateTimeoutsAsync(DateTime registrationTimeout, AgentInstallState oldRegistrationStatus, AgentInstallState newRegistrationStatus, DateTime checkInTimeout, AgentInstallState oldCheckInStatus, AgentInstallState newCheckInStatus, DateTime lastModified, CancellationToken cancellationToken);
    }
}
