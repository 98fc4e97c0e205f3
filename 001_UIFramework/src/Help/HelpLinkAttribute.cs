/*
 * Attribute holding a help link name for a class; AllowMultiple lets one class carry several, each
 * read back through LinkName.
 */
namespace UIFramework.Help
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    public sealed class HelpLinkAttribute : Attribute
    {
        private string _linkName;

        public HelpLinkAttribute(string linkName)
        {
            this._linkName = linkName;
        }

        public string LinkName
        {
            get
            {
                return this._linkName;
            }
        }
    }
}
