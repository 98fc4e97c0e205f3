/*
 * Receives an agent's registration data: its id, authorization cookie, certificate request, host
 * naming, platform info and policy selection. ToEntity turns these into a RegistrationRequest,
 * wrapping the id in an AgentIdentity and converting the platform model.
 * AgentSynchronizeRequest.ToEntity also uses the static platform converter.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentCommon.v30.Models;
using MELRERO.AgentSupport.Registration;

namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class RegisterAgentRequest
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

		private byte[] _certRequest;

		public byte[] CertRequest
		{
			get { return _certRequest; }
			set { _certRequest = value; }
		}

		private string _dnsDomain;

		public string DnsDomain
		{
			get { return _dnsDomain; }
			set { _dnsDomain = value; }
		}

		private string _fqdn;

		public string Fqdn
		{
			get { return _fqdn; }
			set { _fqdn = value; }
		}

		private string _hostName;

		public string HostName
		{
			get { return _hostName; }
			set { _hostName = value; }
		}

		private MELRERO.AgentCommon.v30.Models.PlatformInfo _hostPlatformInfo;

		public MELRERO.AgentCommon.v30.Models.PlatformInfo HostPlatformInfo
		{
			get { return _hostPlatformInfo; }
			set { _hostPlatformInfo = value; }
		}

		private string _netBiosDomain;

		public string NetBiosDomain
		{
			get { return _netBiosDomain; }
			set { _netBiosDomain = value; }
		}

		private string _policySelection;

		public string PolicySelection
		{
			get { return _policySelection; }
			set { _policySelection = value; }
		}

		public RegistrationRequest ToEntity()
		{
			// Arguments are positional in the order host name, DNS domain, FQDN, NetBIOS domain.
			// This differs from EndPointInformation's order in AgentSynchronizeRequest, so keep
			// each call aligned with its own constructor.
			return new RegistrationRequest(
				new AgentIdentity(_agentId),
				_authorizationCookie,
				_certRequest,
				_hostName,
				_dnsDomain,
				_fqdn,
				_netBiosDomain,
				ToEntity(_hostPlatformInfo),
				_policySelection);
		}

		/// <summary>
		/// Copies the six platform members into the entity type. The model is read without a null
		/// check, so a null model throws NullReferenceException.
		/// </summary>
		internal static MELRERO.Agent.Common.PlatformInfo ToEntity(MELRERO.AgentCommon.v30.Models.PlatformInfo model)
		{
			return new MELRERO.Agent.Common.PlatformInfo(model.OSName, model.Culture, model.OSFamily, model.SPName, model.Version, model.PlatformProperties);
		}
	}
}
