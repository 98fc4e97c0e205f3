using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SmartFilter
{
    public sealed partial class FilterPickerGroup : STUserControl, IMessageFilter
    {
        private IReadOnlyCollection<ColumnDescriptor> _fieldsForPickers;

        public FilterPickerGroup()
        {
            InitializeComponent();
            // Not registered in the designer, so design-time hosts never route messages through
            // this control.
            if (!IsActuallyDesignMode())
            {
                Application.AddMessageFilter(this);
            }
        }

        /// <summary>
        /// Gets value indicating if this control has at least one fields in collection.
        /// </summary>
        public bool HasFields => _fieldsForPickers != null && !_fieldsForPickers.IsEmpty();

        /// <summary>
        /// Adds control with filter row.
        /// </summary>
        public void AddFilter()
        {
            FilterPicker picker = default(FilterPicker);
            try
            {
                // Created inside the try so that a failing SetFields (null or empty fields)
                // disposes the new picker before rethrowing.
                picker = new FilterPicker();
                picker.SetFields(_fieldsForPickers);
                Controls.Add(picker);
                Invalidate();
            }
            catch (Exception)
            {
                picker?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Add picker to group.
        /// </summary>
        /// <param name="picker"> Filter picker. </param>
        public void AddFilterPicker(FilterPicker picker)
        {
            Controls.Add(picker);
            this.Invalidate();
        }

        /// <summary>
        /// Removes all child pickers from UI.
        /// </summary>
        public void Clear()
        {
            // Removes pickers without disposing them, including the designer's default picker.
            Controls.Clear();
        }

        /// <summary>
        /// Removes member from group.
        /// </summary>
        /// <param name="picker"> Control to remove. </param>
        public void RemoveFilterPicker(FilterPicker picker)
        {
            if (Controls.Contains(picker))
            {
                Controls.Remove(picker);
                this.Invalidate();
            }
        }

        /// <summary>
        /// Converst this UI contorl to filter rules collection.
        /// </summary>
        /// <returns> Converted collection of filter rules. </returns>
        public ISet<SmartFilterRule> SelectFilters()
        {
            // Collected into a set, so rows with equal rules (as SmartFilterRule defines equality)
            // produce a single entry. Row order is not kept.
            return Controls.OfType<FilterPicker>().Select(p => new SmartFilterRule(p.GetField(), p.SearchOperator, p.SearchText)).ToHashSet();
        }

        /// <summary>
        /// Sets read-only collection.
        /// </summary>
        /// <param name="fields"> Collection to add. </param>
        public void SetFieldsForAllPickers(IReadOnlyCollection<ColumnDescriptor> fields)
        {
            // Stored so pickers added later by AddFilter get the same columns.
            _fieldsForPickers = fields;
            foreach (var child in Controls.OfType<FilterPicker>())
            {
                child.SetFields(_fieldsForPickers);
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            // Every application message passes through here while this control is registered; a
            // true result stops the message from being dispatched.
            return PreFilterMouseWheelMessage(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Unregisters the filter added in the constructor so the application no longer
                // holds this control after disposal.
                Application.RemoveMessageFilter(this);
            }

            base.Dispose(disposing);
        }
    }
}
