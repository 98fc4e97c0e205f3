/*
 * Data contracts for a trust exchange: a request with a challenge and a thumbprint string, a
 * response with a new certificate, a response identifier and a signature, and a lookup response
 * with one certificate. Each class is a set of [DataMember] properties over private fields. On the
 * wire the serializer matches members by the contract Name and Namespace, not by the class names.
 */
using System;
using System.Runtime.Serialization;

namespace MELRERO.Services.Interfaces.Console.Administration
{
	/// <summary>
	/// Byte arrays are stored and returned as given, with no checks on any member.
	/// </summary>
	[DataContract(Name = "FindTrustResp", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public sealed class FindTrustResponse
	{
		private byte[] _certificate;

		[DataMember]
		public byte[] Certificate
		{
			get { return _certificate; }
			set { _certificate = value; }
		}
	}

	[DataContract(Name = "UpdateTrustResp", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public sealed class UpdateTrustResponse
	{
		private byte[] _newCertificate;
		private Guid _responseUid;
		private byte[] _signature;

		[DataMember]
		public byte[] NewCertificate
		{
			get { return _newCertificate; }
			set { _newCertificate = value; }
		}

		[DataMember]
		public Guid ResponseUid
		{
			get { return _responseUid; }
			set { _responseUid = value; }
		}

		[DataMember]
		public byte[] Signature
		{
			get { return _signature; }
			set { _signature = value; }
		}
	}

	[DataContract(Name = "UpdateTrustReq", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public sealed class UpdateTrustRequest
	{
		private byte[] _challenge;
		private string _thumbprint;

		[DataMember]
		public byte[] Challenge
		{
			get { return _challenge; }
			set { _challenge = value; }
		}

		[DataMember]
		public string Thumbprint
		{
			get { return _thumbprint; }
			set { _thumbprint = value; }
		}
	}
}
