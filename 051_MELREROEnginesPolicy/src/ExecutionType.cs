namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Specifies how an operation is executed.
    /// </summary>
    public enum ExecutionType
    {
        /// <summary>
        /// This operation is executed on the command line.
        /// </summary>
        CommandLine,

        /// <summary>
        /// This operation is executed over RPC version 1.
        /// </summary>
        Rpcv1,

        /// <summary>
        /// This operation communicates with a running service.
        /// </summary>
        Service,
    }
}
