/*
 * Wraps an AomEventArgsBase and the AomObjectBase it came from for an after-change notification.
 * The constructor rejects null for either, and Handled starts false so a receiver can set it.
 */
using System;

namespace ValroTro.Aom.Events
{
    [Serializable]
    public class AfterChangeEventArgs : EventArgs
    {
        public readonly AomEventArgsBase EventArgs;

        public readonly AomObjectBase Source;

        public bool Handled;


        public AfterChangeEventArgs(AomObjectBase source, AomEventArgsBase args)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }
            this.Handled = false;
            this.EventArgs = args;
            this.Source = source;
        }

    }
}
