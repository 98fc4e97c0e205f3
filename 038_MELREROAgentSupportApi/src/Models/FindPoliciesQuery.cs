/*
 * Holds an agent's id, authorization cookie and host naming fields (host name, DNS domain, NetBIOS
 * domain, FQDN) for a policy lookup. Every field is a plain string, and nothing in this class
 * converts, parses or checks them.
 */
namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class FindPoliciesQuery
	{
		private string _agentId;

		public string AgentId
		{
			get { return _agentId; }
			set { _agentId = value; }
		}

		private string _authorizationCookie;

		public string AuthorizationCookie
		{
			get { return _authorizationCookie; }
			set { _authorizationCookie = value; }
		}

		private string _hostName;

		public string HostName
		{
			get { return _hostName; }
			set { _hostName = value; }
		}

		private string _dnsDomain;

		public string DnsDomain
		{
			get { return _dnsDomain; }
			set { _dnsDomain = value; }
		}

		private string _netBiosDomain;

		public string NetBiosDomain
		{
			get { return _netBiosDomain; }
			set { _netBiosDomain = value; }
		}

		private string _fqdn;

		public string Fqdn
		{
			get { return _fqdn; }
			set { _fqdn = value; }
		}
	}
}
