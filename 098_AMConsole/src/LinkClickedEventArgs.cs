/*
 * Immutable event data holding the link type given at construction, read back through the
 * LinkItemType property.
 */
using System;

namespace AMConsole
{
    public class LinkClickedEventArgs : EventArgs
    {
        private readonly LinkItemType linkItemType;

        public LinkClickedEventArgs(LinkItemType linkItemType)
        {
            this.linkItemType = linkItemType;
        }

        public LinkItemType LinkItemType
        {
            get { return linkItemType; }
        }
    }
}
