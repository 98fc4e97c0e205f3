/*
 * Message carrying the Machine whose remote scheduled tasks are to be viewed; the machine is
 * passed to the constructor and held read-only.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.Protect.Forms.ScheduleViewer
{
    public sealed class ViewRemoteScheduledTasksMessage : Message
    {
        readonly Machine _machine;

        public ViewRemoteScheduledTasksMessage(Machine machine)
        {
            Argument.NotNull(machine, "machine");

            _machine = machine;
        }

        public Machine Machine
        {
            get { return _machine; }
        }
    }
}
