using System;

namespace MELRERO.Protect.Forms.Email
{
    /// <summary>
    /// Which console state changes an event handler reacts to.
    /// </summary>
    internal enum ListenForStateChange
    {
        None
    }

    /// <summary>
    /// Marks an event handler with the console state changes it reacts to; a marker only, read by
    /// no code at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal sealed class StateChangeListenerAttribute : Attribute
    {
        internal StateChangeListenerAttribute(ListenForStateChange listenFor)
        {
            ListenFor = listenFor;
        }

        internal ListenForStateChange ListenFor { get; }
    }
}
