/*
 * Carries the agent's identity, its authorization cookie and its machine naming details into
 * RegistrationService.FindPoliciesAsync. The service passes the cookie as a passphrase identity
 * when it lists policies. It uses the host and domain values to look up a policy that may already
 * be assigned to this machine.
 */
using System.Diagnostics;
using MELRERO.Agent.Common;

namespace MELRERO.AgentSupport.Registration
{
	/// <summary>Find policies request.</summary>
	public sealed class FindPoliciesRequest
	{
		private readonly AgentIdentity _agentId;
		private readonly string _authorizationCookie;
		private readonly string _dnsDomain;
		private readonly string _fqdn;
		private readonly string _hostName;
		private readonly string _netBiosDomain;

		/// <summary>
		/// The values are stored as given, with no checks here. FindPoliciesAsync rejects a null
		/// context or an empty cookie. Note that the parameter order puts hostName before
		/// dnsDomain, which differs from the field order.
		/// </summary>
		public FindPoliciesRequest( AgentIdentity agentId, string authorizationCookie, string hostName,
			string dnsDomain, string fqdn, string netBiosDomainName )
		{
			_agentId = agentId;
			_authorizationCookie = authorizationCookie;
			_hostName = hostName;
			_dnsDomain = dnsDomain;
			_fqdn = fqdn;
			_netBiosDomain = netBiosDomainName;
		}

		/// <summary>Agent identifier.</summary>
		public AgentIdentity AgentId
		{
			[DebuggerStepThrough]
			get { return _agentId; }
		}

		/// <summary>Authorization cookie for registration.</summary>
		public string AuthorizationCookie
		{
			[DebuggerStepThrough]
			get { return _authorizationCookie; }
		}

		/// <summary>Machine DNS domain.</summary>
		public string DnsDomain
		{
			[DebuggerStepThrough]
			get { return _dnsDomain; }
		}

		/// <summary>Machine Fully qualified domain name.</summary>
		public string Fqdn
		{
			[DebuggerStepThrough]
			get { return _fqdn; }
		}

		/// <summary>Machine host name.</summary>
		public string HostName
		{
			[DebuggerStepThrough]
			get { return _hostName; }
		}

		/// <summary>Machine NetBIOS domain.</summary>
		public string NetBiosDomain
		{
			[DebuggerStepThrough]
			get { return _netBiosDomain; }
		}
	}
}
