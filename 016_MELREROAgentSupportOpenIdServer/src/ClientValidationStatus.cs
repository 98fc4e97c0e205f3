namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// Validation status of the OpenId Connect sign-in parameters
    /// </summary>
    public enum ClientValidationStatus
    {
        /// <summary>
        /// Validation was successful
        /// </summary>
        NoError = 0,

        /// <summary>
        /// Scope is invalid
        /// </summary>
        InvalidScope,

        /// <summary>
        /// Password is invalid
        /// </summary>
        InvalidCredentials,

        /// <summary>
        /// The name the token service's validator uses for an invalid scope
        /// </summary>
        Invalid = InvalidScope,

        /// <summary>
        /// The name the token service's validator uses for a failed credential check
        /// </summary>
        Error = InvalidCredentials,
    }
}
