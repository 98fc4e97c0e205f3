using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Encapsulates a scan state update message.
    /// </summary>
    public sealed class ConsoleStateProgressMessage
    {
        /// <summary>
        /// Sets the message.
        /// </summary>
        /// <param name="status">The State value.</param>
        /// <param name="shouldActivate">Do the consumers of this message need to call ActivateContainingDockPanel()?</param>
        internal ConsoleStateProgressMessage(string status, bool shouldActivate)
        {
            // Both values are fixed when the message is created. Consumers read them through the
            // properties below.
            _status = status;
            _shouldActivate = shouldActivate;
        }

        /// <summary>
        /// Set the message without showing the dock panel.
        /// </summary>
        /// <param name="status"></param>
        internal ConsoleStateProgressMessage(string status) : this(status, false)
        {          
        }

        /// <summary>
        /// Do the consumers of this message need to activate the containing dock panel?
        /// </summary>
        internal bool ShouldActivate => this._shouldActivate;

        /// <summary>
        /// The scan state text is passed on exactly as supplied.
        /// </summary>
        internal string Status => this._status;

        readonly bool _shouldActivate;
        readonly string _status;
    }
}
