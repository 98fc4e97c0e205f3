/*
 * Immutable message carrying an integer index, set once in the constructor and read back through
 * Index, for delivery over the Core messaging system.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.UI.UserControls
{
    public sealed class ShowHelpMessage : Message
    {
        private readonly int _index;

        public ShowHelpMessage(int index)
        {
            _index = index;
        }

        public int Index
        {
            get { return _index; }
        }
    }
}
