using System;
using MELRERO.Core;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Common base for items that have a named property
    /// </summary>
    public abstract class NamedItem
    {
        /// <summary>
        /// Occurs when [name changed].
        /// </summary>
        public event EventHandler NamedChanged;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public abstract string Name { get; set;}

        /// <summary>
        /// Formats the name string. Abstract becuase each Named item must have
        /// a default format to use when in a collection.
        /// </summary>
        /// <param name="seed">The seed to use when generating the name.</param>
        /// <returns>
        /// A collection-unique name
        /// </returns>
        public abstract string FormatNameString(int seed);

        /// <summary>
        /// Called when name changes.
        /// </summary>
        protected void OnNameChanged()
        {
            // Raised by derived Name setters after the name is stored.
            NamedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
