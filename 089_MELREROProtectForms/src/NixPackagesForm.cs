/*
 * Shows a modal dialog listing a fixed set of package items in a grid. The static ShowDialog
 * builds the form, and the constructor copies the items into a keyed binding list. Load binds that
 * list to the grid, and the layout step restores saved settings and decides grouping from
 * duplicate names. Once the form is shown, the busy indicator stops and columns are fitted to
 * their content. With rows selected, right-click or the Apps key opens a one-item menu that hands
 * export to the presenter; F1 and the help button open help.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms {
    public sealed partial class NixPackagesForm : STForm {
        /// <summary>
        /// Keys each item by its UniqueId; this list is the only data source bound to the grid.
        /// </summary>
        private readonly ConcurrentFastBindingList<string, PackageItem> _packageItems
            = new ConcurrentFastBindingList<string, PackageItem>(package => package.UniqueId);

        private NixPackagesForm() {
            InitializeComponent();
        }

        private NixPackagesForm(IReadOnlyCollection<PackageItem> packageItems)
            : this() {
            // Runs after InitializeComponent through the chained constructor, so the list is
            // filled before any load step binds or inspects it.
            _packageItems.AddOrUpdateBatch(packageItems, false);
        }

        internal STGridView GridView {
            get { return gvPackages; }
        }

        protected override void LoadLayout() {
            gdPackages.SetDefaultAppearance();
            gdPackages.SetDefaultColumnValues();
            gdPackages.LoadLayout(LayoutConfigurationStore.NixPackageView);

            // Group by package name when any package name occurs more than once so the
            // same package name isn't repeated over and over again (i.e. per platform).

            if(_packageItems.GroupBy(package => package.PackageName).Any(group => group.Count() > 1)) {
                colPackageName.GroupIndex = 0;
            } else {
                colPackageName.GroupIndex = -1;
            }
        }

        protected override Task OnLoadAsync() {
            gdPackages.Bind(_packageItems);

            return Task.CompletedTask;
        }

        protected override Task OnShownAsync() {
            // Passing true here ends the busy state, which stops the indicator and fits the
            // columns to the rows already bound.
            ToggleUIWhileLoading(true);

            return Task.CompletedTask;
        }

        protected override void SaveLayout() {
            gdPackages.SaveLayout();
        }

        protected override void SetResources() {
            colNotificationsName.FieldName = nameof(PackageItem.NotificationNames);
            colPlatformName.FieldName = nameof(PackageItem.PlatformName);
            colPackageName.FieldName = nameof(PackageItem.PackageName);
            colPatchName.FieldName = nameof(PackageItem.PatchName);
            colDistributionName.FieldName = nameof(PackageItem.SourceContentName);
            colArchitecture.FieldName = nameof(PackageItem.Architecture);
            colPackageVersion.FieldName = nameof(PackageItem.PackageVersion);
            colPackageUpdated.FieldName = nameof(PackageItem.PackageUpdated);

            btnHelp.SetImage(SvgImages.Help);
        }

        protected override void ToggleUIWhileLoading(bool enabled) {
            if(enabled) {
                StopBusyIndicator();

                // Fitting happens only on the enabled path, so widths follow the loaded data.
                gvPackages.BestFitColumns();
            } else {
                StartBusyIndicator();
            }
        }

        internal static void ShowDialog(IWin32Window owner, IReadOnlyCollection<PackageItem> packageItems) {
            Argument.NotNull(packageItems, nameof(packageItems));

            // The using block disposes the form as soon as the modal dialog returns.
            using(var form = new NixPackagesForm(packageItems)) {
                form.ShowDialog(owner);
            }
        }

        private void BtnCloseClick(object sender, System.EventArgs e) {
            Close();
        }

        private void BtnHelpClick(object sender, System.EventArgs e) {
            HelpController.ShowHelp(805);
        }

        private void GdPackagesKeyUp(object sender, KeyEventArgs e) {
            if(e.KeyData == Keys.Apps) {
                // With no row selected, no menu opens, so the export item never runs on an empty
                // selection.
                if(GetSelectedPackageItems().Count == 0) {
                    return;
                }

                // The menu opens at the mouse cursor even when it is opened from the keyboard.
                cmPackages.ShowPopup(MousePosition);
            }
        }

        private void GdPackagesMouseUp(object sender, MouseEventArgs e) {
            if(e.Button == MouseButtons.Right) {
                if(GetSelectedPackageItems().Count == 0) {
                    return;
                }

                cmPackages.ShowPopup(MousePosition);
            }
        }

        private IReadOnlyCollection<PackageItem> GetSelectedPackageItems() {
            return gdPackages.GetSelectedEntities<string, PackageItem>();
        }

        private void MiExportSelected(object sender, ItemClickEventArgs e) {
            // Hands the whole form to the presenter, not the selected items.
            NixPackagesPresenter.ExportSelectedPackages(this);
        }

        private void PackagesFormKeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.F1) {
                HelpController.ShowHelp(805);
            }
        }
    }
}
