/*
 * Holds two separate lists of tree view items, one for system entries and one for user entries.
 * The list objects never change, so callers fill or clear them in place before the presenter
 * copies them into tree nodes.
 */
using System.Collections.Generic;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class NavigatorGroup
    {
        internal List<TreeViewItem> SystemItems => _systemItems;

        internal List<TreeViewItem> UserItems => _userItems;

        private readonly List<TreeViewItem> _systemItems = new List<TreeViewItem>();
        private readonly List<TreeViewItem> _userItems = new List<TreeViewItem>();
    }
}
