using System;

namespace MELRERO.Agent.Client.Api.Models
{
    /// <summary>
    ///     Represents a RaltaVia engine.
    /// </summary>
    public sealed class EngineIdentifierModel
    {
        /// <summary>
        /// This is the wire form of an engine. PackageStateModel maps it to EngineIdentifier.
        /// </summary>
        private string _description;
        private Guid _id;

        /// <summary>
        ///     Gets or sets a description for this engine.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="Guid">Id</see> for this engine.
        /// </summary>
        public Guid Id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }
    }
}
