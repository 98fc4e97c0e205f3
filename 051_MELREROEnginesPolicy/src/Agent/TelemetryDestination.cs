namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Specifies how the agent should collect or send telemetry data.
    /// </summary>
    public enum TelemetryDestination
    {
        /// <summary>
        /// Data is neither collected, nor sent.
        /// </summary>
        DontSend = 0,

        /// <summary>
        /// Data is buffered on the local machine and then sent directly to the vendor.
        /// </summary>
        Direct = 1,

        /// <summary>
        /// Data is buffered on the local machine and displayed on the console.
        /// </summary>
        Console = 2,

        /// <summary>
        /// Data is sent to every target.
        /// </summary>
        AllTargets = 3
    }
}
