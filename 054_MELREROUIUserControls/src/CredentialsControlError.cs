namespace MELRERO.UI.UserControls
{
	/// <summary>
	/// The possible errors the credentials form can have.
	/// </summary>
	public enum CredentialsControlError
	{
		/// <summary>
		/// There are no errors.
		/// </summary>
		None,
		/// <summary>
		/// The username is required and missing.
		/// </summary>
		UserName,
		/// <summary>
		/// The password is required and missing.
		/// </summary>
		Password,
		/// <summary>
		/// The password confirmation is required and missing.
		/// </summary>
		PasswordVerify,
		Username = UserName,
		ConfirmPassword = PasswordVerify
	}
}
