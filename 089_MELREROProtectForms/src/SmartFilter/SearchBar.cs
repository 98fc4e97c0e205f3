/*
 * Toolbar control that holds a quick-search box, a combo of smart filter groups and new, edit,
 * delete, reload and help buttons, and forwards each button click as an event. The
 * _raiseSmartFilterChanged flag decides whether a change in the combo raises SmartFilterChanged.
 * Methods that select a group in code save, set and restore this flag around the change. Edit and
 * delete are enabled only while the selected group is not read-only. SetConfiguration has to run
 * before SetQuickSearch, because SetQuickSearch uses the search client that SetConfiguration
 * assigns.
 */
using System;
using MELRERO.Core;
using DevExpress.XtraBars;
using MELRERO.Data.Protect.SmartFilters;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.UI.UserControls;
using DevExpress.Utils;

namespace MELRERO.Protect.Forms.SmartFilter
{
    public sealed partial class SearchBar : STUserControl, ISearchBar
    {
        /// <summary>
        /// When this is false, a selection change still updates the edit and delete buttons through
        /// OnSmartFilterChanged but does not raise SmartFilterChanged.
        /// </summary>
        private bool _raiseSmartFilterChanged = true;

        public SearchBar()
        {
            InitializeComponent();
            bm.AllowCustomization = false;
            bm.AllowQuickCustomization = false;
            bm.AllowShowToolbarsPopup = false;
        }

        public event EventHandler DeleteSmartFilterClick;

        public event EventHandler<GenericEventArgs<SmartFilterGroup>> EditSmartFilterClick;

        public event EventHandler HelpClick;

        public event EventHandler NewSmartFilterClick;

        public event EventHandler ReloadAllClick;

        public event EventHandler<GenericEventArgs<SmartFilterGroup>> SmartFilterChanged;

        protected override void SetResources()
        {
            btnNew.SetImage(SvgImages.Plus);
            btnNew.PaintStyle = BarItemPaintStyle.Standard;
            btnEdit.SetImage(SvgImages.Edit);
            btnEdit.PaintStyle = BarItemPaintStyle.Standard;
            btnDelete.SetImage(SvgImages.XBlue);
            btnDelete.PaintStyle = BarItemPaintStyle.Standard;
            btnReloadAll.SetImage(SvgImages.Refresh);
            // The reload button uses CaptionGlyph so it shows both its icon and the entity caption
            // that SetConfiguration formats; the other buttons use Standard.
            btnReloadAll.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnHelp.SetImage(SvgImages.Help);
            btnHelp.PaintStyle = BarItemPaintStyle.Standard;
        }

        /// <summary>
        /// Refills the combo from filters and then chooses the group to select, matching groups
        /// with an Id of at least 1 by Id and lower Ids by name.
        /// </summary>
        public void BindSmartFilters(IEnumerable<SmartFilterGroup> filters, SmartFilterGroup group)
        {
            Argument.NotNull(filters, "filters");

            repoSmartFilters.BeginUpdate();
            repoSmartFilters.Items.Clear();

            foreach (SmartFilterGroup filter in filters)
            {
                repoSmartFilters.Items.Add(new SmartFilterGroupItem(filter));
            }

            var lastStateValue = _raiseSmartFilterChanged;
            _raiseSmartFilterChanged = false;
            // The first item is selected while the flag is false, so the handler updates the
            // button states without raising SmartFilterChanged; the previous flag is then
            // restored.
            cboSmartFilters.EditValue = repoSmartFilters.Items[0];
            _raiseSmartFilterChanged = lastStateValue;

            repoSmartFilters.EndUpdate();

            // A null group, an empty name, or an Id that is not in filters (which are enumerated a
            // second time here) falls back to the default item through the -1 index.
            if (string.IsNullOrEmpty(group?.Name) || filters.FirstOrDefault(sf => sf.Id == group.Id) == null)
            {
                SelectSmartFilterAtInternal(-1);
                return;
            }

            // Groups with an Id below 1 are matched by display name. If that lookup leaves
            // EditValue unchanged, for example when the match is the first item already set above,
            // no change handler runs, so the event is raised here directly.
            if (group.Id < 1)
            {
                var previousValue = cboSmartFilters.EditValue;
                SelectSmartFilter(group.Name, true);
                if (Equals(previousValue, cboSmartFilters.EditValue))
                {
                    OnSmartFilterChanged(true);
                }

                return;
            }

            // Here the group's Id is known to be in filters, so the Id lookup finds it, and
            // whether the event is raised depends on the current flag.
            SelectSmartFilter(group);
        }

