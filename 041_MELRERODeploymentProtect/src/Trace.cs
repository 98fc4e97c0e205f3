namespace MELRERO.Deployment.Protect
{
    using System.Runtime.CompilerServices;
    using global::MELRERO.Core.Diagnostics;

    /// <summary>
    /// A class that creates trace information through the <see cref="TraceSource2"/> class.
    /// </summary>
    internal static class Trace
    {
        /// <summary>
        /// One shared trace source for this assembly, named after it so its output can be filtered
        /// by that name.
        /// </summary>
        private static readonly TraceSource2 _source = new TraceSource2("MELRERO.Deployment.Protect");

        /// <summary>
        /// An extension method that selects which of the out methods of trace source2 to call.
        /// </summary>
        /// <param name="filePath">The file path from the calling call site.</param>
        /// <param name="lineNumber">The line number from the calling call site.</param>
        /// <returns>An object that can be used for exclusive writes.</returns>
        internal static TraceInfo Out([CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            // The caller attributes fill in the call site automatically, so callers must not pass
            // these arguments.
            return new TraceInfo(_source, filePath, lineNumber);
        }
    }
}
