namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Specifies the method for posting task results back to the server.
    /// </summary>
    public enum ResultHttpMethod
    {
        /// <summary>
        /// Upload the task result using HTTP PUT.
        /// </summary>
        Put,

        /// <summary>
        /// Upload the task result using a multi-part post.
        /// </summary>
        Post
    }
}
