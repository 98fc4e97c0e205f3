/*
 * Lists catalog items in a grid, shows the properties of a single selected item in the details
 * group, and lets the user import, approve, disapprove and delete items. LoadLayout binds the grid
 * to _scripts, and OnShownAsync passes LoadingAllScriptsAsync to the presenter's update check so
 * that it can fill that list. The toolbar buttons forward to the context-menu items, so both
 * routes share one set of handlers. Every selection change and every approve or disapprove
 * recomputes which actions are enabled and rebuilds the details panel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.Core;
using MELRERO.Data.Services;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.CalmeRios
{
    public sealed partial class CalmeRioCatalogManager : STForm
    {
        /// <summary>
        /// Set only by the internal constructor and used only by the import handler; the other
        /// actions call static presenter methods.
        /// </summary>
        private readonly CalmeRioCatalogManagerPresenter _presenter;

        /// <summary>
        /// Chains to the parameterless constructor first, so _scripts and the designer components
        /// exist before the presenter is stored.
        /// </summary>
        internal CalmeRioCatalogManager(CalmeRioCatalogManagerPresenter presenter)
            : this()
        {
            presenter.NotNull(nameof(presenter));

            _presenter = presenter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalmeRioCatalogManager"/> class.
        /// </summary>
        public CalmeRioCatalogManager()
        {
            // Keyed by UniqueId, so FastFind and the batch add, update and remove calls locate
            // items by that id rather than by reference.
            _scripts = new ConcurrentFastBindingList<int, CalmeRioItem>(f => f.UniqueId);

            InitializeComponent();

            ShowIcon = false;
        }

        private readonly ConcurrentFastBindingList<int, CalmeRioItem> _scripts;

        /// <inheritdoc />
        protected override void LoadLayout()
        {
            gdScripts.SetDefaultAppearance();

            gdScripts.SetDefaultColumnValues();

            gdScripts.LoadLayout(LayoutConfigurationStore.CalmeRiosCatalogManagerScripts);

            // These are set after the saved layout loads, so they override any stored sort order:
            // category first, then name, which reverses the designer's order.
            colName.SortIndex = 1;
            colCategory.SortIndex = 0;

            // Binding comes last so the grid applies the layout and defaults before rows arrive.
            gdScripts.Bind(_scripts);
        }

        /// <inheritdoc />
        protected override Task OnLoadAsync()
        {
            // The handlers are attached here rather than in the designer, so they only fire once
            // the form is loading.
            gvScripts.SelectionChanged += CalmeRioSelectionChanged;
            gdScripts.KeyUp += CalmeRiosKeyUp;
            gdScripts.MouseUp += CalmeRiosMouseUp;

            // lower entry search delay for search control (txtSearchValue).
            txtSearchValue.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            // The cast drops any fractional seconds; for example, a delay of 1.5 seconds becomes
            // 1.
            txtSearchValue.FindDelay = (int)SmartFilter.SearchBarConfig.QuickSearchEditDefaultDelay.TotalSeconds;

            return Task.CompletedTask;
        }

        /// <inheritdoc />
        protected override Task OnShownAsync()
        {
            // The presenter decides whether LoadingAllScriptsAsync runs, so the grid may stay
            // empty until it does.
            return CalmeRioCatalogManagerPresenter.CheckForUpdatesAsync(this, LoadingAllScriptsAsync);
        }

        /// <inheritdoc />
        protected override void SaveLayout()
        {
            gdScripts.SaveLayout();
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            btnImportScripts.SetImage(SvgImages.PowerShell);
            btnScriptsApprove.SetImage(SvgImages.CheckGreenCircle);
            miApprove.SetImage(SvgImages.CheckGreenCircle);
            btnScriptsDisapprove.SetImage(SvgImages.XRed);
            miDisapprove.SetImage(SvgImages.XRed);
            btnScriptsDelete.SetImage(SvgImages.Delete);
            miDelete.SetImage(SvgImages.Delete);

            btnHelp.SetImage(SvgImages.Help);

            SetLicenseStates();

            GetHelpProvider().Register(this, HelpTopicIds.CalmeRios);

            SetColumnFieldNames();
        }

        /// <inheritdoc />
        protected override void SetWindowSizeAndLocation()
        {
            // Reads Owner directly, so the form must be shown with an owner.
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 95);
        }

        /// <summary>
        /// Adds one bold caption and value row to grpDetails. The layout item's name is the caption
        /// text, colon included. If adding fails, the new label is disposed before the exception is
        /// rethrown, so it is not left orphaned.
        /// </summary>
        private void AddProperty(string property, string? value)
        {
            STLabel? label = null;

            try
            {
                label = new STLabel()
                {
                    AutoSizeMode = LabelAutoSizeMode.Vertical,
                    Text = value
                };

                LayoutControlItem lci = grpDetails.AddItem(property, label);
                lci.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
                lci.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
                lci.Name = property;
            }
            catch (Exception)
            {
                label?.Dispose();

                throw;
            }
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnHelpItemClick(object sender, ItemClickEventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.CalmeRios);
        }

        /// <summary>
        /// Replaces any listed item that has the same UniqueId with its imported copy. When the
        /// replaced copy was approved, the new copy is approved again. For example, importing ids 5
        /// and 7, where 5 was listed and approved, replaces and re-approves 5 and simply adds 7.
        /// </summary>
        private async void BtnImportScriptsClick(object sender, ItemClickEventArgs e)
        {
            var importedScripts = await _presenter.ImportScriptsAsync(this)
                                                  .ConfigureAwait(true);

            if (importedScripts.Count == 0)
                return;

            var approvedScripts = new List<CalmeRioItem>();
            foreach (var script in importedScripts)
            {
                // The old entry is removed before the new one is added, so the keyed list never
                // holds two items with one id.
                var existing = _scripts.FastFind(script.UniqueId);
                if (existing != null)
                {
                    _scripts.Remove(existing);

                    if (existing.IsApproved)
                        approvedScripts.Add(script);
                }

                _scripts.Add(script);
            }

            if (approvedScripts.Count > 0)
            {
                await CalmeRioCatalogManagerPresenter.ApproveAsync(approvedScripts)
                                                     .ConfigureAwait(true);
            }

            // ReSharper disable once PossibleNullReferenceException
            txtSearchValue0.EditValue = string.Empty;

            // Columns are best-fitted only when there are rows to measure.
            if (_scripts.Count > 0)
                gdScripts.BestFitColumns();
        }

        /// <summary>
        /// Each toolbar button triggers its matching menu item, so approve, disapprove and delete
        /// logic lives only in the Mi handlers.
        /// </summary>
        private void BtnScriptsApproveItemClick(object sender, ItemClickEventArgs e)
        {
            miApprove.PerformClick();
        }

        private void BtnScriptsDeleteItemClick(object sender, ItemClickEventArgs e)
        {
            miDelete.PerformClick();
        }

        private void BtnScriptsDisapproveItemClick(object sender, ItemClickEventArgs e)
        {
            miDisapprove.PerformClick();
        }

        /// <summary>
        /// Clears the labels from the previous selection, then adds one row per public property
        /// with the caption "Key:". BeginUpdate and EndUpdate batch the layout work into a single
        /// relayout.
        /// </summary>
        private void DisplayScriptData(CalmeRioItem script)
        {
            pnlScriptsCatalog.BeginUpdate();

            grpDetails.DisposeAndClearChildrenOfType<STLabel>();

            foreach (var property in script.SelectPublicProperties())
            {
                AddProperty(string.Format(CultureInfo.CurrentCulture, "{0}:", property.Key),
                    property.Value);
            }

            pnlScriptsCatalog.EndUpdate();
        }

        private IReadOnlyCollection<CalmeRioItem> GetSelectedScripts()
        {
            return gdScripts.GetSelectedEntities<int, CalmeRioItem>();
        }

        private void CalmeRioSelectionChanged(object? sender, EventArgs e)
        {
            SelectionChangedInternal();
        }

        private void CalmeRiosKeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Apps is the keyboard context-menu key, so the keyboard opens the same menu as a
            // right click.
            if (e.KeyData == Keys.Apps)
            {
                SetScriptMenuStateAndShow();
            }
        }

        private void CalmeRiosMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetScriptMenuStateAndShow();
            }
        }

        /// <summary>
        /// Fetches every item without cancellation and merges the results into the bound list by
        /// UniqueId.
        /// </summary>
        private async Task LoadingAllScriptsAsync()
        {
            var allScripts = await CalmeRioController.FindAllAsync(CancellationToken.None)
                                                     .ConfigureAwait(true);

            _scripts.AddOrUpdateBatch(allScripts, true);

            if (_scripts.Count > 0)
                gdScripts.BestFitColumns();
        }

        private async void MiScriptsApproveClick(object sender, ItemClickEventArgs e)
        {
            // The approval state has changed, so the enabled actions and the details panel are
            // recomputed afterward.
            await CalmeRioCatalogManagerPresenter.ApproveAsync(GetSelectedScripts())
                                                 .ConfigureAwait(true);
            SelectionChangedInternal();
        }

        private async void MiScriptsDeleteClick(object sender, ItemClickEventArgs e)
        {
            // Only the items the presenter reports as deleted leave the list; if it returns none,
            // the list is unchanged.
            var deletedScripts = await CalmeRioCatalogManagerPresenter.DeleteScriptsAsync(this, GetSelectedScripts())
                                                                      .ConfigureAwait(true);
            if (deletedScripts.Count > 0)
            {
                _scripts.RemoveItemsBatch(deletedScripts);
            }
        }

        private async void MiScriptsDisapproveClick(object sender, ItemClickEventArgs e)
        {
            await CalmeRioCatalogManagerPresenter.DisapproveAsync(this, GetSelectedScripts())
                                                 .ConfigureAwait(true);
            SelectionChangedInternal();
        }

        /// <summary>
        /// Toolbar states are set from the current selection. The details group shows data only
        /// when exactly one row is selected; zero or several rows leave it empty.
        /// </summary>
        private void SelectionChangedInternal()
        {
            var selectedScripts = GetSelectedScripts();
            btnScriptsApprove.Enabled = ShouldEnableApprove(selectedScripts);
            btnScriptsDisapprove.Enabled = ShouldEnableDisapprove(selectedScripts);
            btnScriptsDelete.Enabled = ShouldEnableDelete(selectedScripts);

            Send(() =>
            {
                if (selectedScripts.Count != 1)
                {
                    pnlScriptsCatalog.BeginUpdate();
                    grpDetails.DisposeAndClearChildrenOfType<STLabel>();
                    pnlScriptsCatalog.EndUpdate();
                    return;
                }

                DisplayScriptData(selectedScripts.First());
            });
        }

        private void SetColumnFieldNames()
        {
            colCategory.FieldName = nameof(CalmeRioItem.Category);
            colName.FieldName = nameof(CalmeRioItem.Name);
            colVersion.FieldName = nameof(CalmeRioItem.Version);
            colAuthor.FieldName = nameof(CalmeRioItem.Author);
            colImported.FieldName = nameof(CalmeRioItem.Imported);
            colTargetType.FieldName = nameof(CalmeRioItem.TargetType);
            colApproved.FieldName = nameof(CalmeRioItem.Approved);
        }

        private void SetLicenseStates()
        {
            btnImportScripts.SetVisibility(true);
        }

        private void SetScriptMenuStateAndShow()
        {
            // No menu appears when nothing is selected. Otherwise the menu items get the same
            // rules as the toolbar, and the popup opens at the mouse position even when the
            // keyboard opened it.
            var selected = GetSelectedScripts();
            if (selected.Count == 0)
            {
                return;
            }

            miApprove.Enabled = ShouldEnableApprove(selected);
            miDisapprove.Enabled = ShouldEnableDisapprove(selected);
            miDelete.Enabled = ShouldEnableDelete(selected);

            cmScripts.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Enabled when at least one selected item is not yet approved and at least one selected
        /// item allows approving; these two can be different items. For example, {A approved and
        /// allowed, B unapproved and not allowed} enables the action.
        /// </summary>
        private static bool ShouldEnableApprove(IReadOnlyCollection<CalmeRioItem> selected)
        {
            if (selected.Count == 0)
                return false;

            if (selected.All(script => script.IsApproved))
                return false;

            return selected.Any(script => script.AllowedToApprove);
        }

        /// <summary>
        /// Enabled when any selected item allows deletion, even if others do not.
        /// </summary>
        private static bool ShouldEnableDelete(IReadOnlyCollection<CalmeRioItem> selected)
        {
            if (selected.Count == 0)
                return false;

            return selected.Any(script => script.AllowedToDelete);
        }

        /// <summary>
        /// Enabled only when every selected item is approved and at least one of them allows
        /// disapproving; a single unapproved item in the selection disables it.
        /// </summary>
        private static bool ShouldEnableDisapprove(IReadOnlyCollection<CalmeRioItem> selected)
        {
            if (selected.Count == 0)
                return false;

            if (selected.Any(script => !script.IsApproved))
                return false;

            return selected.Any(script => script.AllowedToDisapprove);
        }
    }
}
