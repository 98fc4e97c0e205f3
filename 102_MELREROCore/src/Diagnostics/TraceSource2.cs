namespace MELRERO.Core.Diagnostics {
    using System;
    using System.Diagnostics;

    /// <summary>
    /// A named <see cref="TraceSource"/> whose switch and listeners come from the application
    /// configuration (system.diagnostics/sources), like any trace source.
    /// </summary>
    public class TraceSource2 : TraceSource {

        /// <summary>
        /// Creates the source with the given name; with no configuration it traces nothing.
        /// </summary>
        public TraceSource2(String name)
            : base(name) {
        }

        /// <summary>
        /// Creates the source with the given name and default level.
        /// </summary>
        public TraceSource2(String name, SourceLevels defaultLevel)
            : base(name, defaultLevel) {
        }
    }
}
