/*
 * Manages the console's authority certificates and pushes certificate changes to agents as signed
 * certificate-control attachments. A renew or sub-authority accept puts a new certificate in the
 * pending slot and queues one attachment for the valid agents, and that attachment's id is saved
 * in the PKI settings. Commit makes the pending certificate current, re-issues the console
 * certificate and queues removal of the old root. Each Try method first gathers warning flags. A
 * critical failure, Test mode, or Default mode with any warning returns a false result, before any
 * certificate or attachment is changed. ApplyNecessaryAttachmentsAsync uses the saved id and
 * commit time to link other agents to the same attachment.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Data;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Configuration;

#endregion

namespace MELRERO.BusinessObjects.Security
{
	using Agent = MELRERO.Data.Services.Agents.Agent;

	/// <summary>
	/// Stateless; all shared state is in the PKI settings record, the agent and attachment
	/// repositories and the console certificate stores.
	/// </summary>
	public static class PkiCertificateConfiguration
	{
		#region Constants

		/// <summary>
		/// Store names written into control entries for agents: intermediate authorities go to
		/// "CA", the top of the chain goes to "Root".
		/// </summary>
		private const string CertificateAuthorityStoreName = "CA";
		private const string RootStoreName = "Root";

		#endregion

		/// <summary>
		/// Links the given agent to the last renew attachment, so an agent that was not in the
		/// original recipient list still gets the new authority certificate.
		/// </summary>
		public static async Task ApplyNecessaryAttachmentsAsync(AgentIdentity agentIdentity, CancellationToken cancellationToken)
		{
			var settings = await RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>().FindPkiSettingsAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);

			if (settings == null)
				return;

			if (settings.RenewRootCertificateAttachmentUid == Guid.Empty)
				return;

			// A commit time of DateTime.MinValue means the pending certificate was never
			// committed, so the link is added however old that time looks. Otherwise the link is
			// added only within 30 days of the commit: committed 10 days ago links, 40 days ago
			// returns.
			if ((DateTime.UtcNow - settings.RootCertificateCommittedOn) > TimeSpan.FromDays(30.0) && settings.RootCertificateCommittedOn != DateTime.MinValue)
				return;

			var link = new AgentAttachmentLink(agentIdentity, settings.RenewRootCertificateAttachmentUid);
			await RepositoryFactory.Current.CreateInstance<IAgentAttachmentRepository>().AddLinkAsync(link, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends the certificate to every agent that passes FindValidAgentsAsync, as a single
		/// signed attachment with one control entry.
		/// </summary>
		public static async Task DistributeCertificateAsync(X509Certificate2 certificate, string storeName, CancellationToken cancellationToken)
		{
			Argument.NotNull(certificate, nameof(certificate));
			Argument.NotEmpty(storeName, nameof(storeName));
			var agents = await FindValidAgentsAsync(cancellationToken).ConfigureAwait(false);

			await QueueCertificateControlToAgentsAsync(
					new[] { new CertificateControlEntry(certificate, storeName) },
					ToIdentities(agents),
					cancellationToken)
				.ConfigureAwait(false);
		}

		/// <summary>
		/// Needs only the thumbprint; agents receive a DoNotTrust entry for it in the named store.
		/// </summary>
		public static async Task RevokeCertificateTrustAsync(string thumbprint, string storeName, CancellationToken cancellationToken)
		{
			Argument.NotEmpty(thumbprint, nameof(thumbprint));
			Argument.NotEmpty(storeName, nameof(storeName));
			var agents = await FindValidAgentsAsync(cancellationToken).ConfigureAwait(false);

			await QueueCertificateControlToAgentsAsync(
					new[] { new CertificateControlEntry(thumbprint, storeName, CertificateControlOperation.DoNotTrust) },
					ToIdentities(agents),
					cancellationToken)
				.ConfigureAwait(false);
		}

		/// <summary>
		/// With a certificate object, bindPrivateKey is false. The certificate is accepted through
		/// the selected-certificate path, and no pending request has to match it.
		/// </summary>
		public static Task<RootCertificateOperationResult> TryAcceptSubAuthorityCertificateAsync(PkiOperationMode mode, X509Certificate2 candidate, CancellationToken cancellationToken)
		{
			Argument.NotNull(candidate, nameof(candidate));

			return TryAcceptSubAuthorityCertificateInternalAsync(mode, candidate, false, cancellationToken);
		}

		/// <summary>
		/// Reads a CA response from disk and binds it to the pending request. The await stays
		/// inside the using block so the certificate is not disposed while the internal method
		/// still uses it.
		/// </summary>
		public static async Task<RootCertificateOperationResult> TryAcceptSubAuthorityCertificateAsync(PkiOperationMode mode, string inputFile, CancellationToken cancellationToken)
		{
			byte[] rawData = File.ReadAllBytes(inputFile);
			using (var testCertificate = new X509Certificate2(rawData))
			{
				return await TryAcceptSubAuthorityCertificateInternalAsync(mode, testCertificate, true, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Promotes the pending authority certificate to current.
		/// </summary>
		public static async Task<RootCertificateOperationResult> TryCommitRootCertificateAsync(PkiOperationMode mode, CancellationToken cancellationToken)
		{
			var consoleWarnings = RootUpdateWarningReasons.None;
			var criticalFailure = false;

			// With no current root there is nothing to replace, and no agent delete entries could
			// be built, so this is critical.
			if (!ConsoleCertificateManager.RootCertificateInstalled(RootCertificateSelection.Current))
			{
				consoleWarnings = RootUpdateWarningReasons.ConsoleNoLocalRootCertificate;
				criticalFailure = true;
			}

			using (var pendingAuthorityCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Pending))
			{
				if (pendingAuthorityCertificate == null)
				{
					consoleWarnings |= RootUpdateWarningReasons.ConsoleNoPendingRootCertificate;
					criticalFailure = true;
				}
				else
				{
					// Only an expired pending certificate is critical here; an imminent expiry is
					// just a warning.
					consoleWarnings |= EvaluateCandidateCertificateLifetime(pendingAuthorityCertificate);
					if (consoleWarnings.HasFlag(RootUpdateWarningReasons.CandidateSubAuthorityCertificateExpired))
					{
						criticalFailure = true;
					}
				}

				var agents = await FindValidAgentsAsync(cancellationToken).ConfigureAwait(false);
				var warnings = await FindAgentAttachmentWarningsAsync(agents, cancellationToken).ConfigureAwait(false);
				// Agent warnings here come only from outstanding attachments; framework version is
				// not checked for a commit.
				if (criticalFailure || mode == PkiOperationMode.Test || (mode == PkiOperationMode.Default && warnings.Length > 0))
				{
					return new RootCertificateOperationResult(consoleWarnings, warnings, false);
				}

				using (var currentAuthorityCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Current))
				{
					// A pending certificate that is not self-signed is a sub-authority. It is
					// added to the local machine CA store so chains through it can be built.
					if (!pendingAuthorityCertificate.IsSelfSigned())
					{
						using (var store = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine))
						{
							store.Open(OpenFlags.ReadWrite);
							store.Add(pendingAuthorityCertificate);
						}
					}

					var sans = ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames();
					// Keeps the current DNS names and IP addresses and signs the new console
					// certificate with the pending authority, so clients see the same names under
					// the new root.
					await ConsoleCertificateConfiguration.ReissueAsync(sans.DnsNames, sans.IPAddresses, true, pendingAuthorityCertificate, cancellationToken).ConfigureAwait(false);
					Trace.Out().Information("Successfully re-issued a new console certificate based on the new root.");

					// Old root thumbprint is deleted from both agent stores, because it may sit in
					// either one depending on whether it was a root or a sub-authority.
					var controlItems = new[] { new CertificateControlEntry(currentAuthorityCertificate.Thumbprint, RootStoreName, CertificateControlOperation.Delete), new CertificateControlEntry(currentAuthorityCertificate.Thumbprint, CertificateAuthorityStoreName, CertificateControlOperation.Delete) };
					await QueueCertificateControlToAgentsAsync(controlItems, ToIdentities(agents), cancellationToken).ConfigureAwait(false);
					Trace.Out().Information("Agent certificate control attachments successfully queued.");

					var repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
					var settings = await repository.FindPkiSettingsAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);
					// A missing settings record only skips the commit timestamp; the commit still
					// goes ahead.
					if (settings == null)
					{
						Trace.Out().Warning("PKI settings not found - committing root certificate anyway.");
					}
					else
					{
						settings.RootCertificateCommittedOn = DateTime.UtcNow;

						await repository.UpdateAsync(STEnvironment.ConsoleId, settings, cancellationToken).ConfigureAwait(false);
					}

					// Runs last, after re-issue and queuing succeeded, so a failure earlier leaves
					// the current and pending slots as they were.
					ConsoleCertificateManager.FinalizeAuthorityCertificateUpdate(currentAuthorityCertificate, pendingAuthorityCertificate);

					return new RootCertificateOperationResult(consoleWarnings, warnings, true);
				}
			}
		}

		/// <summary>
		/// Creates a fresh self-signed pending root and queues it for agents' Root stores.
		/// </summary>
		public static async Task<RootCertificateOperationResult> TryRenewRootCertificateAsync(PkiOperationMode mode, CancellationToken cancellationToken)
		{
			var agents = await FindValidAgentsAsync(cancellationToken).ConfigureAwait(false);
			var evaluation = await AuthorityCertificateRenewEvaluation.EvaluateAsync(agents, cancellationToken).ConfigureAwait(false);

			if (evaluation.ConsoleWarningsCritical)
			{
				return new RootCertificateOperationResult(evaluation.ConsoleRenewWarnings, evaluation.AgentRenewWarnings, false);
			}

			// Going from a sub-authority back to a self-signed root adds a warning, so in Default
			// mode the renew stops and the caller has to confirm.
			var isSubAuthority = ConsoleCertificateManager.IsRootASubAuthority();
			var warnings = isSubAuthority
				? evaluation.ConsoleRenewWarnings | RootUpdateWarningReasons.RevertingFromSubAuthorityMode
				: evaluation.ConsoleRenewWarnings;

			if (mode == PkiOperationMode.Test || (mode == PkiOperationMode.Default && (evaluation.AgentRenewWarnings.Count > 0 || warnings != RootUpdateWarningReasons.None)))
			{
				return new RootCertificateOperationResult(warnings, evaluation.AgentRenewWarnings, false);
			}

			var additionalCertificateControl = new List<CertificateControlEntry>();
			// Any older pending certificate is removed first, and its delete entry is sent in the
			// same attachment as the new certificate.
			DestroyPendingAuthorityCertificate(evaluation, additionalCertificateControl);

			// The empty using block disposes the returned object at once; only the pending
			// certificate that was created is needed.
			using (ConsoleCertificateManager.CreateRootCertificate(RootCertificateSelection.Pending))
			{
			}

			// Settings get the attachment id here, which ApplyNecessaryAttachmentsAsync uses for
			// later agents.
			await DistributeAuthorityCertificateAsync(agents, RootStoreName, additionalCertificateControl, cancellationToken).ConfigureAwait(false);

			return new RootCertificateOperationResult(warnings, evaluation.AgentRenewWarnings, true);
		}

		/// <summary>
		/// Writes a new sub-authority certificate request to outputFile for an outside CA to sign.
		/// </summary>
		public static async Task<RootCertificateOperationResult> TryRequestSubAuthorityCertificateAsync(PkiOperationMode mode, string outputFile, CancellationToken cancellationToken)
		{
			var criticalFailure = false;
			var consoleReasons = RootUpdateWarningReasons.None;
			if (!ConsoleCertificateManager.RootCertificateInstalled(RootCertificateSelection.Current))
			{
				consoleReasons = RootUpdateWarningReasons.ConsoleNoLocalRootCertificate;
				criticalFailure = true;
			}

			string existingThumbprint;
			using (var pendingSubAuthorityRequest = ConsoleCertificateManager.FindPendingSubAuthorityRequest())
			{
				// Keeps only the thumbprint, so the request object can be disposed before the long
				// awaits below.
				existingThumbprint = pendingSubAuthorityRequest?.Thumbprint;
			}
			// An existing request is not critical. In any mode other than Test or Default it is
			// destroyed below and replaced.
			if (existingThumbprint != null)
			{
				consoleReasons |= RootUpdateWarningReasons.ConsoleExistingPendingSubAuthorityRequest;
			}

			var agents = await FindValidAgentsAsync(cancellationToken).ConfigureAwait(false);
			var renewRootAgentWarnings = await GetRenewRootAgentWarningsAsync(agents, cancellationToken).ConfigureAwait(false);

			if (criticalFailure)
			{
				return new RootCertificateOperationResult(consoleReasons, renewRootAgentWarnings, false);
			}

			if (mode == PkiOperationMode.Test || (mode == PkiOperationMode.Default && (renewRootAgentWarnings.Count > 0 || consoleReasons != RootUpdateWarningReasons.None)))
			{
				return new RootCertificateOperationResult(consoleReasons, renewRootAgentWarnings, false);
			}

			if (!string.IsNullOrEmpty(existingThumbprint))
			{
				ConsoleCertificateManager.DestroyPendingSubAuthorityCertificate(existingThumbprint);
			}

			var request = ConsoleCertificateManager.CreateSubAuthorityCertificateRequest();
			// File.WriteAllBytes overwrites an existing file at outputFile.
			File.WriteAllBytes(outputFile, request);

			return new RootCertificateOperationResult(consoleReasons, renewRootAgentWarnings, true);
		}

		/// <summary>
		/// Incompatible when the major version differs or the console's minor version is higher.
		/// With console 5.3, agent 5.2 or 4.9 is incompatible and 5.4 is not. An agent with no
		/// reported framework version counts as compatible.
		/// </summary>
		private static bool AgentVersionIncompatible(Agent agent)
		{
			var consoleProductVersion = STEnvironment.ProductVersion;
			var agentFrameworkVersion = agent.FrameworkVersion;

			return agentFrameworkVersion != null && (consoleProductVersion.Major != agentFrameworkVersion.Major || consoleProductVersion.Minor > agentFrameworkVersion.Minor);
		}

		/// <summary>
		/// Removes the earlier pending certificate from the console and adds a delete entry to
		/// controlEntries for the store it was sent to. Sub-authority certificates go to the CA
		/// store and self-signed ones to the Root store. Does nothing when there is no pending
		/// thumbprint.
		/// </summary>
		private static void DestroyPendingAuthorityCertificate(AuthorityCertificateRenewEvaluation authorityCertificateRenewEvaluation, List<CertificateControlEntry> controlEntries)
		{
			if (authorityCertificateRenewEvaluation.PendingAuthorityCertificateThumbprint != null)
			{
				if (authorityCertificateRenewEvaluation.IsPendingAuthorityCertificateSubAuthority)
				{
					ConsoleCertificateManager.DestroyPendingSubAuthorityCertificate(authorityCertificateRenewEvaluation.PendingAuthorityCertificateThumbprint);
					controlEntries.Add(new CertificateControlEntry(authorityCertificateRenewEvaluation.PendingAuthorityCertificateThumbprint, CertificateAuthorityStoreName, CertificateControlOperation.Delete));
				}
				else
				{
					ConsoleCertificateManager.DestroyRootCertificate(authorityCertificateRenewEvaluation.PendingAuthorityCertificateThumbprint);
					controlEntries.Add(new CertificateControlEntry(authorityCertificateRenewEvaluation.PendingAuthorityCertificateThumbprint, RootStoreName, CertificateControlOperation.Delete));
				}
			}
		}

		/// <summary>
		/// Must run after the new pending certificate exists, because it reads that slot. The add
		/// entry is appended after the delete entries the caller collected.
		/// </summary>
		private static async Task DistributeAuthorityCertificateAsync(IReadOnlyList<Agent> agents, string destinationStore, ICollection<CertificateControlEntry> additionalCertificateControl, CancellationToken cancellationToken)
		{
			var authorityCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Pending);
			additionalCertificateControl.Add(new CertificateControlEntry(authorityCertificate, destinationStore));

			foreach (var cce in additionalCertificateControl)
			{
				Trace.Out().Information("Sending command to: {0}.", FormatCertificateControlEntryTrace(cce));
			}

			var attachmentUid = await QueueCertificateControlToAgentsAsync(additionalCertificateControl, ToIdentities(agents), cancellationToken).ConfigureAwait(false);
			var repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
			// Only the attachment id is set on a new settings object, and that object is what gets
			// written.
			var pkiSettings = new PkiSettings { RenewRootCertificateAttachmentUid = attachmentUid, };

			await repository.UpdateAsync(STEnvironment.ConsoleId, pkiSettings, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// The two outcomes cannot both apply. A remaining lifetime above zero but inside the
		/// recertification window gives the imminent warning, and zero or less gives expired.
		/// DateTime.Now is used because X509Certificate2.NotAfter is in local time.
		/// </summary>
		private static RootUpdateWarningReasons EvaluateCandidateCertificateLifetime(X509Certificate2 candidate)
		{
			var expiresIn = candidate.NotAfter - DateTime.Now;
			if (expiresIn < ConsoleCertificateManager.RecertificationWindow && expiresIn > TimeSpan.Zero)
			{
				return RootUpdateWarningReasons.CandidateSubAuthorityCertificateExpirationImminent;
			}

			if (expiresIn <= TimeSpan.Zero)
			{
				return RootUpdateWarningReasons.CandidateSubAuthorityCertificateExpired;
			}

			return RootUpdateWarningReasons.None;
		}

		/// <summary>
		/// Marks every agent that has an attachment link with the outstanding-attachments flag.
		/// </summary>
		private static async Task<Tuple<Agent, RootUpdateWarningReasons>[]> FindAgentAttachmentWarningsAsync(IReadOnlyList<Agent> agents, CancellationToken cancellationToken)
		{
			return (await HaveUnacknowlegedAttachmentsAsync(agents, cancellationToken).ConfigureAwait(false)).Select(a => Tuple.Create(a, RootUpdateWarningReasons.AgentHasOutstandingAttachments)).ToArray();
		}

		/// <summary>
		/// Valid means not deleted and checked in within the last 135 days. An agent last seen 140
		/// days ago, or one that has never checked in, gets no attachments.
		/// </summary>
		private static async Task<IReadOnlyList<Agent>> FindValidAgentsAsync(CancellationToken cancellationToken)
		{
			var repository = RepositoryFactory.Current.CreateInstance<IAgentRepository>();
			var agents = await repository.FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(false);
			var cutoffTime = DateTime.UtcNow.Subtract(TimeSpan.FromDays(135.0));

			return agents.Where(agent => !agent.DeletedOn.HasValue && agent.LastCheckIn.HasValue && agent.LastCheckIn.Value > cutoffTime).ToArray();
		}

		/// <summary>
		/// For Add the thumbprint comes from the certificate object; for the other operations the
		/// entry holds only a thumbprint.
		/// </summary>
		private static string FormatCertificateControlEntryTrace(CertificateControlEntry entry)
		{
			switch (entry.Operation)
			{
				case CertificateControlOperation.Add:
					return string.Format(CultureInfo.CurrentCulture, "Add '{0}' to store '{1}'", entry.Certificate.Thumbprint, entry.StoreName);
				case CertificateControlOperation.Delete:
					return string.Format(CultureInfo.CurrentCulture, "Delete '{0}' from store '{1}'", entry.CertificateThumbprint, entry.StoreName);
				case CertificateControlOperation.DoNotTrust:
					return string.Format(CultureInfo.CurrentCulture, "DoNotTrust '{0}'", entry.CertificateThumbprint);
			}

			return "Unknown operation";
		}

		/// <summary>
		/// Each agent is listed at most once. A too-old agent with links gets the combined flag, a
		/// too-old agent without links gets the version flag, and an agent that only has links gets
		/// the outstanding-attachments flag.
		/// </summary>
		private static async Task<IReadOnlyList<Tuple<Agent, RootUpdateWarningReasons>>> GetRenewRootAgentWarningsAsync(IReadOnlyList<Agent> agents, CancellationToken cancellationToken)
		{
			var invalidFrameworkVersionAgents = agents.Where(AgentVersionIncompatible);
			var hasUnacknowledgedAttachments = await HaveUnacknowlegedAttachmentsAsync(agents, cancellationToken).ConfigureAwait(false);
			var warnings = new List<Tuple<Agent, RootUpdateWarningReasons>>();

			foreach (var agent in invalidFrameworkVersionAgents)
			{
				var reasons = hasUnacknowledgedAttachments.Contains(agent) ? RootUpdateWarningReasons.AgentFrameworkVersionTooOldAndHasOutstandingAttachments : RootUpdateWarningReasons.AgentFrameworkVersionTooOld;
				warnings.Add(Tuple.Create(agent, reasons));
			}

			foreach (var agent in hasUnacknowledgedAttachments)
			{
				// Skips agents already listed from the version pass, so they are not added a
				// second time.
				if (warnings.FirstOrDefault(v => v.Item1 == agent) == null)
				{
					warnings.Add(Tuple.Create(agent, RootUpdateWarningReasons.AgentHasOutstandingAttachments));
				}
			}

			return warnings;
		}

		/// <summary>
		/// Loads all attachment links once and keeps the agents that have at least one link,
		/// whatever its state.
		/// </summary>
		private static async Task<IReadOnlyList<Agent>> HaveUnacknowlegedAttachmentsAsync(IEnumerable<Agent> agents, CancellationToken cancellationToken)
		{
			var attachments = await RepositoryFactory.Current.CreateInstance<IAgentAttachmentRepository>().GetAsync(cancellationToken).ConfigureAwait(false);

			return agents.Where(agent => attachments.AgentAttachments.Any(link => link.AgentId == agent.AgentId)).ToArray();
		}

		/// <summary>
		/// Signs the message as CMS with the console certificate so agents can check where it came
		/// from. The returned id is the one saved in the PKI settings.
		/// </summary>
		private static async Task<Guid> QueueCertificateControlMessageAsync(CertificateControlMessage message, IAgentAttachmentRepository agentAttachmentRepository, X509Certificate2 consoleCertificate, IReadOnlyCollection<AgentIdentity> agents, CancellationToken cancellationToken)
		{
			var signedMessage = CmsMessage.SignMessage(message.GetRawData(), consoleCertificate);
			var attachment = new Attachment(Guid.NewGuid(), AttachmentType.CertificateControl, signedMessage, DateTime.UtcNow);

			// only if there are any agents, here
			if (agents.Count > 0)
				await agentAttachmentRepository.AddAsync(agents, attachment, cancellationToken).ConfigureAwait(false);
			else
				await agentAttachmentRepository.AddAsync(attachment, cancellationToken).ConfigureAwait(false);

			return attachment.Id;
		}

		/// <summary>
		/// Builds one message from all entries, so one attachment carries deletes and adds
		/// together.
		/// </summary>
		private static Task<Guid> QueueCertificateControlToAgentsAsync(IEnumerable<CertificateControlEntry> controlEntries, IReadOnlyCollection<AgentIdentity> agents, CancellationToken cancellationToken)
		{
			var message = new CertificateControlMessage(controlEntries);
			var consoleCertificate = ConsoleCertificateManager.FindConsoleCertificate(false);
			var repository = RepositoryFactory.Current.CreateInstance<IAgentAttachmentRepository>();

			return QueueCertificateControlMessageAsync(message, repository, consoleCertificate, agents, cancellationToken);
		}

		/// <summary>
		/// Keeps input order; the result is passed as the recipient list.
		/// </summary>
		private static AgentIdentity[] ToIdentities(IEnumerable<Agent> agents)
		{
			return agents.Select(agent => agent.AgentId).ToArray();
		}

		/// <summary>
		/// Shared body of both accept overloads; bindPrivateKey selects the request-response path.
		/// </summary>
		private static async Task<RootCertificateOperationResult> TryAcceptSubAuthorityCertificateInternalAsync(PkiOperationMode mode, X509Certificate2 candidate, bool bindPrivateKey, CancellationToken cancellationToken)
		{
			var agents = await FindValidAgentsAsync(cancellationToken).ConfigureAwait(false);
			var evaluation = await AuthorityCertificateRenewEvaluation.EvaluateAsync(agents, cancellationToken).ConfigureAwait(false);
			var consoleReasons = evaluation.ConsoleRenewWarnings;
			var consoleCriticalFailure = evaluation.ConsoleWarningsCritical;

			using (var subAuthorityRequest = ConsoleCertificateManager.FindPendingSubAuthorityRequest())
			{
				if (bindPrivateKey)
				{
					var candidateSubjectKeyIdentifier = candidate.GetSubjectKeyIdentifier();
					// Subject key identifiers are compared case-insensitively. A missing request
					// or a different key means the response was not issued for this console's
					// request, which is critical.
					if (subAuthorityRequest == null || !string.Equals(subAuthorityRequest.GetSubjectKeyIdentifier(), candidateSubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase))
					{
						consoleReasons |= RootUpdateWarningReasons.ConsoleNoPendingSubAuthorityRequest;
						consoleCriticalFailure = true;
					}
				}

				// When a certificate is selected directly, an open request is only a warning.
				if (!bindPrivateKey && subAuthorityRequest != null)
				{
					consoleReasons |= RootUpdateWarningReasons.ConsoleExistingPendingSubAuthorityRequest;
				}
			}

			var controlItems = new List<CertificateControlEntry>();
			// X509Chain(true) uses the machine context. Revocation is not checked, and a chain
			// that does not build is only a warning, not critical.
			using (var chain = new X509Chain(true))
			{
				chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
				var chainResult = chain.Build(candidate);

				if (!chainResult)
					consoleReasons |= RootUpdateWarningReasons.ConsolePendingSubAuthorityCertificateInvalid;

				consoleReasons |= EvaluateCandidateCertificateLifetime(candidate);
				if (consoleReasons.HasFlag(RootUpdateWarningReasons.CandidateSubAuthorityCertificateExpired))
				{
					consoleCriticalFailure = true;
				}

				if (consoleCriticalFailure)
				{
					return new RootCertificateOperationResult(consoleReasons, evaluation.AgentRenewWarnings, false);
				}

				if (mode == PkiOperationMode.Test || (mode == PkiOperationMode.Default && (evaluation.AgentRenewWarnings.Count > 0 || consoleReasons != RootUpdateWarningReasons.None)))
				{
					return new RootCertificateOperationResult(consoleReasons, evaluation.AgentRenewWarnings, false);
				}

				// Chain elements start with the candidate itself, so index zero is skipped; the last element is the root.
				for (var i = 1; i < chain.ChainElements.Count; i++)
				{
					var element = chain.ChainElements[i];
					// For a chain of candidate, intermediate and root (count 3), i=1 goes to CA
					// and i=2 to Root.
					var storeName = i == chain.ChainElements.Count - 1 ? RootStoreName : CertificateAuthorityStoreName;
					controlItems.Add(new CertificateControlEntry(element.Certificate, storeName));
				}
			}

			// Runs only after all checks passed, so a rejected candidate leaves the earlier
			// pending certificate in place.
			DestroyPendingAuthorityCertificate(evaluation, controlItems);

			if (bindPrivateKey)
			{
				ConsoleCertificateManager.AcceptSubAuthorityCertificateResponse(candidate.RawData);
			}
			else
			{
				ConsoleCertificateManager.AcceptSelectedSubAuthorityCertificate(candidate);
			}
			// Adds the candidate itself, now pending, to agents' CA stores, after the chain
			// entries and deletes.
			await DistributeAuthorityCertificateAsync(agents, CertificateAuthorityStoreName, controlItems, cancellationToken).ConfigureAwait(false);

			return new RootCertificateOperationResult(consoleReasons, evaluation.AgentRenewWarnings, true);
		}

		/// <summary>
		/// Snapshot of console and agent checks shared by renew and accept. It also records the
		/// pending certificate that must be removed before a new one is made.
		/// </summary>
		private sealed class AuthorityCertificateRenewEvaluation
		{
			private readonly IReadOnlyList<Tuple<Agent, RootUpdateWarningReasons>> _agentRenewWarnings;

			private readonly RootUpdateWarningReasons _consoleRenewWarnings;

			private readonly bool _consoleWarningsCritical;

			private readonly string _pendingAuthorityCertificateThumbprint;

			/// <summary>
			/// True when the pending certificate is not self-signed, which picks the destroy call
			/// and agent store in DestroyPendingAuthorityCertificate.
			/// </summary>
			private readonly bool _subAuthority;

			private AuthorityCertificateRenewEvaluation(bool subAuthority, string pendingAuthorityCertificateThumbprint, IReadOnlyList<Tuple<Agent, RootUpdateWarningReasons>> agentRenewWarnings, RootUpdateWarningReasons consoleWarnings, bool consoleWarningsCritical)
			{
				_subAuthority = subAuthority;
				_pendingAuthorityCertificateThumbprint = pendingAuthorityCertificateThumbprint;
				_agentRenewWarnings = agentRenewWarnings;
				_consoleRenewWarnings = consoleWarnings;
				_consoleWarningsCritical = consoleWarningsCritical;
			}

			internal IReadOnlyList<Tuple<Agent, RootUpdateWarningReasons>> AgentRenewWarnings
			{
				get
				{
					return _agentRenewWarnings;
				}
			}

			internal RootUpdateWarningReasons ConsoleRenewWarnings
			{
				get
				{
					return _consoleRenewWarnings;
				}
			}

			internal bool ConsoleWarningsCritical
			{
				get
				{
					return _consoleWarningsCritical;
				}
			}

			internal bool IsPendingAuthorityCertificateSubAuthority
			{
				get
				{
					return _subAuthority;
				}
			}

			internal string PendingAuthorityCertificateThumbprint
			{
				get
				{
					return _pendingAuthorityCertificateThumbprint;
				}
			}

			/// <summary>
			/// A missing current root sets the critical flag. An existing pending certificate adds
			/// a warning and its thumbprint, but is not critical.
			/// </summary>
			internal static async Task<AuthorityCertificateRenewEvaluation> EvaluateAsync(IReadOnlyList<Agent> agents, CancellationToken cancellationToken)
			{
				var consoleWarnings = RootUpdateWarningReasons.None;
				var criticalFailure = false;

				if (!ConsoleCertificateManager.RootCertificateInstalled(RootCertificateSelection.Current))
				{
					consoleWarnings = RootUpdateWarningReasons.ConsoleNoLocalRootCertificate;
					criticalFailure = true;
				}

				var warnings = await GetRenewRootAgentWarningsAsync(agents, cancellationToken).ConfigureAwait(false);

				using (var existingPendingAuthorityCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Pending))
				{
					if (existingPendingAuthorityCertificate == null)
					{
						// No existing pending authority certificate.
						return new AuthorityCertificateRenewEvaluation(false, null, warnings, consoleWarnings, criticalFailure);
					}

					consoleWarnings |= RootUpdateWarningReasons.ConsoleExistingPendingRootCertificate;
					// Not self-signed means the pending certificate was issued by another
					// authority, so it is a sub-authority.
					var isSubAuthority = !existingPendingAuthorityCertificate.IsSelfSigned();

					return new AuthorityCertificateRenewEvaluation(isSubAuthority, existingPendingAuthorityCertificate.Thumbprint, warnings, consoleWarnings, criticalFailure);
				}
			}
		}
	}
}
