/*
 * Replaces the PDF viewer's Save As action with a dialog that pre-fills a given file name, saves
 * the viewer's document to the chosen path, and reports I/O failures in a message box.
 */
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraPdfViewer.Commands;
using DevExpress.XtraPdfViewer.Localization;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Reports
{
	internal class CustomPdfSaveAsFileCommand : PdfSaveAsFileCommand
	{
		private readonly string _defaultFileName;

		internal CustomPdfSaveAsFileCommand(string defaultFileName, PdfViewer control)
			: base(control)
		{
			_defaultFileName = defaultFileName;
		}

        protected override void ExecuteInternal()
		{
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = XtraPdfViewerLocalizer.GetString(XtraPdfViewerStringId.FilePdfFilter);
                // An empty default directory is skipped, so the dialog falls back to its own
                // starting folder.
                if (!string.IsNullOrEmpty(Control.DefaultDocumentDirectory))
                {
                    dialog.InitialDirectory = Control.DefaultDocumentDirectory;
                }
                dialog.RestoreDirectory = true;
                dialog.FileName = _defaultFileName;
                // Cancelling or closing the dialog ends the command without saving.
                if (dialog.ShowDialog() != DialogResult.OK) return;
                string path = dialog.FileName;
                try
                {
                    Control.SaveDocument(path);
                }
                catch (IOException ex)
                {
					// Only IOException is handled here; other exceptions propagate out of the
					// command.
					Trace.Out().Error(ex, "Error saving pdf.");

                    // The localized message template receives the chosen path as its format
                    // argument.
                    STMessageBox.ShowError(Control.ParentForm, string.Format(CultureInfo.CurrentCulture, XtraPdfViewerLocalizer.GetString(XtraPdfViewerStringId.CantSaveFileMessage), path), XtraPdfViewerLocalizer.GetString(XtraPdfViewerStringId.CantSaveFileTitle));
                }
            }
		}
	}
}
