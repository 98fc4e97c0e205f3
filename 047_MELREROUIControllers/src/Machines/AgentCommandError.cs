namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// The error value reported for an agent command. None is the default and means success.
    /// </summary>
    public enum AgentCommandError
    {
        /// <summary>
        /// All is fine.
        /// </summary>
        None,

        /// <summary>
        /// Service is not listening
        /// </summary>
        NotAListeningAgent,

        /// <summary>
        /// Operation not configured.
        /// </summary>
        OperationNotConfigured,

        /// <summary>
        /// Excepion caught.
        /// </summary>
        Exception,
        CommandNotSupported,
        TooBusyToRespond
    }
}
