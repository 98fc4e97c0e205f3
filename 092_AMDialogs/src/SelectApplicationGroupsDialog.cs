/*
 * Lists every application group from the supplied dictionary in a grid so the user can tick the
 * groups to add to a rule, set per-group options, and read the ticked groups back as GroupItem
 * entries. On Load, PrepareBindingList builds one GroupBindingItem per group, pre-filled from
 * InputSelectedGroups, and optional columns are removed according to the visibility flags and
 * whether UrmPolicies was set. The caller must therefore set InputSelectedGroups, UrmPolicies and
 * the flags before the form loads. While editing, mainView_CustomRowCellEdit hides option editors
 * on unticked rows, and mainView_MouseDown spreads an AddToRule click across a multi-row
 * selection. On OK, okButton_Click copies every ticked row into SelectedGroups, keyed by group
 * path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using ValroTro.Aom;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AM.Controls;
using AM.Language;
using AM.Dialogs.Helper_Classes;
using AM.Utilities;
using DevExpress.Utils;

namespace AM.Dialogs
{
    public partial class SelectApplicationGroupsDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Filled only by okButton_Click, one entry per ticked row keyed by its group path;
        /// SelectedGroups returns this same dictionary.
        /// </summary>
        public Dictionary<string, GroupItem> _SelectedGroups = new Dictionary<string, GroupItem>();
        /// <summary>
        /// One row per application group, built in Load; it is both the grid's DataSource and the
        /// list okButton_Click reads back, so grid edits land here directly.
        /// </summary>
        private readonly BindingList<GroupBindingItem> _fullGroupBindingList = new BindingList<GroupBindingItem>();
        private readonly ApplicationGroupDictionary _ApplicationGroups;
        private URMPolicyDictionary _urmPolicies;

        /// <summary>
        /// A bare RepositoryItem with no visible editor, created and registered with the grid in
        /// Load; mainView_CustomRowCellEdit swaps it in so an option cell shows nothing.
        /// </summary>
        private RepositoryItem EmptyEditor { get; set; }
        public int HelpId { get; set; }
        /// <summary>
        /// The three visibility flags start false here, so their columns are removed in Load unless
        /// the caller sets them true afterwards. InitializeComponent must run before SetResources
        /// because SetResources uses helpButton. The caption resource is a format string that
        /// receives parentRuleName.
        /// </summary>
        public SelectApplicationGroupsDialog(string parentRuleName, ApplicationGroupDictionary groups)
        {
            HelpId = 600;
            AllowUntrustedOwnerVisible = false;
            GroupSilentDenyVisible = false;
            IgnoreEventFilteringVisible = false;

            _ApplicationGroups = groups;
            InitializeComponent();

            Text = string.Format(CultureInfo.CurrentCulture, DialogResources.SelectApplicationGroupsDialogCaption, parentRuleName);

            SetResources();
            HelpRequested += SelectApplicationGroupsDialog_HelpRequested;
        }

        public bool AllowUntrustedOwnerVisible { get; set; }

        public bool GroupSilentDenyVisible { get; set; }

        public bool IgnoreEventFilteringVisible { get; set; }

        /// <summary>
        /// Must be set before Load, since PrepareBindingList calls TryGetValue on it for each group
        /// path; a group found here starts ticked and keeps its stored options.
        /// </summary>
        public Dictionary<string, GroupItem> InputSelectedGroups { get; set; }

        public bool MakeAccessibleVisible { get; set; }

        public bool MakeUrmOptionsVisible { get; set; }

        public Dictionary<string, GroupItem> SelectedGroups
        {
            get { return _SelectedGroups; }
        }

        public URMPolicyDictionary UrmPolicies
        {
            get { return _urmPolicies; }

            // Rebuilds the policy list on each assignment: first the two built-in policies, each
            // only if the dictionary returns a non-null entry for its key, then every UserDefined
            // policy in enumeration order. For example, a dictionary holding both built-ins plus
            // user-defined A and B yields the two built-ins, then A, then B. The combo box is
            // filled from this list only in Load.
            set
            {
                _urmPolicies = value;

                // Create binding list for URM policies.
                UrmPolicyBindingList = new BindingList<UrmPolicyBindingItem>();
                URMPolicy policy = _urmPolicies["516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN"];
                if (policy != null)
                {
                    UrmPolicyBindingList.Add(new UrmPolicyBindingItem(policy.Name));
                }

                URMPolicy policyRestricted = _urmPolicies["516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT"];
                if (policyRestricted != null)
                {
                    UrmPolicyBindingList.Add(new UrmPolicyBindingItem(policyRestricted.Name));
                }
                
                foreach (URMPolicy addedPolicy in _urmPolicies)
                {
                    // Excludes Flurry policies as URM rule contains Flurry settings so no Flurry policy has to
                    // be attached to the (local) URM rule.
                    if (addedPolicy.PolicyType == URMPolicyType.UserDefined)
                    {
                        UrmPolicyBindingList.Add(new UrmPolicyBindingItem(addedPolicy.Name));
                    }
                }
            }
        }
        private BindingList<UrmPolicyBindingItem> UrmPolicyBindingList { get; set; }

        /// <summary>
        /// PostEditor commits the checkbox to the row item at once rather than when the cell loses
        /// focus, so AddToRule is current. LayoutChanged redraws the grid, which re-runs
        /// CustomRowCellEdit so the dependent option cells appear or disappear immediately.
        /// </summary>
        private void checkBoxAddToRule_EditValueChanged(object sender, EventArgs e)
        {
            mainView.PostEditor();
            mainView.LayoutChanged();
        }

        /// <summary>
        /// The value is committed at once, but no other cell depends on it, so no redraw is
        /// requested.
        /// </summary>
        private void checkBoxChildProcesses_EditValueChanged(object sender, EventArgs e)
        {
            mainView.PostEditor();
        }

        private void checkBoxCommonDialogs_EditValueChanged(object sender, EventArgs e)
        {
            mainView.PostEditor();
        }

        private void checkBoxInstallAsTrustedOwner_EditValueChanged(object sender, EventArgs e)
        {
            mainView.PostEditor();
        }

        /// <summary>
        /// A redraw is needed because the AllowUntrustedOwner cell's editor depends on
        /// MakeAccessible.
        /// </summary>
        private void checkBoxMakeAccessible_EditValueChanged(object sender, EventArgs e)
        {
            mainView.PostEditor();
            mainView.LayoutChanged();
        }

        /// <summary>
        /// Runs whenever the grid picks the editor for a cell. Leaving e.RepositoryItem untouched
        /// keeps the column's own editor, while EmptyEditor hides it. Each option column handled
        /// here is blanked when the row's AddToRule is false. The URM policy column is not handled
        /// here; it is greyed in mainView_RowCellStyle instead.
        /// </summary>
        private void mainView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var item = mainView.GetRow(e.RowHandle) as GroupBindingItem;
            if (item == null)
            {
                return;
            }

            if (e.Column.Name == makeAccessibleColumn.Name)
            {
                if (!item.AddToRule)
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
            else if (e.Column.Name == allowUntrustedOwnerColumn.Name)
            {
                // Needs both conditions: for example, with AddToRule true, the MakeAccessible
                // column visible and MakeAccessible false, the cell is still blanked. If the
                // MakeAccessible column is not visible, only AddToRule decides.
                if (!item.AddToRule ||
                    (makeAccessibleColumn.Visible && !item.MakeAccessible))
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
            else if (e.Column.Name == gridColumnChildProcesses.Name)
            {
                if (!item.AddToRule)
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
            else if (e.Column.Name == gridColumnCommonDialogs.Name)
            {
                if (!item.AddToRule)
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
            else if (e.Column.Name == gridColumnInstallAsTrusted.Name)
            {
                if (!item.AddToRule)
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
            else if (e.Column.Name == gridColumnSilentDeny.Name)
            {
                if (!item.AddToRule)
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
            else if (e.Column.Name == gridColumnIgnoreEventFiltering.Name)
            {
                if (!item.AddToRule)
                {
                    e.RepositoryItem = EmptyEditor;
                }
            }
        }

        /// <summary>
        /// Skipped while Ctrl is held so the grid's own Ctrl-click selection toggling still works.
        /// Otherwise, a click on the AddToRule cell of a row inside a multi-row selection flips
        /// that checkbox and copies the new state to every selected row. For example, with rows 2,
        /// 3 and 5 selected and row 3 unticked, clicking row 3's checkbox ticks all three rows.
        /// </summary>
        private void mainView_MouseDown(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                GridView view = sender as GridView;

                GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
                var selectedRows = view.GetSelectedRows();

                // A single selected row is left to the grid's default click handling.
                if (selectedRows.Length == 1)
                {
                    return;
                }

                // A click outside the current selection goes to the grid, which reselects around
                // the clicked row.
                if (!view.IsRowSelected(hitInfo.RowHandle))
                {
                    return;
                }

                if (hitInfo.InRowCell && hitInfo.Column == addToRuleColumn)
                {
                    // Focusing the clicked cell and opening its editor makes ActiveEditor that
                    // cell's CheckEdit, so Toggle flips the clicked row's value.
                    view.FocusedRowHandle = hitInfo.RowHandle;
                    view.FocusedColumn = hitInfo.Column;
                    view.ShowEditor();
                    DevExpress.XtraEditors.CheckEdit checkBox = view.ActiveEditor as DevExpress.XtraEditors.CheckEdit;

                    checkBox.Toggle();
                    (e as DevExpress.Utils.DXMouseEventArgs).Handled = true;
                    var toggleTo = checkBox.Checked;
                    foreach (int row in selectedRows)
                    {
                        var currentRow = view.GetRow(row) as GroupBindingItem;
                        currentRow.AddToRule = toggleTo;
                    }

                    if (selectedRows.Length == 0)
                    {
                        var dataItem = view.GetRow(hitInfo.RowHandle) as GroupBindingItem;
                        if (dataItem != null)
                        {
                            dataItem.AddToRule = toggleTo;
                        }
                    }

                    // The values were set on the items directly, so the grid is refreshed to show
                    // them.
                    view.RefreshData();
                }
            }
        }

        /// <summary>
        /// Greys the policy text on rows that are not being added; the combo editor itself stays in
        /// place.
        /// </summary>
        private void mainView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.Name == urmPolicyColumn.Name)
            {
                var item = mainView.GetRow(e.RowHandle) as GroupBindingItem;
                if (item == null)
                {
                    return;
                }

                if (!item.AddToRule)
                {
                    e.Appearance.ForeColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// okButton has DialogResult OK set in the designer, so the form closes after this runs.
        /// Each ticked row becomes a new GroupItem; option values are copied even when their
        /// columns were removed, in which case they keep their input or default values.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            foreach (var group in _fullGroupBindingList)
            {
                if (group.AddToRule)
                {
                    GroupItem selectedGroup = new GroupItem();
                    selectedGroup.Group = group.Group;
                    selectedGroup.AllowUntrustedOwner = group.AllowUntrustedOwner;
                    selectedGroup.UrmPolicyName = group.UrmPolicy.Name;
                    selectedGroup.MakeAccessible = group.MakeAccessible;
                    selectedGroup.InstallAsTrustedOwner = group.InstallAsTrustedOwner;
                    selectedGroup.ApplyToCommonDialogs = group.ApplyToCommonDialogs;
                    selectedGroup.ApplyToChildProcesses = group.ApplyToChildProcesses;
                    selectedGroup.GroupSilentDeny = group.GroupSilentDeny;
                    selectedGroup.IgnoreAuditEventFiltering = group.IgnoreAuditEventFiltering;
                    SelectedGroups.Add(selectedGroup.Group, selectedGroup);
                }
            }
        }

        /// <summary>
        /// When the group dictionary is null, the list stays empty and the grid shows no rows.
        /// </summary>
        private void PrepareBindingList()
        {
            if (_ApplicationGroups == null)
            {
                return;
            }

            // Prepare a list of binding items to be displayed in the grid. This needs to be kept in sync for any 
            // actual application group added early using the InputSelectedGroups parameter. All groups are added 
            // to the grid and the selected groups are checked as added.
            foreach (var agroup in _ApplicationGroups)
            {
                GroupBindingItem binding = new GroupBindingItem();
                binding.Group = agroup.Path;
                GroupItem selectedItem;
                if (InputSelectedGroups.TryGetValue(agroup.Path, out selectedItem))
                {
                    // A fresh binding item is built from the stored policy name; its ToString
                    // supplies the text the grid shows.
                    binding.UrmPolicy = new UrmPolicyBindingItem(selectedItem.UrmPolicyName);
                    binding.AddToRule = true;
                    binding.AllowUntrustedOwner = selectedItem.AllowUntrustedOwner;
                    binding.MakeAccessible = selectedItem.MakeAccessible;
                    binding.ApplyToChildProcesses = selectedItem.ApplyToChildProcesses;
                    binding.ApplyToCommonDialogs = selectedItem.ApplyToCommonDialogs;
                    binding.InstallAsTrustedOwner = selectedItem.InstallAsTrustedOwner;
                    binding.GroupSilentDeny = selectedItem.GroupSilentDeny;
                    binding.IgnoreAuditEventFiltering = selectedItem.IgnoreAuditEventFiltering;
                }
                else
                {
                    // Default the first value to builtin/admin.
                    binding.UrmPolicy = new UrmPolicyBindingItem(@"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMIN");
                    binding.ApplyToCommonDialogs = true;
                }
                _fullGroupBindingList.Add(binding);
            }
        }

        /// <summary>
        /// Raises HelpRequested, so the button and F1 both reach
        /// SelectApplicationGroupsDialog_HelpRequested and show the same HelpId.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            this.OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void SelectApplicationGroupsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpController.ShowHelp(HelpId);
            // Marking the event handled stops it from propagating further.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// EmptyEditor is created and registered before DataSource is assigned, so it already
        /// exists when CustomRowCellEdit first runs for the bound rows. Columns are removed before
        /// binding. When UrmPolicies is null, all URM-related columns are dropped whatever
        /// MakeAccessibleVisible says, and the combo stays empty.
        /// </summary>
        private void SelectApplicationGroupsDialog_Load(object sender, EventArgs e)
        {
            // Create an unbound editor to use as the default which is 'none'.
            EmptyEditor = new RepositoryItem();
            groupsGrid.RepositoryItems.Add(EmptyEditor);

            PrepareBindingList();

            if (!GroupSilentDenyVisible)
            {
                mainView.Columns.Remove(gridColumnSilentDeny);
            }

            if (!AllowUntrustedOwnerVisible)
            {
                mainView.Columns.Remove(allowUntrustedOwnerColumn);
            }

            if (!IgnoreEventFilteringVisible)
            {
                mainView.Columns.Remove(gridColumnIgnoreEventFiltering);
            }

            if (UrmPolicies == null)
            {
                mainView.Columns.Remove(urmPolicyColumn);
                mainView.Columns.Remove(makeAccessibleColumn);
                mainView.Columns.Remove(gridColumnChildProcesses);
                mainView.Columns.Remove(gridColumnCommonDialogs);
                mainView.Columns.Remove(gridColumnInstallAsTrusted);
            }
            else
            {
                comboBoxUrmPolicy.Items.AddRange(UrmPolicyBindingList);
                if (!MakeAccessibleVisible)
                {
                    mainView.Columns.Remove(makeAccessibleColumn);
                }
            }

            groupsGrid.DataSource = _fullGroupBindingList;
        }

        private void SetResources()
        {
            helpButton.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// One grid row. AddToRule and the three other backed properties raise PropertyChanged so
        /// the grid picks up changes made in code, such as in mainView_MouseDown; the remaining
        /// properties are plain auto-properties.
        /// </summary>
        private sealed class GroupBindingItem : INotifyPropertyChanged
        {
            private bool _addToRule;
            private bool _allowUntrustedOwner;
            private bool _groupSilentDeny;
            private bool _ignoreAuditEventFiltering;

            public GroupBindingItem()
            {
                AddToRule = false;
                AllowUntrustedOwner = false;
                GroupSilentDeny = false;
                IgnoreAuditEventFiltering = false;
            }

            public bool AddToRule
            {
                get { return _addToRule; }
                set { _addToRule = value; FirePropertyChanged("AddToRule"); }
            }

            public bool AllowUntrustedOwner
            {
                get { return _allowUntrustedOwner; }
                set { _allowUntrustedOwner = value; FirePropertyChanged("AllowUntrustedOwner"); }
            }

            public bool GroupSilentDeny
            {
                get { return _groupSilentDeny; }
                set { _groupSilentDeny = value; FirePropertyChanged("GroupSilentDeny"); }
            }

            public bool IgnoreAuditEventFiltering
            {
                get { return _ignoreAuditEventFiltering; }
                set { _ignoreAuditEventFiltering = value; FirePropertyChanged("IgnoreAuditEventFiltering"); }
            }

            public bool ApplyToChildProcesses { get; set; }

            public bool ApplyToCommonDialogs { get; set; }

            public string Group { get; set; }

            public bool InstallAsTrustedOwner { get; set; }

            public bool MakeAccessible { get; set; }

            public UrmPolicyBindingItem UrmPolicy { get; set; }

            private void FirePropertyChanged(string propertyName)
            {
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
            }

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion
        }

        /// <summary>
        /// Combo-box entry wrapping a policy name. ToString supplies the displayed text: the two
        /// built-in names map to localized phrases, and any other name is shown as is.
        /// </summary>
        private sealed class UrmPolicyBindingItem
        {
            private readonly string _policyName;

            internal UrmPolicyBindingItem(string policyName)
            {
                _policyName = policyName;
            }

            internal string Name { get { return _policyName; } }
            public override string ToString()
            {
                if (_policyName == @"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMIN")
                {
                    return Phrase.BuiltinElevate;
                }
                else if (_policyName == @"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMINRESTRICT")
                {
                    return Phrase.BuiltinRestrict;
                }
                return _policyName;
            }
        }
    }
}
