namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Result of a PromptForCredentials() call
	/// </summary>
	public class CredentialsResult
	{
		#region fields

		/// <summary>
		/// Name of user.
		/// </summary>
		public string UserName;

		/// <summary>
		/// Domain of user.
		/// </summary>
		public string Domain;

		/// <summary>
		/// Password of user.
		/// </summary>
		public string Password;

        /// <summary>
        /// Specifies what result was returned from the credential dialog
        /// </summary>
        public int DialogResult;
		#endregion fields

		#region ctor

		/// <summary>
		/// Initializes a new instance of the CredentialsResult class.
		/// </summary>
		public CredentialsResult()
		{
		}

		/// <summary>
		/// Initializes a new instance of the CredentialsResult class.
		/// </summary>
		/// <param name="userName">Name of user.</param>
		/// <param name="domain">Domain of user.</param>
		/// <param name="password">Password of user.</param>
		public CredentialsResult(string userName, string domain, string password, int dialogResult)
		{
            // This constructor rejects null parts, though "" is allowed. The parameterless
            // constructor leaves all three fields null.
            if (userName == null)
            {
                throw new System.ArgumentNullException("userName");
            }
            if (domain == null)
            {
                throw new System.ArgumentNullException("domain");
            }
            if (password == null)
            {
                throw new System.ArgumentNullException("password");
            }
            this.UserName = userName;
            this.Domain = domain;
            this.Password = password;
            // DialogResult is stored unchecked. Its meaning is whatever the prompt that filled it
            // returns.
            this.DialogResult = dialogResult;

		}
		#endregion ctor

	}     
}
