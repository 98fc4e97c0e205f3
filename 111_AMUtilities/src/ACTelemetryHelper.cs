using System;

namespace AM.Utilities
{
    /// <summary>
    /// Passes feature-use events from the application-control views to the host's telemetry.
    /// The host binds its sender once (the panel's BindTelemetry); until then events are dropped.
    /// </summary>
    public static class ACTelemetryHelper
    {
        private static Action<string> s_sendTelemetryMessage;

        /// <summary>
        /// Shared by every panel: the last handler bound is the one used.
        /// </summary>
        public static void SetTelemetryHandler(Action<string> sendTelemetryMessage)
        {
            s_sendTelemetryMessage = sendTelemetryMessage;
        }

        public static void SendTelemetryMessage(string eventName)
        {
            if (string.IsNullOrEmpty(eventName))
                return;

            s_sendTelemetryMessage?.Invoke(eventName);
        }
    }
}
