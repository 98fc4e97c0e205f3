using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    ///     Encapsulates the summary information regarding a machine group for presentation purposes.
    /// </summary>
    public sealed class MachineGroupSummaryItem : IUserEntity, IUserCreated, INamedEntity
    {
        private readonly ManagedGroupSummary _group;
        /// <summary>
        /// Holds the presentation form of the name, not the raw group name.
        /// </summary>
        private string _name;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MachineGroupSummaryItem"/> class.
        /// </summary>
        internal MachineGroupSummaryItem(ManagedGroupSummary group)
        {
            Argument.NotNull(group, "group");
            _group = group;
            // The name is converted through the system group order so system groups show their
            // presentation name.
            SetNameInternal(group.Name);
        }

        /// <summary>
        ///     Gets the unique identifier of the group.
        /// </summary>
        public int Id
        {
            get { return _group.Id; }
        }

        /// <summary>
        ///     Replicates the <see cref="string.ToString()"/> method.
        /// </summary>
        /// <returns>
        ///     A <see cref="string"/> containing the <see cref="Name"/> property.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        ///     Gets the path of the group in the machine group tree.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the path of the group in the machine group tree.
        /// </value>
        public string Path
        {
            get { return _group.Path; }
        }

        /// <summary>
        ///     Gets or sets the name assigned to this entity.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetNameInternal(value); }
        }

        /// <summary>
        ///     Gets a value indicating whether this entity is system defined.
        /// </summary>
        public bool System
        {
            get { return _group.System; }
        }

        /// <summary>
        ///     Gets the name assigned to the user that created this object.
        /// </summary>
        public string Creator
        {
            get { return _group.Creator; }
        }

        /// <summary>
        ///     Gets the underlying machine group summary.
        /// </summary>
        public ManagedGroupSummary Summary
        {
            get { return _group; }
        }

        /// <summary>
        ///     Gets the native ordering for a machine group.
        /// </summary>
        /// <remarks>This property is used for native name to presentation overrides.</remarks>
        public ManagedGroupDefault SystemGroupOrder
        {
            get { return _group.SystemGroupOrder; }
        }

        private void SetNameInternal(string value)
        {
            // Every assignment, including the initial one, goes through this conversion, so Name
            // never holds the raw value.
            _name = value.ToMachineGroupName(_group.SystemGroupOrder);
        }
    }
}
