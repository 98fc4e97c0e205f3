/*
 * Carries a caller-supplied user object plus old and new values in read-only fields. It is typed
 * as an after-custom event when it is built.
 */
using System;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class CustomArgs : AomEventArgsBase
    {
        public readonly object UserData;


        public readonly object NewValue;


        public readonly object OldValue;


        public CustomArgs(object userData, object oldValue, object newValue)
        {
            this.UserData = userData;
            this.OldValue = oldValue;
            this.NewValue = newValue;
            this.Type = Action.OnAfterCustom;
        }
    }
}
