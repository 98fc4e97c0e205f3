/*
 * Publishes a LinkClicked event that carries the link type, and firing with no subscribers does
 * nothing because the handler is null-checked first.
 */
using System;

namespace AMConsole
{
    public class LinkClickService : ILinkClickService
    {
        public event EventHandler<LinkClickedEventArgs> LinkClicked;

        public void FireLinkClicked(LinkItemType linkItemType)
        {
            if (LinkClicked != null)
            {
                LinkClicked(this, new LinkClickedEventArgs(linkItemType));
            }
        }
    }
}
