/*
 * Lets the user choose which IAVA items a report covers and reports whether the choice is usable.
 * On load it fetches an IavaModel, wraps each item in an IavaViewItem and binds the list to the
 * grid. Ticking Include cells, Select All and Deselect All each re-check whether any item is
 * included. That result enables or disables chkLatestResultsOnly and is raised through ValidInput.
 * The host reads Title, SortByIavaId, UseAggregateQuery and SelectCheckedItems. The sort checkbox
 * is restored from Configuration on load and written back on Dispose.
 */
using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect;
using MELRERO.ReportEngine;
using MELRERO.Services.Interfaces.Console;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Reports
{
    internal sealed partial class IavaReportFilterCriteria : STUserControl
    {
        #region Fields

        /// <summary>
        /// Assigned only outside design mode, so it can be null; Dispose guards it with the
        /// null-conditional call.
        /// </summary>
        private readonly GridViewMultipleEditEventHandling _multipleEditHandling;
        /// <summary>
        /// Keyed by UniqueId and empty until IavaDataLoaded replaces it, so before loading
        /// ValidSelection returns false and SelectCheckedItems returns an empty array.
        /// </summary>
        private ConcurrentFastBindingList<string, IavaViewItem> _items = new ConcurrentFastBindingList<string, IavaViewItem>(f => f.UniqueId);

        #endregion

        #region Constructors

        public IavaReportFilterCriteria()
        {
            InitializeComponent();

            if (!IsActuallyDesignMode())
            {
                _multipleEditHandling = new GridViewMultipleEditEventHandling(gv);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Carries true while at least one item is included and false otherwise; it fires after
        /// every Select All, Deselect All or checkbox edit.
        /// </summary>
        public event EventHandler<GenericEventArgs<bool>> ValidInput;

        #endregion

        #region Properties

        internal bool SortByIavaId => chkSort.Checked;

        internal string Title => txtTitle.Text;

        internal bool UseAggregateQuery => chkLatestResultsOnly.Checked;

        #endregion

        #region Methods

        protected override async Task OnLoadAsync()
        {
            using (new WaitCursor())
            {
                SetGridAppearance();
                // ConfigureAwait(true) resumes on the UI thread, which IavaDataLoaded needs
                // because it binds the grid and sets the title box.
                IavaModel iavaModel = await CatalogDataController.FindIavaModelAsync(StateEventAggregator.Default, CancellationToken.None)
                                                                 .ConfigureAwait(true);
                IavaDataLoaded(iavaModel);
                chkSort.Checked = Configuration.Protect.SortByIavaId;
                // Runs BtnDeselectAllItemClick, so every item starts excluded and ValidInput
                // reports false once loading finishes.
                btnDeselectAll.PerformClick();
            }
        }

        protected override void SetResources()
        {
            colInclude.FieldName = "Include";
            colIavaId.FieldName = "IavaId";
            colBulletinId.FieldName = "Bulletin";
            colKB.FieldName = "KB";
        }

        internal void RaiseValidation()
        {
            SetActionButtonEnabled(ValidSelection());
        }

        internal IReadOnlyList<IavaItem> SelectCheckedItems()
        {
            return _items.Where(i => i.Include)
                         .Select(d => d.Item)
                         .ToArray();
        }

        internal void SetIavaSortCheckboxState(ManualReportDefinition reportDefinition)
        {
            // The sort option is hidden for the IavaByIp and IavaByComputerName reports and shown
            // for every other report id.
            lcSort.SetVisibility(reportDefinition.Id != ReportId.IavaByIp && reportDefinition.Id != ReportId.IavaByComputerName);
        }

        internal bool ValidSelection()
        {
            return _items.Any(i => i.Include);
        }

        private void BtnDeselectAllItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                foreach (IavaViewItem item in _items)
                {
                    item.Include = false;
                }

                gdPatches.RefreshDataSource();
                OnCheckChanged();
            }
        }

        private void BtnHelpItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.FiltersPatch);
        }

        private void BtnSelectAllItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                foreach (IavaViewItem item in _items)
                {
                    item.Include = true;
                }

                gdPatches.RefreshDataSource();
                OnCheckChanged();
            }
        }

        private void IavaDataLoaded(IavaModel iavaModel)
        {
            // Replaces the field outright rather than filling the old list, so the grid has to be
            // rebound to the new instance on the next line.
            _items = iavaModel.Items.Select(f => new IavaViewItem(f))
                              .ToBindingList<string, IavaViewItem>();
            gdPatches.DataSource = _items;
            gdPatches.Select();
            // A default title is written only when the box is empty, formatted as the abbreviated
            // month and four-digit year in the current culture; the box accepts at most 30
            // characters.
            if (txtTitle.Text.Length == 0)
            {
                txtTitle.Text = string.Format(CultureInfo.CurrentCulture, FormResources.IavaReportX, DateTime.Now.ToString("MMM yyyy", DateTimeFormatInfo.CurrentInfo));
            }
        }

        private void OnCheckChanged()
        {
            SetActionButtonEnabled(ValidSelection());
        }

        private void OnValidInput(bool enable)
        {
            ValidInput?.Invoke(this, GenericEventArgs.Create(enable));
        }

        private void RepoCheckEditValueChanged(object sender, EventArgs e)
        {
            // Commits the in-cell checkbox value to the bound IavaViewItem first; otherwise
            // ValidSelection would read Include before the user's latest tick was applied.
            gv.PostEditor();
            RaiseValidation();
        }

        private void SetActionButtonEnabled(bool enable)
        {
            // The latest-results option can be used only while the selection is valid, and stays
            // in step with the ValidInput argument.
            chkLatestResultsOnly.Enabled = enable;
            OnValidInput(enable);
        }

        private void SetGridAppearance()
        {
            gv.BeginUpdate();
            gv.OptionsView.BeginUpdate();
            gv.OptionsView.ColumnAutoWidth = true;
            gv.OptionsView.RowAutoHeight = true;
            gv.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gv.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            gv.OptionsView.EndUpdate();
            gv.OptionsBehavior.AllowPixelScrolling = DevExpress.Utils.DefaultBoolean.True;
            gv.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            // The sort choice is saved on every Dispose call, whatever the value of disposing,
            // before any components are released.
            Configuration.Protect.SortByIavaId = chkSort.Checked;
            _multipleEditHandling?.Dispose();

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
