using System;

namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents a unique identifier for a <see cref="EngineIdentifier">engine</see> on an agent.
    /// </summary>
    public sealed class EngineIdentifier
    {
        /// <summary>
        /// This is immutable and is built only by PackageStateModel.ToEntity.
        /// </summary>
        private readonly string _description;
        private readonly Guid _id;

        internal EngineIdentifier(Guid id, string description)
        {
            _id = id;
            _description = description;
        }

        /// <summary>
        ///     Gets the description for this engine.
        /// </summary>
        public string Description => _description;

        /// <summary>
        ///     Gets the unique identifier for this engine.
        /// </summary>
        public Guid Id => _id;
    }
}
