/*
 * Exports grids to CSV through STGridView.ExportCsv, with one method per kind of grid. Each method
 * passes the owner window, the grid and the caller's export type straight through and adds only
 * the FormResources string for that grid, so callers pick the method that matches their view.
 * ExportTracker also has an overload that exports a given list of TrackerItem entries instead of
 * taking an export type.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MELRERO.UI.UserControls;
using MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment;

namespace MELRERO.Protect.Forms
{
	/// <summary>
	/// Holds no state; every method is a one-line forward that needs only an owner window and an
	/// STGridView.
	/// </summary>
	internal static class GridExportPresenter
	{
        /// <summary>
        /// Owner, grid and export type go to ExportCsv unchanged; only the resource string differs
        /// between these methods.
        /// </summary>
        internal static void ExportCredentialUsages(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveCredentialUsages);
        }
		internal static void ExportHardwareAssets(IWin32Window owner, STGridView grid, GridExportType gridExportType)
		{
			STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveHardwareAssetView);
        }

		internal static void ExportMachines(IWin32Window owner, STGridView grid, GridExportType gridExportType)
		{
			STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveMachineView);
		}
		internal static void ExportOperations(IWin32Window owner, STGridView grid, GridExportType gridExportType)
		{
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveOperationLogs);
		}
        internal static void ExportPatches(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SavePatchView);
        }
        internal static void ExportPowerStatusMachines(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SavePowerStatusScanView);
        }
		internal static void ExportResolutionResultMachines(IWin32Window owner, STGridView grid, GridExportType gridExportType)
		{
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveResultView);
		}
        internal static void ExportScheduledConsoleTasks(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveScheduledConsoleTasks);
        }

        internal static void ExportScriptResults(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveScriptResults);
        }

        internal static void ExportSoftwareAssets(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveSoftwareAssetView);
        }
        /// <summary>
        /// Shares its resource string with the list overload below, so both tracker exports use the
        /// same text.
        /// </summary>
        internal static void ExportTracker(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveTheCurrentView);
        }

        /// <summary>
        /// Passes the errors list to the generic ExportCsv in place of an export type, with long
        /// and TrackerItem as type arguments and a fixed true flag.
        /// </summary>
        internal static void ExportTracker(IWin32Window owner, STGridView grid, IReadOnlyList<TrackerItem> errors)
        {
            STGridView.ExportCsv<long, TrackerItem>(owner, errors, true, grid, FormResources.SaveTheCurrentView);
        }

        /// <summary>
        /// Like the others, this adds only its own resource string.
        /// </summary>
        internal static void ExportUnscannedMachines(IWin32Window owner, STGridView grid, GridExportType gridExportType)
        {
            STGridView.ExportCsv(owner, grid, gridExportType, FormResources.SaveUnscannedMachineView);
        }
    }
}
