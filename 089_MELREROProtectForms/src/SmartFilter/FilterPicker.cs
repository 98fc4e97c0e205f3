/*
 * Implements one filter row with three inputs: a field combo filled by SetFields, an operator
 * combo filled at construction with every SearchOperator value, and a free-text search box.
 * SetFields must run before GetField or SetField, since both read _items. GetField maps the
 * displayed caption back to the column's field name, and SetField maps a field name to its
 * caption. The delete button asks the nearest FilterPickerGroup ancestor to remove the row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SmartFilter
{
    public sealed partial class FilterPicker : STUserControl
    {
        /// <summary>
        /// Kept in the same order as the expressions combo items, so SearchOperator can index it
        /// with the combo's SelectedIndex.
        /// </summary>
        private readonly SearchOperator[] _searchOperators;

        private ColumnDescriptor[] _items;

        public FilterPicker()
        {
            InitializeComponent();
            // Enum.GetValues returns values sorted by their underlying numbers, so the combo lists
            // operators in that order.
            _searchOperators = Enum.GetValues(typeof(SearchOperator)).Cast<SearchOperator>().ToArray();
            FillOperators();
        }

        /// <summary>
        /// Gets selected search operator.
        /// </summary>
        public SearchOperator SearchOperator => _searchOperators[expressions.SelectedIndex];

        /// <summary>
        /// Gets search value text.
        /// </summary>
        public string SearchText => filter.Text;

        /// <summary>
        /// Gets the field name of the selected column.
        /// </summary>
        /// <returns> Field name. </returns>
        public string GetField()
        {
            if (fields.SelectedItem == null)
            {
                return string.Empty;
            }

            var displayValue = Convert.ToString(fields.SelectedItem, CultureInfo.CurrentCulture);
            // The caption match ignores case, and First throws if no caption matches the selected
            // text.
            return _items.First(cd => string.Equals(cd.Caption, displayValue, StringComparison.OrdinalIgnoreCase)).FieldName;
        }

        public void SetField(string value)
        {
            // Spaces are removed before matching, so "Last Name" finds a field named "LastName".
            // Null or blank input clears the selection.
            var normalizedValue = (value ?? string.Empty).Replace(" ", string.Empty);
            if (string.IsNullOrWhiteSpace(normalizedValue))
            {
                fields.SelectedIndex = -1;
                return;
            }

            var item = _items.FirstOrDefault(cd => string.Equals(cd.FieldName, normalizedValue, StringComparison.OrdinalIgnoreCase));
            if (item == null)
            {
                fields.SelectedIndex = -1;
                return;
            }

            fields.EditValue = item.Caption;
        }

        /// <summary>
        /// Sets read-only collection.
        /// </summary>
        /// <param name="items"> Collection to add. </param>
        public void SetFields(IReadOnlyCollection<ColumnDescriptor> items)
        {
            Argument.NotNull(items, nameof(items));
            // Captions are added to the combo in this sorted order. _items[0] below means an empty
            // collection throws.
            _items = items.OrderBy(i => i.Caption, LogicalStringComparer.Default).ToArray();
            foreach (var item in _items)
            {
                fields.Items.Add(item.Caption);
            }

            fields.EditValue = _items[0].Caption;
        }

        /// <summary>
        /// Set search value.
        /// </summary>
        public void SetFilter(string searchText)
        {
            filter.Text = searchText;
        }

        /// <summary>
        /// Set search operator.
        /// </summary>
        /// <param name="expression"> Search operator. </param>
        public void SetSearchOperator(SearchOperator expression)
        {
            // Selection is by localized text, matching the strings FillOperators added for each
            // operator.
            expressions.EditValue = expression.ToLocalizedString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Docking to the top when loaded stacks rows added to a group one under another.
            Dock = DockStyle.Top;
        }

        protected override void SetResources()
        {
            delete.SetImage(SvgImages.Delete);
        }

        private void DeleteClick(object sender, EventArgs e)
        {
            // The search walks up the parent chain, so a picker placed outside any group throws
            // here instead of being removed.
            var parentPage = this.FindParentOfType<FilterPickerGroup>();
            if (parentPage == null)
            {
                throw new InvalidOperationException(FormResources.FilterPickerMustHaveGrandparent);
            }

            parentPage.RemoveFilterPicker(this);
        }

        private void FillOperators()
        {
            foreach (var op in _searchOperators)
            {
                expressions.Items.Add(op.ToLocalizedString());
            }

            expressions.EditValue = _searchOperators.First().ToLocalizedString();
        }
    }
}
