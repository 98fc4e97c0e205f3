using System;

namespace WorkflowLibrary.Exceptions
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and visible only inside this
    /// assembly.
    /// </summary>
    class ManifestRegistrationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManifestRegistrationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ManifestRegistrationException(string message)
            : base(message)
        {
        }
    }
}
