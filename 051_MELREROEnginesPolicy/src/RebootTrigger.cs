using System;
using System.Xml.Serialization;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// The trigger for a task to run when the machine starts again after a reboot; written as the
    /// task scheduler's boot trigger, with the start boundary it is given.
    /// </summary>
    [XmlRoot(ElementName = "BootTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task")]
    public sealed class RebootTrigger : Trigger
    {
        private RebootTrigger()
        {
        }

        public RebootTrigger(DateTime start)
            : base(start, null)
        {
        }
    }
}