        public void RemoveFilter(SmartFilterGroup group)
        {
            Argument.NotNull(group, "group");

            // Items are matched by Id, not by reference. When no item matches, the combo and its
            // selection are left untouched.
            SmartFilterGroupItem searchFilterToRemove = repoSmartFilters.Items.Cast<SmartFilterGroupItem>()
                .FirstOrDefault(g => g.Group.Id == group.Id);

            if (searchFilterToRemove != null)
            {
                repoSmartFilters.Items.Remove(searchFilterToRemove);
                // After a removal the default item is selected, which also refreshes the edit and
                // delete buttons for that group.
                SelectDefaultSmartFilter();
            }
        }

        /// <summary>
        /// This is null when EditValue is not a SmartFilterGroupItem, for example after the default
        /// lookup found no item marked Default.
        /// </summary>
        public SmartFilterGroup SelectedGroup => (cboSmartFilters.EditValue as SmartFilterGroupItem)?.Group;

        internal void AllowOnlyRefreshButton()
        {
            btnNew.Enabled = false;
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;
            cboSmartFilters.Enabled = false;
            txtSearch.Enabled = false;
            btnReloadAll.Enabled = true;
            btnHelp.Enabled = true;
        }

        /// <summary>
        /// Edit and delete are enabled regardless of the selected group here. OnSmartFilterChanged
        /// sets them from IsReadOnly again on the next selection.
        /// </summary>
        internal void EnableEveryButton()
        {
            btnNew.Enabled = true;
            btnEdit.Enabled = true;
            btnDelete.Enabled = true;
            btnReloadAll.Enabled = true;
            btnHelp.Enabled = true;
            cboSmartFilters.Enabled = true;
            txtSearch.Enabled = true;
        }

        internal SmartFilterGroup SelectDefaultSmartFilterWithoutRaisingEvents()
        {
            // The flag is set back to true afterwards, not to its earlier value.
            _raiseSmartFilterChanged = false;
            SelectDefaultSmartFilter();
            _raiseSmartFilterChanged = true;

            return SelectedGroup;
        }

        internal SmartFilterGroup SelectSmartFilter(string groupName, bool raiseChangeEvent)
        {
            Argument.NotNullOrEmpty(groupName, "groupName");

            var lastStateValue = _raiseSmartFilterChanged;
            _raiseSmartFilterChanged = raiseChangeEvent;

            // The index starts at 0, so a name with no match selects the first item. Entries that
            // are not SmartFilterGroupItem are skipped. Matching ignores case, so "mine" selects
            // an item shown as "Mine".
            int index = 0;
            for (int i = 0; i < repoSmartFilters.Items.Count; i++)
            {
                var groupItem = repoSmartFilters.Items[i] as SmartFilterGroupItem;
                if (groupItem == null)
                {
                    continue;
                }

                if (string.Equals(groupItem.DisplayText, groupName, StringComparison.OrdinalIgnoreCase))
                {
                    index = i;
                    break;
                }
            }

            SelectSmartFilterAtInternal(index);
            _raiseSmartFilterChanged = lastStateValue;
            return SelectedGroup;
        }

        internal void SetConfiguration(SearchBarConfig configuration)
        {
            Argument.NotNull(configuration, nameof(configuration));
            // The entity plural name from the configuration is placed into the localized refresh
            // caption.
            btnReloadAll.Caption = string.Format(CultureInfo.CurrentCulture, FormResources.RefreshAll_1, configuration.Entities);
            repoSearch.AllowAutoApply = true;
            // The delay is converted to whole milliseconds, so the default of one second becomes a
            // FindDelay of 1000.
            repoSearch.FindDelay = (int)configuration.QuickSearchEditDelay.TotalMilliseconds;
            repoSearch.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            repoSearch.Client = configuration.SearchClient;
        }

