/*
 * Holds everything RegistrationService.RegisterCookieAsync needs to register an agent: the
 * identity, the cookie, a certificate request, machine naming, the platform and an optional policy
 * choice. The service turns it into a store-level registration request and returns a
 * RegistrationResult.
 */
using System.Diagnostics;
using MELRERO.Agent.Common;

namespace MELRERO.AgentSupport.Registration
{
	/// <summary>Registration request</summary>
	public sealed class RegistrationRequest
	{
		private readonly AgentIdentity _agentId;
		private readonly string _authorizationCookie;
		/// <summary>
		/// Holds the raw certificate request bytes, which RegisterCookieAsync parses into a
		/// CertificationRequestInfo. A null value is rejected there before any parsing happens.
		/// </summary>
		private readonly byte[] _certRequest;
		private readonly string _dnsDomain;
		private readonly string _fqdn;
		private readonly string _hostName;
		private readonly string _netBiosDomain;
		private readonly PlatformInfo _platformInfo;
		/// <summary>
		/// When this is null or empty, the cookie is sent under the "Nonce" protocol, otherwise
		/// under "Passphrase". The value is wrapped in a PolicySelection whenever it is not null,
		/// so an empty string still produces a selection object while using the Nonce protocol.
		/// </summary>
		private readonly string _policySelection;

		/// <summary>
		/// Stores the arguments unchanged, with no validation. RegisterCookieAsync checks the
		/// request itself, CertRequest and AuthorizationCookie.
		/// </summary>
		public RegistrationRequest( AgentIdentity agentId, string authorizationCookie, byte[] certRequest, string hostName,
			string dnsDomain, string fqdn, string netBiosDomain, PlatformInfo platformInfo, string policySelection )
		{
			_agentId = agentId;
			_authorizationCookie = authorizationCookie;
			_certRequest = certRequest;
			_hostName = hostName;
			_dnsDomain = dnsDomain;
			_fqdn = fqdn;
			_netBiosDomain = netBiosDomain;
			_platformInfo = platformInfo;
			_policySelection = policySelection;
		}

		/// <summary>Agent identifier.</summary>
		public AgentIdentity AgentId
		{
			[DebuggerStepThrough]
			get { return _agentId; }
		}

		/// <summary>Authorization Token for registration.</summary>
		public string AuthorizationCookie
		{
			[DebuggerStepThrough]
			get { return _authorizationCookie; }
		}

		/// <summary>Certificate request</summary>
		public byte[] CertRequest
		{
			[DebuggerStepThrough]
			get { return _certRequest; }
		}

		/// <summary>Machine DNS domain</summary>
		public string DnsDomain
		{
			[DebuggerStepThrough]
			get { return _dnsDomain; }
		}

		/// <summary>Machine Fully qualified domain name</summary>
		public string Fqdn
		{
			[DebuggerStepThrough]
			get { return _fqdn; }
		}

		/// <summary>Machine host name</summary>
		public string HostName
		{
			[DebuggerStepThrough]
			get { return _hostName; }
		}

		/// <summary>Machine NetBIOS domain</summary>
		public string NetBiosDomain
		{
			[DebuggerStepThrough]
			get { return _netBiosDomain; }
		}

		/// <summary>Agent platform</summary>
		public PlatformInfo PlatformInfo
		{
			[DebuggerStepThrough]
			get { return _platformInfo; }
		}

		/// <summary>
		/// Gets the policy selection.
		/// </summary>
		public string PolicySelection
		{
			[DebuggerStepThrough]
			get { return _policySelection; }
		}
	}
}
