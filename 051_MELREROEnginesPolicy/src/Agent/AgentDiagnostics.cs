using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents the diagnostics agent policy.
    /// </summary>
    public sealed class AgentDiagnostics
    {
        private readonly LoggingLevel _loggingLevel;
        private readonly int _maximumLogSizeMB;
        private readonly TelemetryDestination _telemetryDestination;

        /// <summary>
        /// Creates an AgentDiagnostics instance.
        /// </summary>
        /// <param name="loggingLevel">The level of diagnostic verbosity the client should log information about reporting update State.</param>
        /// <param name="maximumLogSizeMB">The size in megabytes the client's log file should grow to before rotating the log</param>
        public AgentDiagnostics(LoggingLevel loggingLevel, int maximumLogSizeMB)
            : this(loggingLevel, maximumLogSizeMB, TelemetryDestination.Direct)
        {}

        /// <summary>
        /// Creates an AgentDiagnostics instance.
        /// </summary>
        /// <param name="loggingLevel">The level of diagnostic verbosity the client should log information about reporting update State.</param>
        /// <param name="maximumLogSizeMB">The size in megabytes the client's log file should grow to before rotating the log</param>
        /// <param name="telemetryDestination">The destination to which deployment telemetry should be sent.</param>
        public AgentDiagnostics(LoggingLevel loggingLevel, int maximumLogSizeMB, TelemetryDestination telemetryDestination)
        {
            // Zero is accepted. Negative values throw.
            Argument.Nonnegative(maximumLogSizeMB, "maximumLogSizeMB");

            _loggingLevel = loggingLevel;
            _maximumLogSizeMB = maximumLogSizeMB;
            _telemetryDestination = telemetryDestination;
        }

        /// <summary>
        /// The level of diagnostic verbosity the client should log information about reporting update State.
        /// </summary>
        public LoggingLevel LoggingLevel
        {
            get { return _loggingLevel; }
        }

        /// <summary>
        /// The size in megabytes the client's log file should grow to before rotating the log
        /// </summary>
        public int MaximumLogSizeMB
        {
            get { return _maximumLogSizeMB; }
        }

        /// <summary>
        /// Serializes the policy.
        /// </summary>
        internal void Serialize(XmlWriter output)
        {
            Argument.NotNull(output, "output");

            // Megabytes are turned into bytes by multiplying by 1,000,000, not 1,048,576. For
            // example, 10 becomes "10000000". Any value above 2147 overflows the int.
            output.WriteAttributeString("maxLogSize", XmlConvert.ToString(_maximumLogSizeMB * 1000000));
            // Any level other than Verbose is written as "Normal".
            output.WriteAttributeString("loggingLevel", _loggingLevel == LoggingLevel.Verbose ? "Verbose" : "Normal");
            output.WriteAttributeString("telemetryDestination", _telemetryDestination.ToString("G"));
        }
    }
}
