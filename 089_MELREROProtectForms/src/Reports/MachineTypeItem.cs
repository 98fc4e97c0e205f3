/*
 * Wraps a ServerFilterTypes value as a DevExpress checked list entry that shows a caption given at
 * construction, while code reads MachineType back from checked entries.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Protect.Forms.Reports
{
    public sealed class MachineTypeItem : CheckedListBoxItem
    {
        readonly string _description;
        readonly ServerFilterTypes _machineType;

        internal MachineTypeItem([Localizable(true)] string description, ServerFilterTypes machineType)
        {
            _description = description;
            _machineType = machineType;
        }

        public ServerFilterTypes MachineType
        {
            get { return _machineType; }
        }

        /// <summary>
        /// Overridden so the list shows the stored caption.
        /// </summary>
        public override string Description
        {
            get { return _description; }
        }
    }
}
