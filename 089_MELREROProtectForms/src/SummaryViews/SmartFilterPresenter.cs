/*
 * Keeps the saved smart filters of one group type plus a current filter, and keeps a search bar's
 * filter list in step with them through published change messages. CreateAsync loads the saved
 * filters off the calling thread and then builds the presenter, which subscribes to
 * SmartFiltersChangedMessage at once. Editing and deleting do not rebind the search bar directly.
 * Instead they publish a message, and Receive, for a matching group type, reloads the list from
 * SmartFilterController and rebinds the search bar carried in the message according to its
 * operation. Dispose or StopListening ends the subscription.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.WinExplorer;
    using DevExpress.XtraGrid.Views.Card;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Layout;
    using DevExpress.XtraLayout;
    using DevExpress.XtraCharts;
    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Core.Messaging;
    using MELRERO.Data;
    using MELRERO.Data.Protect.SmartFilters;
    using MELRERO.UI.Controllers.SmartFilters;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;
    using MELRERO.UI.BrandingResources;
    using AM.Controls;

    internal sealed class SmartFilterPresenter : MELRERO.Core.Messaging.IListener<SmartFiltersChangedMessage>, System.IDisposable
    {
        /// <summary>
        /// Only messages whose FilterGroupType equals this value trigger a refresh, and it is also
        /// the type reloaded from the controller.
        /// </summary>
        private readonly MELRERO.Data.Protect.SmartFilters.GroupType _groupType;

        /// <summary>
        /// This list is changed in place: a refresh clears and refills it and RemoveFilter removes
        /// from it, while SavedFilters and the filter builder get it through read-only wrappers.
        /// </summary>
        private readonly System.Collections.Generic.IList<MELRERO.Data.Protect.SmartFilters.SmartFilterGroup> _smartFilters;

        /// <summary>
        /// This starts as a new SmartFilterGroup of the presenter's type, so it is not null before
        /// any edit or selection. Execute refreshes select it in the search bar.
        /// </summary>
        private MELRERO.Data.Protect.SmartFilters.SmartFilterGroup _currentSmartFilter;

        internal SmartFilterPresenter(MELRERO.Data.Protect.SmartFilters.GroupType groupType, System.Collections.Generic.IList<MELRERO.Data.Protect.SmartFilters.SmartFilterGroup> smartFilters)
        {
            this._groupType = groupType;
            this._currentSmartFilter = new MELRERO.Data.Protect.SmartFilters.SmartFilterGroup(groupType);
            this._smartFilters = smartFilters;
            // Subscribing here means the presenter receives messages as soon as it exists,
            // including the ones it publishes itself, until StopListening or Dispose is called.
            StateEventAggregator.Subscribe<SmartFiltersChangedMessage>(this);
        }

        internal MELRERO.Data.Protect.SmartFilters.SmartFilterGroup CurrentSmartFilter
        {
            get
            {
                return _currentSmartFilter;
            }
        }

        internal System.Collections.Generic.IReadOnlyList<MELRERO.Data.Protect.SmartFilters.SmartFilterGroup> SavedFilters
        {
            get
            {
                return _smartFilters.AsReadOnlyList();
            }
        }

        public void Dispose()
        {
            this.StopListening();
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<SmartFiltersChangedMessage>(this);
        }

        /// <summary>
        /// Because this is async void, the publisher does not wait for the reload and gets no
        /// exception from it. ConfigureAwait(true) resumes on the captured context, so the
        /// search-bar binding runs there.
        /// </summary>
        public async void Receive(SmartFiltersChangedMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            if (receivedEvent.FilterGroupType == _groupType)
            {
                await this.RefreshSmartFiltersAsync(receivedEvent.Group, receivedEvent.SearchBar, receivedEvent.Operation).ConfigureAwait(true);
            }
        }

        internal static System.Threading.Tasks.Task<SmartFilterPresenter> CreateAsync(MELRERO.Data.Protect.SmartFilters.GroupType groupType)
        {
            return ThreadingExtensions.RunOnDefaultAsync(async () =>
            {
                // ConfigureAwait(false) is used because no search bar is touched here, so the
                // continuation may run on any thread.
                IList<SmartFilterGroup> smartFilters = await SmartFilterController.FindAllSmartFiltersByTypeAsync(groupType).ConfigureAwait(false);
                return new SmartFilterPresenter(groupType, smartFilters);
            });
        }

        internal async System.Threading.Tasks.Task DeleteSmartFilterPromptAsync(System.Windows.Forms.IWin32Window owner, MELRERO.Protect.Forms.SmartFilter.ISearchBar searchBar, System.Threading.CancellationToken cancellationToken)
        {
            SmartFilterGroup currentFilter = searchBar.SelectedGroup;
            // Nothing happens when the search bar has no selected group or when the user gives any
            // answer other than Yes.
            if (currentFilter != null && STMessageBox.ShowDeleteQuestion(owner, string.Format(CultureInfo.CurrentCulture, FormResources.DeleteSmartFilterPrompt_1, currentFilter.Name), FormResources.DeleteSmartFilterTitle) == System.Windows.Forms.DialogResult.Yes)
            {
                // The store delete is awaited before the local list changes, so if it throws,
                // neither the list nor the search bar is altered.
                await SmartFilterController.DeleteAsync(currentFilter, cancellationToken).ConfigureAwait(true);
                // This publishes a Delete message, so Receive will reload the list and rebind it
                // with no selection.
                this.RemoveFilter(currentFilter, searchBar);
                searchBar.RemoveFilter(currentFilter);
            }
        }

        internal void EditSmartFilter(System.Windows.Forms.IWin32Window owner, MELRERO.Data.Protect.SmartFilters.SmartFilterGroup group, MELRERO.Protect.Forms.SmartFilter.ISearchBar searchBar, MELRERO.Protect.Forms.SmartFilter.FilterBuilderMode mode, System.Collections.Generic.IReadOnlyCollection<MELRERO.UI.UserControls.ColumnDescriptor> columns)
        {
            using (MELRERO.Protect.Forms.SmartFilter.FilterBuilder filterBuilder = new MELRERO.Protect.Forms.SmartFilter.FilterBuilder(group, _smartFilters.AsReadOnlyCollection(), mode, columns))
            {
                // Any dialog result other than Cancel counts as accepted. The builder's Group then
                // becomes current, and an AddEdit message makes the refresh select that group.
                if (filterBuilder.ShowDialog(owner) != System.Windows.Forms.DialogResult.Cancel)
                {
                    _currentSmartFilter = filterBuilder.Group;
                    NotifySmartFiltersChanged(filterBuilder.Group, searchBar);
                }
            }
        }

        /// <summary>
        /// Convenience overload that always publishes with the AddEdit operation.
        /// </summary>
        internal static void NotifySmartFiltersChanged(MELRERO.Data.Protect.SmartFilters.SmartFilterGroup group, MELRERO.Protect.Forms.SmartFilter.ISearchBar searchBar)
        {
            NotifySmartFiltersChanged(group, searchBar, MELRERO.UI.Controllers.Operation.AddEdit);
        }

        internal async Task RefreshSmartFiltersAsync(SmartFilterGroup group, MELRERO.Protect.Forms.SmartFilter.ISearchBar searchBar, MELRERO.UI.Controllers.Operation operation)
        {
            Trace.Verbose("{0} loading {1}", this.GetType().Name, _groupType);
            // The list is cleared before the await, so it stays empty until the reload completes.
            // The reload fully replaces local contents, so the list ends up matching whatever the
            // store returns.
            _smartFilters.Clear();
            IList<SmartFilterGroup> smartFilter = await SmartFilterController.FindAllSmartFiltersByTypeAsync(_groupType).ConfigureAwait(true);
            foreach (SmartFilterGroup filter in smartFilter)
            {
                _smartFilters.Add(filter);
            }

            // Delete binds with no selection, AddEdit selects the group from the message, and
            // Execute selects the current filter. Any other operation reloads the list but leaves
            // the search bar unbound.
            switch (operation)
            {
                case MELRERO.UI.Controllers.Operation.Delete:
                    searchBar.BindSmartFilters(_smartFilters);
                    break;
                case MELRERO.UI.Controllers.Operation.AddEdit:
                    searchBar.BindSmartFilters(_smartFilters, group);
                    break;
                case MELRERO.UI.Controllers.Operation.Execute:
                    searchBar.BindSmartFilters(_smartFilters, _currentSmartFilter);
                    break;
                default:
                    break;
            }
        }

        internal void RemoveFilter(SmartFilterGroup group, MELRERO.Protect.Forms.SmartFilter.ISearchBar searchBar)
        {
            _smartFilters.Remove(group);
            NotifySmartFiltersChanged(group, searchBar, MELRERO.UI.Controllers.Operation.Delete);
        }

        internal void SetCurrentSmartFilter(SmartFilterGroup smartFilter)
        {
            // Null is rejected, which keeps CurrentSmartFilter non-null along this path.
            Argument.NotNull(smartFilter, nameof(smartFilter));
            _currentSmartFilter = smartFilter;
        }

        private static void NotifySmartFiltersChanged(SmartFilterGroup group, MELRERO.Protect.Forms.SmartFilter.ISearchBar searchBar, MELRERO.UI.Controllers.Operation operation)
        {
            // Presenters subscribed for the same group type react to this message in Receive.
            StateEventAggregator.Publish(new SmartFiltersChangedMessage(group, searchBar, operation));
        }
    }
}
