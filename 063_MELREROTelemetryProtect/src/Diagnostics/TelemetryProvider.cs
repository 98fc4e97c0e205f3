/*
 * Writes strings to an ETW event provider identified by a fixed GUID. The constructor builds one
 * event descriptor, and each EventWriteMessage call logs its string under that descriptor and
 * returns WriteEvent's success flag.
 */
using System;
using System.Diagnostics.Eventing;

namespace MELRERO.Telemetry.Protect.Diagnostics
{
    internal sealed class TelemetryProvider : IDisposable
    {
        private readonly EventProvider _provider = new EventProvider(new Guid(0xa37d79ee, 0x84ca, 0x4f3a, 0x9b, 0x70, 0x48, 0x9a, 0x85, 0xcb, 0xf9, 0xbc));
        private EventDescriptor _message;

        internal TelemetryProvider()
        {
            _message = new EventDescriptor(100, 0, 0x10, 4, 0, 0, long.MinValue);
        }

        public void Dispose()
        {
            _provider.Dispose();
        }

        internal bool EventWriteMessage(string logString)
        {
            return _provider.WriteEvent(ref _message, logString);
        }
    }
}
