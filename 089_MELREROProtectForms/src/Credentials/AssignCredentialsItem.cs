using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;

namespace MELRERO.Protect.Forms.Credentials
{
	/// <summary>
	/// A data item to allow a list of credentials to display in a grid.
	/// </summary>
	public sealed class AssignCredentialsItem
	{
		/// <summary>
		/// The credential.
		/// </summary>
		private readonly EnvelopedCmsUserCredentialItem _credential;

		/// <summary>
		/// The name of the credential.
		/// </summary>
		private readonly string _name;

		/// <summary>
		/// The name of the user that owns the credential.
		/// </summary>
		private readonly string _owner;

		/// <summary>
		/// Whether the credential is shared or not.
		/// </summary>
		private readonly string _shareStatus;

		/// <summary>
		/// The user name used for the credential.
		/// </summary>
		private readonly string _username;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssignCredentialsItem"/> class.
		/// </summary>
		/// <param name="credential">The credential.</param>
		public AssignCredentialsItem(EnvelopedCmsUserCredentialItem credential)
		{
			// Validated first, because the values below are read through the credential.
			MELRERO.Core.Argument.NotNull(credential, "credential");

			// The display values are copied once at construction, so the grid row does not change
			// if the credential changes later.
			_name = credential.Name;
			_username = credential.UserName;
			_shareStatus = credential.SharedStatus;
			// The owner name is converted into its display form here; the chain requires a
			// non-null user credential, owner and user.
			_owner = credential.UserCredential.Owner.User.TranslateOwnerForPresentation();
			_credential = credential;
		}

		/// <summary>
		/// Gets the credential.
		/// </summary>
		/// <value>
		/// The credential.
		/// </value>
		internal EnvelopedCmsUserCredentialItem Credential
		{
			// Kept so that a selected grid row can be mapped back to the credential it shows.
			get { return _credential; }
		}

		/// <summary>
		/// Gets the share status of the credential.
		/// </summary>
		/// <value>
		/// The share status text.
		/// </value>
		public string IsShared
		{
			// Holds the share status text for display rather than a boolean flag.
			get { return _shareStatus; }
		}

		/// <summary>
		/// Gets the name of the credential.
		/// </summary>
		/// <value>
		/// The credential name.
		/// </value>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Gets the owner of the credential.
		/// </summary>
		/// <value>
		/// The owner name.
		/// </value>
		public string Owner
		{
			get { return _owner; }
		}

		/// <summary>
		/// Gets the user name for this credential.
		/// </summary>
		/// <value>
		/// The user name.
		/// </value>
		public string Username
		{
			get { return _username; }
		}
	}
}
