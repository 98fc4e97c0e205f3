/*
 * Wraps a service pack group for display in a list, showing its name through ToString and
 * returning the group through Data.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    using MELRERO.Core;
    using MELRERO.Data.Protect.ServicePacks;

    public sealed class ServicePackGroupListItem
    {
        private readonly string _displayText;
        private readonly ServicePackGroup _group;

        public ServicePackGroupListItem(ServicePackGroup group)
        {
            // A null group is rejected. The name is read only once, here, so later renames of the
            // group do not change the text shown.
            Argument.NotNull(group, nameof(group));

            _group = group;
            _displayText = _group.Name;
        }

        public ServicePackGroup Data => _group;

        public override string ToString()
        {
            return _displayText;
        }
    }
}
