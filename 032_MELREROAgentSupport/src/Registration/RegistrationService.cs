/*
 * Exposes the two registration operations on top of an IRegistrationServiceStore.
 * FindPoliciesAsync lists the policies that a cookie may choose from and marks the one already
 * assigned to the machine. RegisterCookieAsync wraps the agent's request, endpoint and credentials
 * into an AgentRegistrationRequest and converts the store's certificates into byte arrays. The two
 * methods share no state beyond the store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.AgentSupport.Registration
{
	/// <summary>Registration support service.</summary>
	public sealed class RegistrationService
	{
		private readonly IRegistrationServiceStore _registrationStore;

		public RegistrationService( IRegistrationServiceStore registrationServiceStore )
		{
			Argument.NotNull( registrationServiceStore, "registrationServiceStore" );

			_registrationStore = registrationServiceStore;
		}

		/// <summary>Retrieves the set of available policies that are eligible for selection during a manual registration operation.</summary>
		/// <param name="context">Information used to select eligible policies.</param>
		/// <param name="cancellationToken">The token to monitor for cancellation requests. The default value is None.</param>
		/// <returns>Collection of policies, that can be assigned manually.</returns>
		public async Task<FindPoliciesResult> FindPoliciesAsync( FindPoliciesRequest context,
			CancellationToken cancellationToken )
		{
			Argument.NotNull( context, "context", Properties.Resources.PolicyListRequestIsNull );
			Argument.NotNullOrEmpty( context.AuthorizationCookie, "context",
				Properties.Resources.InstallationCookieNotProvided );

			// Presents the cookie as an identity of type "Passphrase", which is the store's
			// credential for listing policies.
			var authorizationId = new GenericIdentity( context.AuthorizationCookie, "Passphrase" );

			var eligiblePolicies = await _registrationStore
				.RetrieveAllPoliciesAsync( authorizationId, cancellationToken ).ConfigureAwait( false );

			// The value -1 means no listed policy matches an assigned one. It stays -1 when the
			// lookup below fails or finds nothing.
			var currentSelection = -1;
			PolicySelection assignedPolicyId = null;
			// The array is sized from Count and filled in order, one slot per enumerated policy.
			var policyNames = new string[eligiblePolicies.Count];

			try
			{
				// Prefers the DNS domain and falls back to the NetBIOS domain when DNS is null or
				// empty.
				var domainName = String.IsNullOrEmpty( context.DnsDomain ) ? context.NetBiosDomain : context.DnsDomain;
				assignedPolicyId = await _registrationStore.RetrieveAssignedPolicyAsync( context.AgentId, context.HostName,
					domainName, context.Fqdn, cancellationToken ).ConfigureAwait( false );
			}
			catch( ServiceStoreException ssex )
			{
				// A store failure in the assigned-policy lookup only downgrades the result to "no
				// current selection"; the policy list is still returned.
				Trace.Out().Warning( "{0}", ssex );
			}

			// For example, with policies A, B and C where B has the assigned id, the names come
			// back as A, B, C with selection 1. If several policies share the id, the last one is
			// selected, because the loop does not stop at the first match.
			var i = 0;
			foreach( var policy in eligiblePolicies )
			{
				// Set index of assigned policy (if any)
				if( assignedPolicyId != null && policy.PolicyId == assignedPolicyId.PolicyId )
					currentSelection = i;

				policyNames[i++] = policy.Name;
			}

			return new FindPoliciesResult( policyNames, currentSelection );
		}

		/// <summary>
		/// Registers a host asynchronously.
		/// </summary>
		/// <param name="request">Registration request.</param>
		/// <param name="incomingIPAddress">Actual IP Address of remote computer.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Registration result.</returns>
		public async Task<RegistrationResult> RegisterCookieAsync( RegistrationRequest request, IPAddress incomingIPAddress,
			CancellationToken cancellationToken )
		{
			Argument.NotNull( request, "request", Properties.Resources.RegistrationRequestIsNull );
			Argument.NotNull( request.CertRequest, "CertRequest", Properties.Resources.PKCS10RequestNotProvided );
			Argument.NotNullOrEmpty( request.AuthorizationCookie, "request",
				Properties.Resources.InstallationCookieNotProvided );

			var certRequest = new CertificationRequestInfo( request.CertRequest );
			// The protocol tells the store how to read the cookie: "Passphrase" when a policy was
			// chosen and "Nonce" when it was not.
			var protocol = String.IsNullOrEmpty( request.PolicySelection ) ? "Nonce" : "Passphrase";
			var authorizationId = new GenericIdentity( request.AuthorizationCookie, protocol );

			// Records the IP address the call actually came from next to the names the agent
			// reported about itself.
			var endPoint = new EndPointInformation( incomingIPAddress, request.Fqdn, request.DnsDomain, request.HostName,
				request.NetBiosDomain );

			var policySelection = request.PolicySelection != null ? new PolicySelection( request.PolicySelection ) : null;

			// Each call gets a new Guid as its request id, along with an empty property
			// dictionary.
			var registrationRequest = new AgentRegistrationRequest( Guid.NewGuid(), request.AgentId, certRequest, policySelection,
				endPoint, request.PlatformInfo, authorizationId, new Dictionary<string, string>() );

			var result = await _registrationStore.ProcessAgentRegistrationRequestAsync( registrationRequest, cancellationToken ).ConfigureAwait( false );
			Trace.Out().Verbose( "Accepting agent registration from machine '{0}'.", endPoint.Fqdn );

			// A null IssuedCertificate gives a null CertResponse instead of an exception, and the
			// trace below reports it as provisional.
			var registrationResult = new RegistrationResult( result.CertificationChain.Export(X509ContentType.Pkcs7 ),
				result.IssuedCertificate?.RawData, result.ConsoleCertificate.RawData,
				_registrationStore.AgentStateUri, _registrationStore.SecureTokenServiceUri );

			Trace.Out().Verbose( "Returning {0} registration response.",
				result.IssuedCertificate == null ? "provisional" : "normal" );

			return registrationResult;
		}
	}
}
