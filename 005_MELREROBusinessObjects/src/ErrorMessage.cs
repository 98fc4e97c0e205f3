/*
 * Holds error text for publishing as a Message, in one of two shapes: a primary and secondary
 * string pair, or a collection of strings.
 */
using System.Collections.Generic;
using MELRERO.Core.Messaging;

namespace MELRERO.BusinessObjects
{
    public class ErrorMessage : Message
    {
        readonly IReadOnlyCollection<string> _messages;
        readonly string _primaryMessage, _secondaryMessage;

        public ErrorMessage(string primaryMessage, string secondaryMessage)
        {
            _primaryMessage = primaryMessage;
            _secondaryMessage = secondaryMessage;
        }

        /// <summary>
        /// The secondary text becomes empty rather than null when only a primary text is given.
        /// </summary>
        public ErrorMessage(string primaryMessage) : this(primaryMessage, string.Empty) {}

        /// <summary>
        /// Both strings become empty here; in the other two constructors Messages stays null.
        /// </summary>
        public ErrorMessage(IReadOnlyCollection<string> messages) : this(string.Empty, string.Empty)
        {
            _messages = messages;
        }

        public IReadOnlyCollection<string> Messages
        {
            get { return _messages; }
        }

        public string PrimaryMessage
        {
            get { return _primaryMessage; }
        }

        public string SecondaryMessage
        {
            get { return _secondaryMessage; }
        }
    }
}
