/*
 * Shows a dialog for editing a smart filter group: its rule rows, a two-choice match combo and a
 * name. The constructor stores the mode and the columns that have captions, then SetState loads
 * the group into the controls. Save and Save Copy trim and check the name, then hand
 * SaveGroupAsync to MultiUserPresenter.TrySaveAsync. SaveGroupAsync writes the picker rows, match
 * type and name back into the group before calling SmartFilterController. The dialog closes with
 * OK only when the save reports success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.SmartFilters;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SmartFilter
{
    internal sealed partial class FilterBuilder : STForm
    {
        /// <summary>
        /// Columns with a blank or whitespace caption are dropped here, so neither the picker rows
        /// nor SetState ever see them.
        /// </summary>
        private readonly ColumnDescriptor[] _columns;

        private readonly FilterBuilderMode _mode;

        private readonly IReadOnlyCollection<SmartFilterGroup> _previousFilters;

        private SmartFilterGroup _group;

        /// <summary>
        /// The name as loaded; Save skips the duplicate check when the typed name still equals it,
        /// ignoring case.
        /// </summary>
        private string _originalName;

        /// <summary>
        /// The private constructor runs first, so the controls exist before SetState. _mode and
        /// _columns must be set before SetState, because LoadFilters reads both. Edit mode enables
        /// Save Copy and Add mode hides it; any other mode keeps the designer state.
        /// </summary>
        internal FilterBuilder(SmartFilterGroup group, IReadOnlyCollection<SmartFilterGroup> previousFilters, FilterBuilderMode mode, IReadOnlyCollection<ColumnDescriptor> columns)
            : this()
        {
            _previousFilters = previousFilters;
            _mode = mode;
            _columns = columns.Where(c => !String.IsNullOrWhiteSpace(c.Caption)).ToArray();
            SetState(group);

            switch(_mode)
            {
                case FilterBuilderMode.Edit:
                    btnSaveCopy.Enabled = true;
                    break;
                case FilterBuilderMode.Add:
                    lcBtnSaveCopy.SetVisibility(false);
                    break;
            }
        }

        /// <summary>
        /// The combo items are added in a fixed order, and SetMatchType and GetMatchType look them
        /// up by IndexOf.
        /// </summary>
        private FilterBuilder()
        {
            InitializeComponent();
            cmbMatch.Add(FormResources.AllLower);
            cmbMatch.Add(FormResources.any);
        }

        internal SmartFilterGroup Group => _group;

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            txtFilterName.Focus();
        }

        /// <summary>
        /// A null list returns at once and leaves the current rows as they are. The pickers need
        /// fields first, which SetState supplies. If a row's setup throws, that row is disposed and
        /// the exception rethrown, but rows already added stay.
        /// </summary>
        internal void LoadFilters(IReadOnlyCollection<SmartFilterRule> filters)
        {
            if(filters == null)
            {
                return;
            }

            if(!filterPickers.HasFields)
            {
                throw new InvalidOperationException(FormResources.FilterPickerMustBeInitialized);
            }

            filterPickers.Clear();

            // An empty list gives one blank row, but not in Edit mode and not for a read-only
            // group.
            if(ShouldAddEmptyFilterByDefault(filters))
            {
                FilterPicker newFilterRow = null;
                try
                {
                    newFilterRow = new FilterPicker();
                    newFilterRow.SetFields(_columns);
                    filterPickers.AddFilterPicker(newFilterRow);
                }
                catch(Exception)
                {
                    newFilterRow?.Dispose();
                    throw;
                }

                return;
            }

            foreach(var filter in filters)
            {
                FilterPicker newFilterRow = null;
                try
                {
                    newFilterRow = new FilterPicker();
                    newFilterRow.SetFields(_columns);
                    newFilterRow.SetField(filter.Field);
                    newFilterRow.SetSearchOperator(filter.SearchOperator);
                    newFilterRow.SetFilter(filter.SearchText);
                    filterPickers.AddFilterPicker(newFilterRow);
                }
                catch(Exception)
                {
                    newFilterRow?.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Any style other than AllLower selects the second item.
        /// </summary>
        internal void SetMatchType(MatchStyle matchStyle)
        {
            cmbMatch.SelectedIndex = MatchStyle.AllLower == matchStyle
                ? cmbMatch.IndexOf(FormResources.AllLower)
                : cmbMatch.IndexOf(FormResources.any);
        }

        /// <summary>
        /// _group must be assigned before LoadFilters, because ShouldAddEmptyFilterByDefault reads
        /// _group.IsReadOnly. A read-only group hides Save and leaves only Save Copy to persist
        /// changes.
        /// </summary>
        internal void SetState(SmartFilterGroup group)
        {
            _group = group;
            filterPickers.SetFieldsForAllPickers(_columns);
            SetMatchType(_group.MatchType);
            LoadFilters(_group.Filters.Cast<SmartFilterRule>().ToArray());
            txtFilterName.Text = group.Name;
            _originalName = group.Name;

            if(_group.IsReadOnly)
            {
                lcBtnSave.SetVisibility(false);
                btnSaveCopy.Enabled = true;
            }
        }

        private void BtnAddClick(object sender, EventArgs e)
        {
            filterPickers.AddFilter();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs as async void, so an exception thrown after the await is not returned to any
        /// caller. ConfigureAwait(true) resumes on the UI thread, where DialogResult and Close must
        /// run.
        /// </summary>
        private async void BtnSaveClick(object sender, EventArgs e)
        {
            txtFilterName.Text = txtFilterName.Text.Trim();

            //check for group read only
            if(_group.IsReadOnly)
            {
                STMessageBox.Show(this, FormResources.FilterNameSaveReadOnly, FormResources.SmartFilter);
                txtFilterName.Focus();
                return;
            }

            if(InvalidFilterName())
            {
                STMessageBox.Show(this, FormResources.FilterNameSavePromptMessage, FormResources.SmartFilter);
                txtFilterName.Focus();
                return;
            }

            // A change of case only, such as "Recent" to "recent", skips the duplicate check.
            if(!string.Equals(_originalName, txtFilterName.Text, StringComparison.OrdinalIgnoreCase) &&
               DuplicateFilterName())
            {
                STMessageBox.Show(
                    this, 
                    String.Format(
                        CultureInfo.CurrentCulture, 
                        FormResources.FilterNameSaveNameConflict, 
                        txtFilterName.Text),
                    FormResources.SmartFilter);
                txtFilterName.Focus();
                return;
            }

            _group.Name = txtFilterName.Text;
            var saved = await MultiUserPresenter.TrySaveAsync(
                this, 
                SaveGroupAsync, 
                FormResources.SmartFilter, 
                _group.Name).ConfigureAwait(true);
            // A failed save leaves the dialog open, and _group keeps the new name.
            if(saved)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Unlike Save, this always checks for duplicates, even against the original name, because
        /// the copy is a separate group.
        /// </summary>
        private async void BtnSaveCopyClick(object sender, EventArgs e)
        {
            txtFilterName.Text = txtFilterName.Text.Trim();

            if(InvalidFilterName())
            {
                STMessageBox.Show(this, FormResources.FilterNameSavePromptMessage, FormResources.SmartFilter);
                txtFilterName.Focus();
                return;
            }

            if(DuplicateFilterName())
            {
                STMessageBox.Show(
                    this, 
                    String.Format(
                        CultureInfo.CurrentCulture, 
                        FormResources.FilterNameSaveNameConflict, 
                        txtFilterName.Text), 
                    FormResources.SmartFilter);
                txtFilterName.Focus();
                return;
            }

            // _group now points at the copy even if the save below fails.
            _group = _group.Copy(txtFilterName.Text);
            var saved = await MultiUserPresenter.TrySaveAsync(
                this, 
                SaveGroupAsync, 
                FormResources.SmartFilter, 
                _group.Name).ConfigureAwait(true);
            if(saved)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// A null or empty list means no conflict. Callers trim the text first, so the comparison
        /// is against the trimmed name, ignoring case.
        /// </summary>
        private bool DuplicateFilterName()
        {
            if(_previousFilters == null || _previousFilters.Count == 0)
            {
                return false;
            }

            return _previousFilters.Any(sf => String.Equals(sf.Name, txtFilterName.Text, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Enter goes through the same checks as the Save button, including the read-only check.
        /// </summary>
        private void FilterNameKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                BtnSaveClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Any other index, including -1 when nothing is selected, maps to AnyLower.
        /// </summary>
        private MatchStyle GetMatchType()
        {
            if(cmbMatch.SelectedIndex != cmbMatch.IndexOf(FormResources.AllLower))
            {
                return MatchStyle.AnyLower;
            }

            return MatchStyle.AllLower;
        }

        private bool InvalidFilterName()
        {
            return string.IsNullOrWhiteSpace(txtFilterName.Text);
        }

        /// <summary>
        /// The group's rules are replaced as a whole by the picker rows at save time, so edits
        /// reach the group only when a save runs. CancellationToken.None means the save cannot be
        /// cancelled from this dialog.
        /// </summary>
        private Task SaveGroupAsync()
        {
            _group.DeleteAllFilters();
            _group.AddFilters(filterPickers.SelectFilters());
            _group.MatchType = GetMatchType();
            _group.Name = txtFilterName.Text.Trim();

            return SmartFilterController.SaveAsync(_group, CancellationToken.None);
        }

        private bool ShouldAddEmptyFilterByDefault(IReadOnlyCollection<SmartFilterRule> filters)
        {
            return filters.IsEmpty() && _mode != FilterBuilderMode.Edit && !_group.IsReadOnly;
        }
    }
}