        internal void SetQuickSearch(string searchText)
        {
            txtSearch.EditValue = searchText;
            // The filter is applied through the client right away instead of waiting for the
            // buffered edit-value change.
            repoSearch.Client.ApplyFindFilter(new CustomSearchInfo(searchText));
        }

        private void BtnDeleteItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteSmartFilterClick?.Invoke(this, EventArgs.Empty);
        }

        private void BtnEditItemClick(object sender, ItemClickEventArgs e)
        {
            // This passes the current SelectedGroup, which can be null when nothing valid is
            // selected.
            EditSmartFilterClick?.Invoke(this, GenericEventArgs.Create(SelectedGroup));
        }

        private void BtnHelpItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the other buttons, help forwards the original sender and ItemClickEventArgs.
            HelpClick?.Invoke(sender, e);
        }

        private void BtnNewItemClick(object sender, ItemClickEventArgs e)
        {
            NewSmartFilterClick?.Invoke(this, EventArgs.Empty);
        }

        private void BtnReloadAllItemClick(object sender, ItemClickEventArgs e)
        {
            ReloadAllClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The designer wires this handler to EditValueChanged, so it runs on every programmatic or
        /// user change of the combo value.
        /// </summary>
        private void CboSmartFiltersSelectedIndexChanged(object sender, EventArgs e)
        {
            OnSmartFilterChanged(_raiseSmartFilterChanged);
        }

        private void OnSmartFilterChanged(bool raise)
        {
            var selectedGroup = SelectedGroup;

            // Prevent exception while binding, otherwise cast will return null
            if (selectedGroup == null)
            {
                return;
            }

            if (raise)
            {
                SmartFilterChanged?.Invoke(this, GenericEventArgs.Create(selectedGroup));
            }

            // Button states are updated even when the event is not raised, so they always follow
            // the selected group.
            btnDelete.Enabled = !selectedGroup.IsReadOnly;
            btnEdit.Enabled = !selectedGroup.IsReadOnly;
        }

        private void SelectDefaultSmartFilter()
        {
            if (repoSmartFilters.Items.Count == 0)
            {
                return;
            }

            // The handler is detached while EditValue is set and OnSmartFilterChanged is called
            // once directly, so the change is handled exactly once with the current flag. The
            // handler is then attached again.
            cboSmartFilters.EditValueChanged -= CboSmartFiltersSelectedIndexChanged;
            // When no item has Default set, EditValue becomes null and OnSmartFilterChanged
            // returns without changing anything.
            SmartFilterGroupItem group = repoSmartFilters.Items.Cast<SmartFilterGroupItem>().FirstOrDefault(g => g.Default);
            cboSmartFilters.EditValue = group;
            OnSmartFilterChanged(_raiseSmartFilterChanged);
            cboSmartFilters.EditValueChanged += CboSmartFiltersSelectedIndexChanged;
        }

        private void SelectSmartFilter(SmartFilterGroup groupToSelect)
        {
            // When no Id matches, index 0 is used, so the first item is selected.
            int index = 0;
            for (int i = 0; i < repoSmartFilters.Items.Count; i++)
            {
                var groupItem = repoSmartFilters.Items[i] as SmartFilterGroupItem;
                if (groupItem == null)
                {
                    continue;
                }

                if (groupItem.Group.Id == groupToSelect.Id)
                {
                    index = i;
                    break;
                }
            }

            SelectSmartFilterAtInternal(index);
        }

        private void SelectSmartFilterAtInternal(int index)
        {
            // The value -1 is a sentinel that means "use the default item". Any other index is
            // assigned directly, and the resulting EditValueChanged runs the handler.
            if (index == -1)
            {
                SelectDefaultSmartFilter();
                return;
            }

            cboSmartFilters.EditValue = repoSmartFilters.Items[index];
        }
    }
}
