namespace MELRERO.AgentSupport.Token
{
    /// <summary>
    /// values for OAuth scopes
    /// </summary>
    public static class ScopeConstants
    {
        /// <summary>
        /// scope for management of agents that communicate with the service
        /// </summary>
        public const string AgentManagement = "agent_management";

        /// <summary>
        /// scope used by the agent for communicating with the service
        /// </summary>
        public const string AgentSupport = "agent_support";

        /// <summary>
        /// scope for enrollment of cloud resources
        /// </summary>
        public const string CloudEnrollment = "cloud_enrollment";
    }
}
