/*
 * Carries a request to create a new item of a given NewItem kind, with optional extra state fixed
 * at construction and an owner window that can be set later.
 */
using System.Windows.Forms;

using MELRERO.Core.Messaging;
using Message = MELRERO.Core.Messaging.Message;

namespace MELRERO.Protect.Forms.Main
{
	public sealed class CreateNewItemMessage : Message
    {
        public CreateNewItemMessage(NewItem entity)
        {
            Entity = entity;
        }

        public CreateNewItemMessage(NewItem entity, object extraState)
        {
            Entity = entity;
            ExtraState = extraState;
        }

        public NewItem Entity { get; }

        public object ExtraState { get; }

        public IWin32Window Owner { get; set; }
    }
}
