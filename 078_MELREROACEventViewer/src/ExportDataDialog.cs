/*
 * Exports the event grid to a CSV file with either the columns currently shown or all columns.
 * Clicking Export asks for a file name and saves the view layout. It then shows every column if
 * that option is chosen, writes the CSV as displayed, restores the layout and closes with OK.
 */
using System;
using System.Windows.Forms;

using DevExpress.Export;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

using MELRERO.AC.EventViewer.Properties;
using MELRERO.UI.UserControls;

// ReSharper disable LocalizableElement
// ReSharper disable:SuggestBaseTypeForParameter

namespace MELRERO.AC.EventViewer
{
    internal sealed partial class ExportDataDialog : STForm
    {
        private readonly STGrid _gdEvents;
        private readonly STGridView _gvEvents;

        internal ExportDataDialog(STGrid gdEvents, STGridView gvEvents)
        {
            InitializeComponent();

            _gdEvents = gdEvents;
            _gvEvents = gvEvents;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (IsActuallyDesignMode())
            {
                return;
            }

            btnExport.Click += BtnOkClick;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            Export();
        }

        private void DoExport(string filename)
        {
            // WYSIWYG writes the grid as it is displayed, so the columns visible at this moment
            // decide what lands in the file.
            var exportOptions = new CsvExportOptionsEx
            {
                ExportType = ExportType.WYSIWYG
            };

            _gdEvents.ExportToCsv(filename, exportOptions);
        }

        private void Export()
        {
            using (var saveFile = new SaveFileDialog())
            {
                saveFile.Filter = Resources.SaveFileDialogFilterCsvFiles.GetFilterItem("*.csv");
                var dialogResult = saveFile.ShowDialog();

                // Cancelling the file chooser leaves this dialog open with no result set.
                if (dialogResult != DialogResult.OK)
                    return;
                using (var stream = new System.IO.MemoryStream())
                {
                    _gdEvents.FocusedView.SaveLayoutToStream(stream);
                    // The rewind lets the later restore read the saved layout from its start.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);

                    // BeginUpdate batches the visibility changes into one redraw at EndUpdate,
                    // which the finally block guarantees.
                    _gvEvents.BeginUpdate();
                    try
                    {
                        if (rbExportAllColumns.Checked)
                        {
                            foreach (GridColumn column in _gvEvents.Columns)
                            {
                                column.Visible = true;
                            }
                        }

                        DoExport(saveFile.FileName);

                    }
                    finally
                    {
                        _gvEvents.EndUpdate();
                    }


                    // The saved layout puts the on-screen columns back to what the user had before
                    // the export.
                    _gdEvents.FocusedView.RestoreLayoutFromStream(stream);
                    stream.Seek(0, System.IO.SeekOrigin.Begin);

                    DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
