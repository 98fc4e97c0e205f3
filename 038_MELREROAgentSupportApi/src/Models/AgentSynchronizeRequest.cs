/*
 * Receives the state an agent reports when it synchronizes: acknowledged attachments, agent
 * version, host naming, platform details, running policy and the serial numbers of its
 * credentials, license and policy assignment. ToEntity builds a SynchronizeRequest from these
 * fields plus the caller's identity. It groups the four host-name fields into an
 * EndPointInformation and converts the platform model through RegisterAgentRequest.ToEntity.
 */
using System;
using System.Net;

using MELRERO.Agent.Common;
using MELRERO.AgentCommon.v30.Models;
using MELRERO.AgentSupport.State;
using MELRERO.Core;
using MELRERO.Core.Security.Cryptography;

namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class AgentSynchronizeRequest
	{
		private Guid[] _acknowledgedAttachments;

		public Guid[] AcknowledgedAttachments
		{
			get { return _acknowledgedAttachments; }
			set { _acknowledgedAttachments = value; }
		}

		private string _agentVersion;

		public string AgentVersion
		{
			get { return _agentVersion; }
			set { _agentVersion = value; }
		}

		private long _credentialsSerialNumber;

		public long CredentialsSerialNumber
		{
			get { return _credentialsSerialNumber; }
			set { _credentialsSerialNumber = value; }
		}

		private string _dnsDomain;

		public string DnsDomain
		{
			get { return _dnsDomain; }
			set { _dnsDomain = value; }
		}

		private byte[] _engineStatus;

		public byte[] EngineStatus
		{
			get { return _engineStatus; }
			set { _engineStatus = value; }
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

		private long _licenseSerialNumber;

		public long LicenseSerialNumber
		{
			get { return _licenseSerialNumber; }
			set { _licenseSerialNumber = value; }
		}

		private string _netBiosDomain;

		public string NetBiosDomain
		{
			get { return _netBiosDomain; }
			set { _netBiosDomain = value; }
		}

		private long _policyAssignmentSerialNumber;

		public long PolicyAssignmentSerialNumber
		{
			get { return _policyAssignmentSerialNumber; }
			set { _policyAssignmentSerialNumber = value; }
		}

		private Guid? _runningPolicyId;

		public Guid? RunningPolicyId
		{
			get { return _runningPolicyId; }
			set { _runningPolicyId = value; }
		}

		private uint? _runningPolicyVersion;

		/// <summary>
		/// The attribute is needed because uint is not CLS-compliant. Null here means the agent
		/// reported no running policy version.
		/// </summary>
		[CLSCompliant(false)]
		public uint? RunningPolicyVersion
		{
			get { return _runningPolicyVersion; }
			set { _runningPolicyVersion = value; }
		}

		private byte[] _serviceCertificateThumbprint;

		public byte[] ServiceCertificateThumbprint
		{
			get { return _serviceCertificateThumbprint; }
			set { _serviceCertificateThumbprint = value; }
		}

		/// <summary>
		/// Unlike AgentRecertificationRequest.ToEntity, this method does not check
		/// agentCallIdentity and passes it on as given.
		/// </summary>
		public SynchronizeRequest ToEntity(AgentCallIdentity agentCallIdentity)
		{
			// The request body carries no address, so IPAddress.None is passed. The name fields go
			// in positional order fqdn, DNS domain, host name, NetBIOS domain, which differs from
			// the order RegistrationRequest takes them in.
			var endPoint = new EndPointInformation(IPAddress.None, _fqdn, _dnsDomain, _hostName, _netBiosDomain);
			// RegisterAgentRequest.ToEntity dereferences the platform model without a check, so a
			// request with a null HostPlatformInfo throws NullReferenceException here.
			return new SynchronizeRequest(
				_acknowledgedAttachments,
				endPoint,
				agentCallIdentity,
				_agentVersion,
				_credentialsSerialNumber,
				_engineStatus,
				_licenseSerialNumber,
				RegisterAgentRequest.ToEntity(_hostPlatformInfo),
				_policyAssignmentSerialNumber,
				_runningPolicyId,
				_runningPolicyVersion,
				_serviceCertificateThumbprint);
		}
	}
}
