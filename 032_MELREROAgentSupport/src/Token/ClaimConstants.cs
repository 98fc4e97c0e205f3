namespace MELRERO.AgentSupport.Token
{
    /// <summary>
    /// Constants for JWT claims
    /// </summary>
    public static class ClaimConstants
    {
        /// <summary>
        /// name of the role claim used to identify the type of JWT
        /// </summary>
        public const string RoleClaim = "st_role";

        /// <summary>
        /// the value of the role claim used to identify a Agent JWT
        /// </summary>
        public const string AgentRole = "agent";

        /// <summary>
        /// the value of the role claim used to identify a User JWT
        /// </summary>
        public const string UserRole = "user";

        /// <summary>
        /// the value of the role claim used to identify a Console JWT
        /// </summary>
        public const string ConsoleRole = "console";

        /// <summary>
        /// name of the site claim used to identify the agents site
        /// </summary>
        public const string SiteClaim = "st_site";

        /// <summary>
        /// name of the argument used to specify the OwningConsole
        /// </summary>
        public const string OwningConsoleParameterName = "owningConsole";
    }
}
