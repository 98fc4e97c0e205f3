/*
 * Serves the calls an agent makes once it is registered: certificate issuance, certificate update
 * and state synchronization. Each call is routed to an ISupportServiceStore under the caller's
 * console identity. SynchronizeAsync sends the agent's reported state to the store for
 * reconciliation. It then compares the agent's serial numbers and policy version with the result
 * to decide which license, policy, credentials and certificate to send back.
 */
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Engines.Crypto;
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.AgentSupport.State
{
	/// <summary>Support service state operations.</summary>
	public sealed class StateService
	{
		private readonly ISupportServiceStore _stateStore;

		public StateService( ISupportServiceStore stateStore )
		{
			Argument.NotNull( stateStore, "stateStore" );

			_stateStore = stateStore;
		}

		/// <summary>
		/// Issues the certificate asynchronously.
		/// </summary>
		/// <param name="agentCallIdentity">Caller identity.</param>
		/// <param name="request">Request</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Asynchronous Result.</returns>
		public async Task<IssueCertificateResult> IssueCertificateAsync( AgentCallIdentity agentCallIdentity,
			AgentCertificationRequest request, CancellationToken cancellationToken )
		{
			Argument.NotNull( agentCallIdentity, "agentCallIdentity" );
			Argument.NotNull( request, "request" );
			if(request.CertificationRequest == null )
				throw new ArgumentException( Properties.Resources.PKCS10RequestNotProvided, "request" );

			byte[] certificationResponse = null;
			// Rebuilds the request around the caller's agent identity, keeping only the
			// certification request data from the incoming object.
			var certRequest = new AgentCertificationRequest( agentCallIdentity.AgentIdentity, request.CertificationRequest );

			var noCert = false;
			try
			{
				using( var cert =
					await _stateStore.IssueAgentCertificateAsync( agentCallIdentity.ConsoleIdentity, certRequest, cancellationToken )
						.ConfigureAwait( false ) )
						certificationResponse = cert.RawData;
			}
			catch( NotSupportedException )
			{
				// A NotSupportedException from the store means it cannot issue the certificate
				// here. The response then stays null and the request is stored instead.
				noCert = true;
			}

			if( noCert )
				await _stateStore.StoreAgentCertificateRequestAsync( agentCallIdentity.ConsoleIdentity, certRequest,
					CancellationToken.None ).ConfigureAwait( false );

			byte[] certificationChain;
			using( var latestConsoleCertificate =
				await _stateStore.GetLatestConsoleCertificateAsync( agentCallIdentity.ConsoleIdentity, null,
					cancellationToken ).ConfigureAwait( false ) )
				certificationChain = latestConsoleCertificate.ExportCertificateChain( true );

			return new IssueCertificateResult( certificationResponse, certificationChain );
		}

		/// <summary>Synchronizes the state for a specified agent asynchronously.</summary>
		/// <param name="request">Agent state..</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Asynchronous result.</returns>
		public async Task<SynchronizeResult> SynchronizeAsync( SynchronizeRequest request, CancellationToken cancellationToken )
		{
			Argument.NotNull( request, "request" );

			// The remote address is IPAddress.None, because this request carries no caller
			// address.
			var agentState = CreateAgentState( request, IPAddress.None, request.AgentCallIdentity.AgentIdentity );

			var agentConfig = await _stateStore.ReconcileAsync(request.AgentCallIdentity.ConsoleIdentity, agentState, cancellationToken)
					.ConfigureAwait( false );

			// No reconciliation info, nothing to do;
			if( agentConfig == null )
				return new SynchronizeResult
				{
					PolicyAssignmentSerialNumber = 0,
					CredentialsSerialNumber = 0
				};

			// An uninstall applies only when the agent's assignment serial is not newer than the
			// stored one. For example, agent 5 and store 5 gives an uninstall, while agent 6 and
			// store 5 falls through to a normal reply.
			if (agentConfig.Uninstall && request.PolicyAssignmentSerialNumber <= agentConfig.PolicyAssignmentSerialNumber)
				return new SynchronizeResult
				{
					Uninstall = true
				};

			var resp = new SynchronizeResult
			{
				Credentials = agentConfig.Credentials.ToArray(),
				PolicyAssignmentSerialNumber = agentConfig.PolicyAssignmentSerialNumber,
				CredentialsSerialNumber = agentConfig.CredentialsSerialNumber,
				Attachments = agentConfig.Attachments.ToArray()
			};

			// Hands the agent's known service thumbprint to the store. A null result leaves
			// LatestServiceCertificate null.
			using( var latestServiceCertificate =
				await _stateStore.GetLatestConsoleCertificateAsync( request.AgentCallIdentity.ConsoleIdentity,
					request.ServiceCertificateThumbprint, cancellationToken ).ConfigureAwait( false ) )
				resp.LatestServiceCertificate = latestServiceCertificate?.RawData;

			// License, if agent is behind in license updates.
			if (request.LicenseSerialNumber < agentConfig.LicenseSerialNumber && agentConfig.GetLicenseBlob() != null)
			{
				resp.LicenseSerialNumber = agentConfig.LicenseSerialNumber;
				resp.License = agentConfig.GetLicenseBlob();
			}
			else
				resp.LicenseSerialNumber = request.LicenseSerialNumber;

			// Policy, if agent runs none, is behind in assignments or runs an older version of the assigned policy
			if( agentConfig.PolicyVerboseId != null 
				&& ( !request.RunningPolicyId.HasValue
						|| request.PolicyAssignmentSerialNumber < agentConfig.PolicyAssignmentSerialNumber
						|| ( request.RunningPolicyId == agentConfig.PolicyVerboseId.PolicyId
							&& request.RunningPolicyVersion < agentConfig.PolicyVerboseId.Version ) ) )
			{
				resp.LatestPolicy = agentConfig.GetPolicyBlob();
				if( resp.LatestPolicy == null )
					throw new InvalidOperationException( Properties.Resources.NoLatestPolicy );
			}

			return resp;
		}

		/// <summary>Updates the certificate.</summary>
		/// <param name="request">Request.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Asynchronous result.</returns>
		public Task UpdateCertificateAsync( CertificateUpdateRequest request, CancellationToken cancellationToken )
		{
			Argument.NotNull( request, "request" );
			// Returns the store's task directly, so its exceptions surface when the caller awaits
			// it.
			return _stateStore.StoreAgentCertificateUpdateAsync( request.AgentId.ConsoleIdentity, request.CertificationUpdate,
				request.CertificateOperationIdentifier, cancellationToken );
		}

		private static AgentState CreateAgentState( SynchronizeRequest request, IPAddress remoteAddress,
			AgentIdentity agentIdentity )
		{
			var machineInfo = new MachineInformation( remoteAddress, request.AgentComputerInfo.Fqdn,
				request.AgentComputerInfo.DnsDomain,
				request.AgentComputerInfo.MachineName, request.AgentComputerInfo.NetBiosDomain, request.PlatformInfo );
			// Version.Parse throws on a malformed version string. A null AgentVersion becomes a
			// null version, null acknowledged attachments become an empty array, and the state is
			// stamped with the current UTC time.
			var agentState = new AgentState( agentIdentity, request.AgentVersion == null ? null : Version.Parse( request.AgentVersion ),
				request.CredentialsSerialNumber, request.LicenseSerialNumber, request.RunningPolicyId,
				request.RunningPolicyVersion, request.PolicyAssignmentSerialNumber, request.EngineStatus, DateTime.UtcNow,
				request.AcknowledgedAttachments ?? Array.Empty<Guid>(), machineInfo );

			return agentState;
		}
	}
}
