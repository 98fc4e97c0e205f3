using MELRERO.Core.Security;
using MELRERO.UI.Controllers.Credentials;

namespace MELRERO.Protect.Forms.Credentials
{
	/// <summary>
	/// The result of a credential input.
	/// </summary>
	internal sealed class CredentialInputResult
	{
		/// <summary>
		/// The credential name.
		/// </summary>
		private readonly string _name;

		/// <summary>
		/// The credential password.
		/// </summary>
		private readonly SecureData _password;

		/// <summary>
		/// The unique ID of the credential.
		/// </summary>
		private readonly System.Guid _uid;

		/// <summary>
		/// The username part of the credential.
		/// </summary>
		private readonly string _userName;

		/// <summary>
		/// Initializes a new instance of the <see cref="CredentialInputResult"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="uid">The uid.</param>
		/// <param name="userName">The user name.</param>
		/// <param name="password">The password.</param>
		internal CredentialInputResult(string name, System.Guid uid, string userName, SecureData password)
		{
			// The values are stored as given; no argument is checked, so any of them may be null
			// or empty.
			_name = name;
			_uid = uid;
			_userName = userName;
			// The password container is stored by reference and this class never disposes it, so
			// whoever consumes the result controls its lifetime.
			_password = password;
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		internal string Name
		{
			get { return this._name; }
		}

		/// <summary>
		/// Gets the password.
		/// </summary>
		/// <value>The password.</value>
		internal SecureData Password
		{
			get { return this._password; }
		}

		/// <summary>
		/// Gets the UID.
		/// </summary>
		/// <value>The UID.</value>
		internal System.Guid Uid
		{
			get { return this._uid; }
		}

		/// <summary>
		/// Gets the name of the user.
		/// </summary>
		/// <value>The name of the user.</value>
		internal string UserName
		{
			get { return this._userName; }
		}
	}
}
