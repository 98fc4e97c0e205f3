namespace MELRERO.Data.Protect.Policies
{
    using MELRERO.Data.Protect.Policies.DbAccess;

    /// <summary>
    /// Represents a collection of reboot options.
    /// </summary>
    public sealed class AgentRebootOptionsPart : RebootOptionsPart
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentRebootOptionsPart"/> class.
        /// </summary>
        /// <param name="name">Name of reboot options.</param>
        public AgentRebootOptionsPart(string name)
            : this(name, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentRebootOptionsPart"/> class providing a description.
        /// </summary>
        /// <param name="name">Name of reboot options.</param>
        /// <param name="description">Description of the reboot options.</param>
        public AgentRebootOptionsPart(string name, string description)
            : base(name, description)
        {
        }

        /// <summary>
        /// Rebuilds a part from a stored row, so the name and description come from the accessor
        /// rather than from the public constructors.
        /// </summary>
        internal AgentRebootOptionsPart(RebootOptionsPartAccessor accessor)
            : base(accessor)
        {
        }

        /// <inheritdoc />
        public override PolicyPart Clone(string name)
        {
            // The clone starts as a fresh part with the new name and an empty description;
            // ShallowCopyInto then copies the settings, so the clone gets its own identity while
            // its settings match the source.
            var part = new AgentRebootOptionsPart(name);
            ShallowCopyInto(name, part);
            return part;
        }

        /// <inheritdoc />
        public override PolicyPartType PartType => PolicyPartType.AgentRebootOptions;
    }
}
