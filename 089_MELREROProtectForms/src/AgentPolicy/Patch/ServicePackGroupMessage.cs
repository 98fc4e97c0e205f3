/*
 * A message that carries a service pack group, the operation on it, and the patch task panel it
 * came from.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    using MELRERO.Core;
    using MELRERO.Core.Messaging;
    using MELRERO.Data.Protect.ServicePacks;
    using MELRERO.UI.Controllers;

    public sealed class ServicePackGroupMessage : Message
    {
        private readonly ServicePackGroup _group;
        private readonly Operation _operation;
        private readonly PatchTaskControl _sourceTask;

        public ServicePackGroupMessage(PatchTaskControl sourceTask, Operation operation, ServicePackGroup group)
        {
            // The task and the group must be non-null, while the operation is stored without any
            // check.
            Argument.NotNull(sourceTask, nameof(sourceTask));
            Argument.NotNull(group, nameof(group));

            _sourceTask = sourceTask;
            _group = group;
            _operation = operation;
        }

        internal ServicePackGroup Group => _group;

        internal Operation Operation => _operation;

        internal PatchTaskControl SourceTask => _sourceTask;
    }
}
