/*
 * Enumerates grid export options as integers counting up from None = 0, plus two alias names.
 */
namespace MELRERO.UI.UserControls
{
    public enum GridExportType
    {
        None,
        Selected,
        Visible,
        All,
        Csv,
        Excel,
        FilteredAuditMachines,
        Operation,
        SelectedRow,
        Step,
        /// <summary>
        /// Aliases share values, so SelectedRows equals Selected and ViewableRows equals Visible.
        /// </summary>
        SelectedRows = Selected,
        ViewableRows = Visible
    }
}
