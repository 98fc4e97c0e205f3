using System;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Represents the state of the communication error while searching for the Console credential.
    /// </summary>
    public enum CommunicationErrorStatus
    {
        /// <summary>
        /// No error present.
        /// </summary>
        None,

        /// <summary>
        /// Console credential not found.
        /// </summary>
        LimitReached,

        /// <summary>
        /// An error was found before completing a request to download the Console credential.
        /// </summary>
        CommunicationsError,
        TruncatedData,
        Exception = LimitReached,
        Error = CommunicationsError
    }
}
