/*
 * Static helpers that send package-list actions to shared UI code: exporting only the grid's
 * selected rows through GridExportPresenter, and opening a modal package dialog for an owner
 * window and a package list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class NixPackagesPresenter
    {
        internal static void ExportSelectedPackages(
            NixPackagesForm uxPackages)
        {
            GridExportPresenter.ExportPatches(uxPackages, uxPackages.GridView,
                GridExportType.Selected);
        }
        internal static void ShowAffectedPackagesDialog(
            IWin32Window owner,
            IReadOnlyList<PackageItem> packageItems)
        {
            NixPackagesForm.ShowDialog(owner, packageItems);
        }
    }
}
