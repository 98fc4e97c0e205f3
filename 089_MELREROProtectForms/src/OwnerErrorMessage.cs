/*
 * Error message tied to an owner window. The owner is required and exposed through Owner, while
 * the message texts go to ErrorMessage.
 */
using System.Windows.Forms;

using MELRERO.BusinessObjects;
using MELRERO.Core;

namespace MELRERO.Protect.Forms
{
    public sealed class OwnerErrorMessage : ErrorMessage
    {
        #region fields
        private readonly IWin32Window _owner;
        #endregion

        public OwnerErrorMessage(IWin32Window owner, string primaryMessage, string secondaryMessage)
            : base(primaryMessage, secondaryMessage)
        {
            // The base constructor has already received the messages by this point, so the owner
            // check runs after it.
            Argument.NotNull(owner, "owner");
            _owner = owner;
        }

        public OwnerErrorMessage(IWin32Window owner, string primaryMessage)
            : this(owner, primaryMessage, string.Empty)
        {
        }

        #region properties
        public IWin32Window Owner
        {
            get { return _owner; }
        }
        #endregion
    }
}
