/*
 * Lets the user export one in-memory report result to PDF, Excel, TSV, CSV or XML through a
 * save-file prompt. The constructor fills every option combo and selects its first entry. The
 * export-format combo's handler shows the Excel options group only while Excel is chosen. On
 * Export, BtnExportClick routes by format: PDF goes through the result's own writer, Excel copies
 * the on-screen options into a shared XlsExport and renders on a thread-pool thread behind a wait
 * form, and the text formats go to ReportRunner.Export. The dialog closes after every export
 * attempt, whether it succeeded or not.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;

using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.Export.Excel.Section;
using GrapeCity.SpreadBuilder;

using RE = GrapeCity.ActiveReports.ReportException;

using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using MELRERO.Protect.Reports.Properties;


namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Export Report
    /// </summary>
    internal sealed partial class ExportReport : STForm
    {
        #region Members
        /// <summary>
        /// Base name offered in every save prompt; PromptSaveFile uses only its file name without
        /// directory or last extension.
        /// </summary>
        private readonly string _defaultFileName;
        /// <summary>
        /// Source of the report for every format: PDF is written through it directly, and the other
        /// formats read its Report.
        /// </summary>
        private readonly InMemoryReportResult _result;
        /// <summary>
        /// Created once in the constructor and reused for each Excel export; CopyWorksheetSettings
        /// overwrites its settings from the controls before each run, and Dispose releases it.
        /// </summary>
        private XlsExport _xlsExport;
        #endregion


        #region Ctor
        /// <summary>
        /// Export Report
        /// </summary>
        /// <param name="result">The report result to export.</param>
        /// <param name="defaultFileName">The default filename.</param>
        internal ExportReport(InMemoryReportResult result, string defaultFileName)
        {
            // Must run first, because it creates every control that the following lines subscribe
            // to, fill and read.
            InitializeComponent();

            _defaultFileName = defaultFileName;
            _result = result;

            // Events
            cmbExportFormat.SelectedIndexChanged += CboExportFormatSelectedIndexChanged;

            // Prep
            AddExportTypes();
            // Each Add method, like AddExportTypes above, clears its combo and selects the first
            // item, so every combo has a selection that the casts in CopyWorksheetSettings and
            // GetSelectedType rely on.
            AddFileFormats();
            AddOpenXmls();
            AddPageOrientation();
            AddPageSettings();

            // Replaces the designer's starting value of 0 with 0.1 for both minimums; the designer
            // caps both at 100.
            numMinColumnWidth.Value = 0.1;
            numMinRowHeight.Value = 0.1;

            SetHelpId(506);

            // Worksheet setup 
            _xlsExport = new XlsExport();
            // Starting format only; CopyWorksheetSettings replaces it from cmbFileFormat before
            // each Excel export.
            _xlsExport.FileFormat = FileFormat.Xlsx;
        }
        #endregion


        #region Methods


        /// <summary>
        /// Adds the export types.
        /// </summary>
        private void AddExportTypes()
        {
            // Updates are batched between BeginUpdate and EndUpdate, and ClearItems means a
            // repeated call leaves just these five entries rather than duplicates.
            cmbExportFormat.BeginUpdate();
            cmbExportFormat.ClearItems();
            // The order here is the order shown, and index 0, PDF, becomes the initial selection.
            cmbExportFormat.Items.Add(ExportSelectionModel.FromType(ExportType.Pdf));
            cmbExportFormat.Items.Add(ExportSelectionModel.FromType(ExportType.Excel));
            cmbExportFormat.Items.Add(ExportSelectionModel.FromType(ExportType.Tsv));
            cmbExportFormat.Items.Add(ExportSelectionModel.FromType(ExportType.Csv));
            cmbExportFormat.Items.Add(ExportSelectionModel.FromType(ExportType.Xml));

            // Always true after the five adds above, so the first entry is always selected.
            if (cmbExportFormat.Items.Count > 0)
                cmbExportFormat.SelectedIndex = 0;

            cmbExportFormat.EndUpdate();
        }


        /// <summary>
        /// Adds the file formats.
        /// </summary>
        private void AddFileFormats()
        {
            cmbFileFormat.BeginUpdate();
            cmbFileFormat.ClearItems();
            // Xlsx comes first, so the initial selection matches the format set in the
            // constructor; BtnExportClick maps Xlsx to ".xlsx" and both older formats to ".xls".
            cmbFileFormat.Items.Add(new ComboBoxItem<FileFormat>(Resources.ExcelWorkbook, FileFormat.Xlsx));
            cmbFileFormat.Items.Add(new ComboBoxItem<FileFormat>(Resources.Excel97, FileFormat.Xls97));
            cmbFileFormat.Items.Add(new ComboBoxItem<FileFormat>(Resources.Excel95, FileFormat.Xls95));

            if (cmbFileFormat.Items.Count > 0)
                cmbFileFormat.SelectedIndex = 0;

            cmbFileFormat.EndUpdate();
        }



        /// <summary>
        /// Adds the open x MLS.
        /// </summary>
        private void AddOpenXmls()
        {
            cmbOpenXmlStandard.BeginUpdate();
            cmbOpenXmlStandard.ClearItems();
            // Strict is added first and so is selected by default.
            cmbOpenXmlStandard.Items.Add(new ComboBoxItem<OpenXmlStandard>(Resources.Strict, OpenXmlStandard.Strict));
            cmbOpenXmlStandard.Items.Add(new ComboBoxItem<OpenXmlStandard>(Resources.Transitional, OpenXmlStandard.Transitional));

            if (cmbOpenXmlStandard.Items.Count > 0)
                cmbOpenXmlStandard.SelectedIndex = 0;

            cmbOpenXmlStandard.EndUpdate();
        }



        /// <summary>
        /// Adds the page orientation.
        /// </summary>
        private void AddPageOrientation()
        {
            cmbPageOrientation.BeginUpdate();
            cmbPageOrientation.ClearItems();
            // The Default entry carries -1, which is outside the named PageOrientation members; it
            // is the initial selection and CopyWorksheetSettings passes it unchanged to
            // PageSettings.Orientation.
            cmbPageOrientation.Items.Add(new ComboBoxItem<PageOrientation>(Resources.Default, (PageOrientation) (-1)));
            cmbPageOrientation.Items.Add(new ComboBoxItem<PageOrientation>(Resources.Portrait, PageOrientation.Portrait));
            cmbPageOrientation.Items.Add(new ComboBoxItem<PageOrientation>(Resources.Landscape, PageOrientation.Landscape));

            if (cmbPageOrientation.Items.Count > 0)
                cmbPageOrientation.SelectedIndex = 0;
    
            cmbPageOrientation.EndUpdate();
        }



        /// <summary>
        /// Adds the page settings.
        /// </summary>
        private void AddPageSettings()
        {
            cmbPagePaperSize.BeginUpdate();
            cmbPagePaperSize.ClearItems();

            // Adds one entry per PaperSizes member, labeled with its enum name, in the order
            // Enum.GetValues returns them, sorted by underlying value; the first becomes the
            // selection.
            foreach (PaperSizes value in Enum.GetValues(typeof(PaperSizes)))
                cmbPagePaperSize.Items.Add(new ComboBoxItem<PaperSizes>(value.ToString(), value));

            if (cmbPagePaperSize.Items.Count > 0) 
                cmbPagePaperSize.SelectedIndex = 0;

            cmbPagePaperSize.EndUpdate();
        }




        /// <summary>
        ///     Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Only closes the form; the designer also gives this button DialogResult.Cancel and
            // makes it the form's CancelButton.
            Close();
        }


        /// <summary>
        /// Handles the Click event of the btnExport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private async void BtnExportClick(object sender, EventArgs e)
        {
            // Declared outside the try so the GrapeCity catch can see which path, if any, the
            // prompt returned.
            var filePath = string.Empty;

            try
            {
                // GetSelectedType reads cmbExportFormat, which always has a selection after
                // AddExportTypes.
                switch(GetSelectedType())
                {
                    case ExportType.Pdf:
                        filePath = await PromptPdfExportAsync().ConfigureAwait(true);
                        break;

                    case ExportType.Excel:
                        // This return still runs the finally block, so the dialog closes without
                        // showing a prompt.
                        if (_xlsExport == null) return;
                        // The extension comes from the format currently selected in cmbFileFormat,
                        // the same value CopyWorksheetSettings copies into _xlsExport.
                        filePath = await PromptXlsExportAsync(Resources.ExcelFile, ((ComboBoxItem<FileFormat>)cmbFileFormat.SelectedItem).Value == FileFormat.Xlsx ? ".xlsx" : ".xls").ConfigureAwait(true);
                        break;

                    case ExportType.Csv:
                        // An empty or null path skips the export; the TSV and XML branches below
                        // follow the same rule.
                        filePath = PromptSaveFile(Resources.CSV, ".csv");
                        if (!string.IsNullOrEmpty(filePath))
                            ReportRunner.Export(_result.Report, filePath);

                        break;

                    case ExportType.Tsv:
                        filePath = PromptSaveFile(Resources.TSV, ".tsv");
                        if (!string.IsNullOrEmpty(filePath))
                            ReportRunner.Export(_result.Report, filePath);

                        break;

                    case ExportType.Xml:
                        filePath = PromptSaveFile(Resources.XmlFile, ".xml");
                        if (!string.IsNullOrEmpty(filePath))
                            ReportRunner.Export(_result.Report, filePath);

                        break;
                }
            }
            catch(ReportException ex)
            {
                // The unaliased ReportException is logged and reported with its inner exception's
                // message; with no inner exception, string.Format inserts empty text.
                Trace.Out().Error(ex);
                STMessageBox.ShowError(this, 
                    string.Format(CultureInfo.CurrentCulture, Resources.AnErrorOccurredDuringTheExport_1, ex.InnerException?.Message),
                    Resources.ExportError);
            }
            catch(RE ex)
            {
                Trace.Out().Error(ex);
                STMessageBox.ShowError(this,
                    string.Format(CultureInfo.CurrentCulture, Resources.AnErrorOccurredDuringTheExport_1, ex.InnerException?.Message),
                    Resources.ExportError);

                // After a GrapeCity ReportException, if a path was chosen but no file exists
                // there, an empty file is written at that path; the other catch does not do this.
                if (!string.IsNullOrEmpty(filePath) && !File.Exists(filePath))
                    File.WriteAllText(filePath, string.Empty);
            }
            finally
            {
                // Runs on every exit, including the early return and empty prompts; exception
                // types not caught above still propagate after the form closes.
                Close();
            }
        }


        /// <summary>
        /// Handles the SelectedIndexChanged event of the CboExportFormat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CboExportFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the Excel option group only for Excel and hides it for every other format.
            grpExcel.Visibility = GetSelectedType() == ExportType.Excel ? 
                DevExpress.XtraLayout.Utils.LayoutVisibility.Always : 
                DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }



        /// <summary>
        /// Copies the worksheet settings from the view into the XlsExport object.
        /// </summary>
        private void CopyWorksheetSettings()
        {
            // Every setting is read from the controls at export time, so the file reflects the
            // options shown when Export is pressed, not those at construction.
            _xlsExport.AutoRowHeight = chkXlsAutoRowHeight.Checked;
            _xlsExport.DisplayGridLines = chkXlsDisplayGridLines.Checked;
            // Each cast assumes the combo holds the ComboBoxItem type its Add method put there and
            // has a selection, which those methods ensure.
            _xlsExport.FileFormat = ((ComboBoxItem<FileFormat>)cmbFileFormat.SelectedItem).Value;
            _xlsExport.MinColumnWidth = (float) numMinColumnWidth.Value;
            _xlsExport.MinRowHeight = (float) numMinRowHeight.Value;
            _xlsExport.MultiSheet = chkXlsMultiSheet.Checked;
            _xlsExport.OpenXmlStandard = ((ComboBoxItem<OpenXmlStandard>)cmbOpenXmlStandard.SelectedItem).Value;
            _xlsExport.PageSettings.Orientation = ((ComboBoxItem<PageOrientation>)cmbPageOrientation.SelectedItem).Value;
            _xlsExport.PageSettings.PaperSize = ((ComboBoxItem<PaperSizes>) cmbPagePaperSize.SelectedItem).Value;
            _xlsExport.Pagination = chkPagination.Checked;
            _xlsExport.RemoveVerticalSpace = chkRemoveVerticalSpace.Checked;
            _xlsExport.UseCellMerging = chkCellMerging.Checked;
            _xlsExport.UseCompression = chkUseCompression.Checked;
            _xlsExport.UseDefaultPalette = chkUseDefaultPalette.Checked;
        }

        
        /// <summary>
        /// Renders the report document into memory with the current worksheet settings, then writes
        /// the whole buffer to the chosen path; File.Create creates the file or overwrites an
        /// existing one. PromptXlsExportAsync runs this inside Task.Run.
        /// </summary>
        private void ExportToDisk(string filePath)
        {
            CopyWorksheetSettings();

            using (var memStream = new MemoryStream())
            {
                _xlsExport.Export(_result.Report.ReportDocument, memStream);

                // Writing leaves the position after the data; without rewinding, CopyTo would
                // start there and the file would be empty.
                memStream.Position = 0;

                using(var fileStream = File.Create(filePath))
                {
                    memStream.CopyTo(fileStream);
                    fileStream.Close();
                }
            }
        }



        /// <summary>
        /// Gets the type of the selected export.
        /// </summary>
        /// <returns></returns>
        private ExportType GetSelectedType()
        {
            // AddExportTypes fills the combo only with ExportSelectionModel items and selects the
            // first, so this cast and read succeed while the list stays as built.
            return ((ExportSelectionModel)cmbExportFormat.SelectedItem).ExportType;
        }


        /// <summary>
        /// Prompts for pdf export.
        /// </summary>
        /// <returns>filePath</returns>
        private async Task<string> PromptPdfExportAsync()
        {
            // An empty path skips the write and is returned as is, and BtnExportClick then just
            // closes the dialog.
            var filePath = PromptSaveFile(Resources.PDF, ".pdf");

            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // ConfigureAwait(true) resumes on the form's synchronization context, so the
                    // error boxes below are shown from the UI thread.
                    await _result.WritePdfToFileAsync(filePath).ConfigureAwait(true);
                }
                catch(RowCountOutOfRangeException ex)
                {
                    // Only row-count, IO and access errors are handled here with a PDF-titled
                    // message; any other exception goes up to BtnExportClick.
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), Resources.PDF);
                }
                catch(IOException ex)
                {
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), Resources.PDF);
                }
                catch(UnauthorizedAccessException ex)
                {
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), Resources.PDF);
                }
            }

            return filePath;
        }



        /// <summary>
        /// Prompts the file save dialog.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="fileExtension">The file extension.</param>
        /// <returns></returns>
        private string PromptSaveFile(string caption, string fileExtension)
        {
            // For caption "CSV" and ".csv" the filter is "CSV(*.csv)|*.csv". A default name
            // "Sales.rpt" becomes "Sales.csv". Only the last extension is stripped first, so
            // "a.b.rpt" gives "a.b", and ChangeExtension then turns that into "a.csv".
            return FileDialogExtensions.SaveFile(string.Format(CultureInfo.InvariantCulture, "{0}(*{1})|*{1}", caption, fileExtension), 0, caption, string.Empty,
                Path.ChangeExtension(Path.GetFileNameWithoutExtension(_defaultFileName), fileExtension));
        }



        /// <summary>
        /// Prompts the XLS export.
        /// </summary>
        /// <param name="saveTitle">The save title.</param>
        /// <param name="saveFileFilter">The save file filter.</param>
        /// <returns>filePath</returns>
        private async Task<string> PromptXlsExportAsync(string saveTitle, string saveFileFilter)
        {
            // The second parameter is used as the file extension, for example ".xlsx" from
            // BtnExportClick.
            var filePath = PromptSaveFile(saveTitle, saveFileFilter);

            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    try
                    {
                        // The wait form opens before the background work and is closed in the
                        // inner finally, so it is gone before any error box below appears.
                        SplashScreenManager.ShowForm(this, typeof(BasicWaitForm), false, false, false);
                        SplashScreenManager.Default.SetWaitFormCaption(Resources.Exporting);
                        SplashScreenManager.Default.SetWaitFormDescription(Resources.ThisMayTakeAFewMinutes);

                        // The export and file write run on a thread-pool thread;
                        // ConfigureAwait(true) brings control back to the form's context for the
                        // finally block and the catches.
                        await Task.Run(() =>
                            {
                                ExportToDisk(filePath);

                            }, CancellationToken.None).ConfigureAwait(true);
                    }
                    finally
                    {
                        SplashScreenManager.CloseForm(false);
                    }
                }
                catch(ArgumentException ex)
                {
                    // Each handled type shows the same message, titled with saveTitle; exception
                    // types not listed here reach BtnExportClick.
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), saveTitle);
                }
                catch(NullReferenceException ex)
                {
                    // Seems like bad data errors are being swallowed by ActiveReports. 
                    // IndexOutOfBounds exception gets caught and a NullReferenceException is thrown in it's place.
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), saveTitle);
                }
                catch(RowCountOutOfRangeException ex)
                {
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), saveTitle);
                }
                catch(IOException ex)
                {
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), saveTitle);
                }
                catch(UnauthorizedAccessException ex)
                {
                    Trace.Out().Error(ex);
                    STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, Resources.ExportFailed_1, ex.Message), saveTitle);
                }
            }

            // Returned even after a handled failure, so BtnExportClick receives the chosen path
            // either way.
            return filePath;
        }



        #endregion


        #region Child Controls
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the shared XlsExport before the base form disposes its components.
            _xlsExport.Dispose();
            _xlsExport = null;

            base.Dispose(disposing);
        }


        #endregion


       
    }
}
