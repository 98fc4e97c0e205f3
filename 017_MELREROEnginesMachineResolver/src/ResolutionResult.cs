using System;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// This class encapsulates the metadata about the resolution process,
    /// representing a successful or failed event.
    /// </summary>
    public class ResolutionResult
    {
        /// <summary>
        /// A null error means the result is a success.
        /// </summary>
        private readonly Exception _error;

        /// <summary>
        /// Initializes a successful result.
        /// </summary>
        public ResolutionResult()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes an unsucessfull result.
        /// </summary>
        public ResolutionResult(Exception error)
        {
            _error = error;
        }

        /// Gets the error that occurred if the operation failed.
        public Exception Error
        {
            // This is null when the resolution succeeded.
            get { return _error; }
        }
    }
}
