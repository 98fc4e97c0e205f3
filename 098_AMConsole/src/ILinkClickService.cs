/*
 * Defines a service that raises LinkClicked when a caller fires a link, along with the kinds of
 * link it can carry.
 */
using System;

namespace AMConsole
{
    public interface ILinkClickService
    {
        event EventHandler<LinkClickedEventArgs> LinkClicked;
        void FireLinkClicked(LinkItemType linkItemType);
    }

    /// <summary>
    /// None is the first member, so it is the enum's default value, 0.
    /// </summary>
    public enum LinkItemType
    {
        None,
        RuleCollectionsRoot,
        RuleManageExecutableControl,
        RuleManageAccessibleItems,
        RuleManageProhibitedItems,
        RuleManageTrustedVendors,
        RuleManageURMItems,
        LibraryManageUserRights,
        RuleBrowserControl,
   }
}
