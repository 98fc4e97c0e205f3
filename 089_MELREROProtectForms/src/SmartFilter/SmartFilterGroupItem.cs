using System;
using MELRERO.Core;
using MELRERO.Data.Protect.SmartFilters;

namespace MELRERO.Protect.Forms.SmartFilter
{
    /// <summary>
    /// Wrapper for the Smart Filter Group that adds some additional fields to help
    /// with displaying the items in the UI.
    /// </summary>
    public sealed class SmartFilterGroupItem
    {
        readonly SmartFilterGroup _group;

        /// <summary>
        /// Rejects a null group up front, so every member can read _group without checks.
        /// </summary>
        public SmartFilterGroupItem(SmartFilterGroup group)
        {
            Argument.NotNull(group, "group");

            _group = group;
        }


        #region ComboBox Members
        public Boolean Default => _group.Default;

        public String DisplayText => _group.Name;

        public SmartFilterGroup Group => _group;

        /// <summary>
        /// ComboBox shows ToString() when no DisplayMember is set, so this must keep returning the
        /// group name to match DisplayText.
        /// </summary>
        public override String ToString()
        {
            return _group.Name;
        }
        #endregion
    }
}
