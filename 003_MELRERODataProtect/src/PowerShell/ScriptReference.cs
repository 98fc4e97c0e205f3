using System;

using MELRERO.Core;

namespace MELRERO.Data.Protect.PowerShell
{
    /// <summary>
    /// Describes a PowerShell script in brief.
    /// </summary>
    public sealed class ScriptReference
    {
        /// <summary>
        /// Descriptive text about the PowerShell script.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// A unique identifier for the script, invariant across versions.
        /// </summary>
        private readonly Guid _uid;

        /// <summary>
        /// The script version.
        /// </summary>
        private readonly Version _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptReference"/> class.
        /// </summary>
        /// <param name="uid">A unique identifier for the script, invariant across versions.</param>
        /// <param name="name">Descriptive text about the PowerShell script.</param>
        /// <param name="version">The script version.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="uid"/> is <see cref="Guid.Empty"/>.
        /// <para>- or -</para>
        /// <paramref name="name"/> is <c>null</c> or <see cref="string.Empty"/>.
        /// </exception>
        /// <exception cref="ArgumentNullException"><paramref name="version"/> is <c>null</c>.</exception>
        public ScriptReference(Guid uid, string name, Version version)
        {
            // An empty Guid is rejected because the Uid is meant to identify the script across all
            // its versions.
            Argument.NotEmpty(uid, "uid");
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNull(version, "version");

            // Fields are set once here and only exposed through getters, so an instance never
            // changes after construction.
            _uid = uid;
            _version = version;
            _name = name;
        }

        /// <summary>
        /// Gets the descriptive text about the PowerShell script.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Gets the script version.
        /// </summary>
        public Version ScriptVersion => _version;

        /// <summary>
        /// Gets the unique identifier for the script, invariant across versions.
        /// </summary>
        public Guid Uid => _uid;
    }
}
