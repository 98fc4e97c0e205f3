namespace MELRERO.Services.Agent.Protect
{
    using CertificateAuthority = MELRERO.BusinessObjects.Security.CertificateAuthority;
    using MELRERO.Agent.Common;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Data.Services.Agents;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using IAgentAttachmentRepository = MELRERO.Data.Services.Agents.IAgentAttachmentRepository;
    using IAgentRepository = MELRERO.Data.Services.Agents.IAgentRepository;
    using IPolicyRepository = MELRERO.Data.Protect.Policies.IPolicyRepository;
    using RepositoryFactory = MELRERO.Data.RepositoryFactory;

    /// <summary>
    /// Provides access to Protect Central specific services to agent communication services.
    /// </summary>
    internal sealed class AgentServiceStore : ISupportServiceStore
    {
        /// <summary>
        /// Agent repository instance for services.
        /// </summary>
        private readonly IAgentRepository _agentRepository;

        /// <summary>
        /// The repository for agent attachments.
        /// </summary>
        private readonly IAgentAttachmentRepository _attachmentRepository;

        /// <summary>
        /// Policy repository object for services.
        /// </summary>
        private readonly IPolicyRepository _policyRepository;

        internal AgentServiceStore()
        {
            _policyRepository = MELRERO.Data.RepositoryFactory.Current.CreateInstance<IPolicyRepository>();
            _agentRepository = MELRERO.Data.RepositoryFactory.Current.CreateInstance<IAgentRepository>();
            _attachmentRepository = RepositoryFactory.Current.CreateInstance<IAgentAttachmentRepository>();
        }

        /// <summary>
        /// Returns a copy of the console certificate only when the caller has none or its
        /// thumbprint differs, comparing hex case-insensitively; otherwise null.
        /// </summary>
        public Task<X509Certificate2?> GetLatestConsoleCertificateAsync(ConsoleIdentity consoleId, byte[]? currentCertificateThumbprint, CancellationToken cancellationToken)
        {
            using (var cert = ConsoleCertificateManager.FindConsoleCertificate())
            {
                if (cert != null &&
                    (currentCertificateThumbprint == null ||
                     !string.Equals(cert.Thumbprint, currentCertificateThumbprint.ToHexString(), StringComparison.OrdinalIgnoreCase)))
                {
                    // A copy is returned because the found certificate is disposed when the using
                    // block ends.
                    return Task.FromResult(new X509Certificate2(cert)!)!;
                }
            }

            return Task.FromResult((X509Certificate2?)null)!;
        }

        public Task<X509Certificate2> IssueAgentCertificateAsync(ConsoleIdentity consoleId, AgentCertificationRequest agentRequest, CancellationToken cancellationToken)
        {
            Argument.NotNull(agentRequest, nameof(agentRequest));
            return Task.FromResult<X509Certificate2>(
                new X509Certificate2(CertificateAuthority.IssueAgentCertificate(agentRequest.CertificationRequest.RawData)));
        }

        public async Task<AgentConfiguration> ReconcileAsync(ConsoleIdentity consoleId, AgentState agentState, CancellationToken cancellationToken)
        {
            // Requests addressed to any other console are rejected outright.
            if (STEnvironment.ConsoleId != consoleId.ConsoleId)
            {
                throw new ArgumentOutOfRangeException(nameof(consoleId), string.Format(CultureInfo.CurrentCulture, "Unexpected console id '{0}'", consoleId));
            }

            // make sure the request is from a registered agent
            var requestingAgent = await _agentRepository.FindAsync(agentState.AgentId, cancellationToken).ConfigureAwait(false);
            if (requestingAgent is null)
            {
                Trace.WarningFormat("No registered agent with id '{0}', responding with uninstall.", agentState.AgentId);
                // An unknown agent gets serial 0 and no certificate, which is answered as
                // uninstall.
                return new AgentConfiguration(agentState.AgentId, 0, null);
            }

            // Update agent state
            // We depend on some subset of information from this agent in order to determine the config.
            // We also allow a push install to flow the state information during this query.
            // If this state update gets into an inconsistent state, we may not return a policy, so we
            // want to apply all the state now as a best effort.
            var policyId = await _policyRepository.FindAssignedIdAsync(agentState.AgentId, cancellationToken).ConfigureAwait(false);
            var policy = policyId.HasValue ? await _policyRepository.FindAsync(policyId.Value, cancellationToken).ConfigureAwait(false) : null;
            // The stored state carries the assigned policy's id and version rather than the ones
            // the agent reported.
            agentState = UpdateAgentState(agentState, policy);
            // State is saved before deciding on the configuration so it is applied even when no
            // policy is found or building the configuration fails.
            await StoreAgentStateAsync(agentState, requestingAgent, policy, cancellationToken).ConfigureAwait(false);

            var agentId = requestingAgent.AgentId;
            // With no assigned policy the agent is sent its current serial and certificate but no
            // policy, which marks it for uninstallation.
            if (policy == null)
            {
                Trace.WarningFormat("Agent id '{0}', machine '{1}' marked for uninstallation.",
                    agentId,
                    requestingAgent.MachineName);
                return new AgentConfiguration(
                    agentId,
                    requestingAgent.PolicyAssignmentSerialNumber,
                    requestingAgent.GetCertificateBytes());
            }

            var attachments = await _attachmentRepository.FindAsync(agentState.AgentId, false, cancellationToken).ConfigureAwait(false);
            try
            {
                // It is a subtle hack of the update agent state class to be used here.
                // It doesn't make sense, but it allows us to get the various piece will we
                // still use more re-useable methods.
                var reconcile = new UpdateAgentState(requestingAgent);
                return await reconcile.GetAgentStateAsync(policy, attachments, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Trace.Error(e, "Error getting state for agent '{0}'.", agentState.AgentId);
                // Marking the policy update as failed is best effort: critical errors are
                // rethrown, others are logged, and the original exception is always rethrown.
                try
                {
                    await RepositoryFactory.Current.CreateInstance<IAgentRepository>().SetPolicyUpdateFailedStatusAsync(requestingAgent, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception error)
                {
                    if (error.IsCritical())
                    {
                        throw;
                    }

                    Trace.Error(error, "Error setting Agent '{0}' status to policy update failed.", agentState.AgentId);
                }

                throw;
            }
        }

        /// <summary>
        /// Certificate requests are not stored; issuance happens directly in
        /// IssueAgentCertificateAsync.
        /// </summary>
        public Task StoreAgentCertificateRequestAsync(ConsoleIdentity consoleId, AgentCertificationRequest certRequest, CancellationToken cancellationToken) => Task.CompletedTask;

        public async Task StoreAgentCertificateUpdateAsync(ConsoleIdentity consoleId, AgentCertificationUpdate cert, Guid certificateUpdateId, CancellationToken cancellationToken)
        {
            Argument.NotNull(cert, nameof(cert));

            // Check that this certificate is appropriate - and update it.
            if (!await ValidateProspectiveAgentCertificateAsync(cert, cancellationToken).ConfigureAwait(false))
            {
                Trace.ErrorFormat("Certificate update request is not valid for agent '{0}' and will not be applied.", cert.AgentId);
                return;
            }

            try
            {
                // A missing agent shows up as no rows updated and is reported as NoAgentException.
                await _agentRepository.UpdateCertificateAsync(cert.AgentId, cert.Certificate.RawData, cancellationToken).ConfigureAwait(false);
            }
            catch (MELRERO.Data.DbAccessLayer.NoRowsAffectedException)
            {
                throw new NoAgentException(string.Format(CultureInfo.CurrentCulture, Protect.Properties.Resources.SpecifiedAgentNotFound_1, cert.AgentId));
            }
        }

        /// <summary>
        /// Throws NoAgentException when the agent is not registered. The policy comes from the
        /// agent's stored assignment, not from the reported state.
        /// </summary>
        internal async Task StoreAgentStateAsync(AgentState currentState, CancellationToken cancellationToken)
        {
            var requestingAgent = await _agentRepository.FindAsync(currentState.AgentId, cancellationToken).ConfigureAwait(false);
            if (requestingAgent == null)
            {
                throw new NoAgentException(string.Format(CultureInfo.CurrentCulture, Protect.Properties.Resources.SpecifiedAgentNotFound_1, currentState.AgentId));
            }

            var policy = requestingAgent.AssignedPolicyId.HasValue ? await _policyRepository.FindAsync(requestingAgent.AssignedPolicyId.Value, cancellationToken).ConfigureAwait(false) : null;
            await StoreAgentStateAsync(currentState, requestingAgent, policy, cancellationToken).ConfigureAwait(false);
        }

        private async Task StoreAgentStateAsync(AgentState currentState, MELRERO.Data.Services.Agents.Agent agent, MELRERO.Data.Protect.Policies.Policy? policy, CancellationToken cancellationToken)
        {
            // Attachment acknowledgements are recorded before the rest of the state is saved, and
            // only when there are any.
            if (currentState.AcknowledgedAttachments.Count > 0)
            {
                await _attachmentRepository.AcknowledgeAsync(currentState.AgentId, currentState.AcknowledgedAttachments, cancellationToken).ConfigureAwait(false);
            }

            var engine = new UpdateAgentState(agent);
            await engine.SaveAgentStateAsync(currentState, policy, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a copy of an agent state that carries the id and version of the assigned policy.
        /// </summary>
        /// <param name="agentState">Current agent state.</param>
        /// <param name="policy">The policy that is current assigned. If this is not set, then
        /// the id and version are set to null.</param>
        /// <returns>an updated agent state.</returns>
        private static AgentState UpdateAgentState(
            AgentState agentState,
            MELRERO.Data.Protect.Policies.Policy? policy)
        {
            Guid? policyId = null;
            uint? policyVersion = null;

            if (policy != null)
            {
                policyId = policy.Uid;
                policyVersion = policy.Version;
            }

            // AgentState is rebuilt rather than changed; every field except the policy id and
            // version is copied as it is.
            var updatedState = new AgentState(
                agentState.AgentId,
                agentState.FrameworkVersion,
                agentState.CredentialsSerialNumber,
                agentState.LicenseSerialNumber,
                policyId,
                policyVersion,
                agentState.PolicyAssignmentSerialNumber,
                agentState.GetEngineStatusAll(),
                agentState.LastCheckIn,
                agentState.AcknowledgedAttachments,
                agentState.MachineInfo
                );

            return updatedState;
        }

        /// <summary>
        /// Validate an agent certificate is an appropriate update request.
        /// </summary>
        /// <param name="updateRequest">Prospective certificate.</param>
        /// <returns>true if the update is valid for the specified agent, false otherwise.</returns>
        private async Task<bool> ValidateProspectiveAgentCertificateAsync(AgentCertificationUpdate updateRequest, CancellationToken cancellationToken)
        {
            Argument.NotNull(updateRequest, nameof(updateRequest));

            // Check whether the certificate is different from the current one.
            var currentCertificate = await _agentRepository.FindCertificateAsync(updateRequest.AgentId, cancellationToken).ConfigureAwait(false);
            // The current certificate is disposed on every path through the checks below,
            // including early returns.
            try
            {
                if (currentCertificate == null)
                {
                    // The agent id was not there - this is an illegal request
                    Trace.Error(Protect.Properties.Resources.SpecifiedAgentNotFound_1, updateRequest.AgentId);
                    return false;
                }

                const long MaximumDaysOffset = 1;

                // if the update was issued more than one day before our validity
                // ensure that the validity is not out-of-sync by more than a day
                if ((currentCertificate.NotBefore > updateRequest.Certificate.NotBefore) &&
                     ((currentCertificate.NotBefore - updateRequest.Certificate.NotBefore)
                                > TimeSpan.FromDays(MaximumDaysOffset) ||
                       currentCertificate.NotAfter > updateRequest.Certificate.NotAfter))
                {
                    // that would indicate very stale data for this certificate
                    Trace.ErrorFormat("Stale agent certificate update request for agent '{0}'.", updateRequest.AgentId);
                    return false;
                }
            }
            finally
            {
                currentCertificate?.Dispose();
            }

            using (var issuingCertificate = ConsoleCertificateManager.FindIssuingCertificate())
            using (var chain = new X509Chain(true))
            {
                // Revocation is not checked, so the chain build tests only that a trusted path
                // exists.
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (!chain.Build(updateRequest.Certificate))
                {
                    // This could indicate an attack against a machine that was once a valid installation, because it has the chain revocation
                    // mode to none - which means that the certificate revocation list will not be validated against anything other than the file system.
                    Trace.ErrorFormat("Certificate does not have a trusted path in certificate update request for agent '{0}'.", updateRequest.AgentId);
                    return false;
                }

                // The chain must also pass through this console's issuing certificate; a chain to
                // some other trusted root is refused.
                if (!chain.ChainElements.Cast<X509ChainElement>().Any(t => t.Certificate.Equals(issuingCertificate)))
                {
                    // This would indicate an attack against the used - as they were able to arrange for Protect to try to issue a certificate
                    // with the wrong signing authority - this tells us that the attacker has been able to modify the configuration or system
                    // resort to a problem with procedures followed by administrative staff in Protect or in the customers environment.
                    Trace.ErrorFormat("Certificate was not issued by this authority in certificate update request for agent '{0}'.", updateRequest.AgentId);
                    return false;
                }
            }

            var enhancedKeyUsageExtension = updateRequest.Certificate.Extensions["2.5.29.37"] as X509EnhancedKeyUsageExtension;
            if (enhancedKeyUsageExtension?.EnhancedKeyUsages["1.3.6.1.4.1.27623.10.3"] == null)
            {
                Trace.ErrorFormat("Certificate is a valid agent certificate in certificate update request for agent '{0}'.", updateRequest.AgentId);
                return false;
            }

            // All inspected - we don't need to (and in the case of failure) shouldn't check the certificate again
            return true;
        }
    }
}
