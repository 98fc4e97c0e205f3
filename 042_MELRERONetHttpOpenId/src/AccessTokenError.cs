namespace MELRERO.Net.Http.OpenId
{
    /// <summary>
    /// Defines the error returned when requesting an access token
    /// </summary>
    public enum AccessTokenError
    {
        /// <summary>
        /// Unexpected error
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The request is missing a required parameter, includes an unsupported parameter value or is otherwise malformed
        /// </summary>
        InvalidRequest,
        /// <summary>
        /// Serialized exceptions store these numbers, so add new members at the end instead of
        /// reordering.
        /// </summary>
        InvalidClient,
        InvalidGrant,
        InvalidScope,
        UnauthorizedClient,
        UnsupportedGrantType,
    }
}
