/*
 * Carries what the service returns to a synchronizing agent: attachments, encrypted credentials,
 * the latest policy, service certificate and license, their serial numbers, and an uninstall flag.
 * SynchronizeResultExtensions.ToModel fills every property from the state-layer SynchronizeResult.
 */
using MELRERO.AgentCommon.v30.Models;

namespace MELRERO.AgentSupport.Api.Models
{
	public sealed class AgentSynchronizeResult
	{
		/// <summary>
		/// Attachments and Credentials stay null when the source result has none, rather than
		/// becoming empty arrays.
		/// </summary>
		private Attachment[] _attachments;

		public Attachment[] Attachments
		{
			get { return _attachments; }
			set { _attachments = value; }
		}

		private EncryptedCredentials[] _credentials;

		public EncryptedCredentials[] Credentials
		{
			get { return _credentials; }
			set { _credentials = value; }
		}

		private long _credentialsSerialNumber;

		public long CredentialsSerialNumber
		{
			get { return _credentialsSerialNumber; }
			set { _credentialsSerialNumber = value; }
		}

		/// <summary>
		/// Policy, service certificate and license are raw byte arrays assigned by reference from
		/// the state result, with no conversion.
		/// </summary>
		private byte[] _latestPolicy;

		public byte[] LatestPolicy
		{
			get { return _latestPolicy; }
			set { _latestPolicy = value; }
		}

		private byte[] _latestServiceCertificate;

		public byte[] LatestServiceCertificate
		{
			get { return _latestServiceCertificate; }
			set { _latestServiceCertificate = value; }
		}

		private byte[] _license;

		public byte[] License
		{
			get { return _license; }
			set { _license = value; }
		}

		private long _licenseSerialNumber;

		public long LicenseSerialNumber
		{
			get { return _licenseSerialNumber; }
			set { _licenseSerialNumber = value; }
		}

		private long _policyAssignmentSerialNumber;

		public long PolicyAssignmentSerialNumber
		{
			get { return _policyAssignmentSerialNumber; }
			set { _policyAssignmentSerialNumber = value; }
		}

		private bool _uninstall;

		public bool Uninstall
		{
			get { return _uninstall; }
			set { _uninstall = value; }
		}
	}
}
