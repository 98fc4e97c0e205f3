/*
 * Wraps a manual-reset event that starts unsignalled; after Set it stays signalled, so every later
 * wait returns immediately until disposal.
 */
using System.Threading;

namespace AM.EcaWorkflowGenerator.Events
{
    public class SchemaDiscoveryEvent
    {
        public ManualResetEvent Get { get { return discoveryEvent; } }

        public void Set()
        {
            discoveryEvent.Set();
        }

        public void Dispose()
        {
            discoveryEvent.Dispose();
        }

        private readonly ManualResetEvent discoveryEvent = new ManualResetEvent(false);
    }
}
