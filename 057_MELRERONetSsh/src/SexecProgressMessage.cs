/*
 * Carries one piece of remote command output, together with whether it came from standard output
 * or standard error. Sexec creates these in its output handlers and hands them to the caller's
 * progress object. The internal constructor keeps creation inside this assembly, and both values
 * are fixed once built.
 */
using System;

namespace MELRERO.Net.Ssh
{
    /// <summary>
    /// Represents a progress message as a result of a SEXEC operation.
    /// </summary>
    public sealed class SexecProgressMessage
    {
        private readonly string _message;
        private readonly SexecProgressType _progressType;

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Net.Ssh.SexecProgressMessage"/> class with the specified progress type and message.
        /// </summary>
        /// <param name="progressType">Type of the progress.</param>
        /// <param name="message">The progress message.</param>
        internal SexecProgressMessage(SexecProgressType progressType, string message)
        {
            _progressType = progressType;
            // Stored as given; no null check is made.
            _message = message;
        }

        /// <summary>
        /// Gets the progress message.
        /// </summary>
        /// <value>The progress message.</value>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Gets the type of the progress. 
        /// </summary>
        /// <value>The type of the progress.</value>
        public SexecProgressType ProgressType
        {
            get { return _progressType; }
        }
    }
}
