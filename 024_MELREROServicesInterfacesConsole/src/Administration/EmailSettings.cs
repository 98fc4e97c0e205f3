/*
 * Messages for an SMTP access test. The request holds the server host and port, SSL and
 * authentication flags, sender, recipient, subject, body and a credential. The response reports
 * the outcome as a WebExceptionStatus, with an error text and the recipient that failed.
 * ServiceCredential carries a user name and the password bytes returned by
 * EnvelopedCmsCredential.GetEncryptedPassword.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

using MELRERO.Data.Services.Credentials;

namespace MELRERO.Services.Interfaces.Console.Administration
{
	[DataContract(Name = "CheckSmtpAccessReq", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public sealed class CheckSmtpAccessRequest
	{
		private bool _authenticated;
		private string _body;
		private ServiceCredential _credential;
		private bool _enableSsl;
		private string _host;
		/// <summary>
		/// The default of 25 applies only to instances built with new. DataContractSerializer does
		/// not run field initializers when it deserializes, so a message that omits Port yields 0.
		/// </summary>
		private int _port = 25;
		private string _recipient;
		private string _sender;
		private string _subject;

		[DataMember]
		public bool Authenticated
		{
			get { return _authenticated; }
			set { _authenticated = value; }
		}

		[DataMember]
		public string Body
		{
			get { return _body; }
			set { _body = value; }
		}

		[DataMember]
		public ServiceCredential Credential
		{
			get { return _credential; }
			set { _credential = value; }
		}

		[DataMember]
		public bool EnableSsl
		{
			get { return _enableSsl; }
			set { _enableSsl = value; }
		}

		[DataMember]
		public string Host
		{
			get { return _host; }
			set { _host = value; }
		}

		[DataMember]
		public int Port
		{
			get { return _port; }
			set { _port = value; }
		}

		[DataMember]
		public string Recipient
		{
			get { return _recipient; }
			set { _recipient = value; }
		}

		[DataMember]
		public string Sender
		{
			get { return _sender; }
			set { _sender = value; }
		}

		[DataMember]
		public string Subject
		{
			get { return _subject; }
			set { _subject = value; }
		}
	}

	[DataContract(Name = "CheckSmtpAccessResp", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public sealed class CheckSmtpAccessResponse
	{
		private string _error;
		private string _failedRecipient;
		private WebExceptionStatus _status;

		[DataMember]
		public string Error
		{
			get { return _error; }
			set { _error = value; }
		}

		[DataMember]
		public string FailedRecipient
		{
			get { return _failedRecipient; }
			set { _failedRecipient = value; }
		}

		[DataMember]
		public WebExceptionStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}
	}

	/// <summary>
	/// Service operation level credential object.
	/// </summary>
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration")]
	public sealed class ServiceCredential
	{
		private byte[] _envelopedCmsPassword;
		private string _userName;

		/// <summary>
		/// The private constructor leaves no public way to create an empty credential, so code must
		/// use the EnvelopedCmsCredential overload. Deserialization needs no constructor.
		/// </summary>
		private ServiceCredential()
		{

		}

		public ServiceCredential(EnvelopedCmsCredential credential)
		{
			// The argument goes to Argument.NotNull before UserName and GetEncryptedPassword are
			// read from it.
			MELRERO.Core.Argument.NotNull(credential, nameof(credential));

			_userName = credential.UserName;
			_envelopedCmsPassword = credential.GetEncryptedPassword();
		}

		[DataMember]
		public byte[] EnvelopedCmsPassword
		{
			get { return _envelopedCmsPassword; }
			set { _envelopedCmsPassword = value; }
		}

		[DataMember]
		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}
	}
}
