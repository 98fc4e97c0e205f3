/*
 * Message carrying a show flag and a set of strings, Kbs, for the patch group view.
 */
using System.Collections.Generic;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed class TogglePatchGroupViewMessage : Message
    {
        private readonly HashSet<string> _kbs;
        private readonly bool _show;

        internal TogglePatchGroupViewMessage(bool show, HashSet<string> kbs)
        {
            _show = show;
            // The caller's set is stored, not copied, so later changes to it show through Kbs.
            _kbs = kbs;
        }

        internal HashSet<string> Kbs
        {
            get { return _kbs; }
        }

        internal bool Show
        {
            get { return _show; }
        }
    }
}
