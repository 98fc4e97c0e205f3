/*
 * Wraps an existing PDF viewer command factory: requests for the Save As command get a custom
 * command carrying a preset file name, and every other command id goes to the wrapped service
 * unchanged.
 */
using System.Windows.Forms;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraPdfViewer.Commands;

namespace MELRERO.Protect.Reports
{
	internal class CustomPdfFileNameFactoryService : IPdfViewerCommandFactoryService
	{
		private readonly PdfViewer _control;
		private readonly string _defaultFileName;
		private readonly IPdfViewerCommandFactoryService _service;

		internal CustomPdfFileNameFactoryService(PdfViewer control, IPdfViewerCommandFactoryService service,
			string defaultFileName)
		{
			_control = control;
			_service = service;
			_defaultFileName = defaultFileName;
		}

		#region Implementation of IPdfViewerCommandFactoryService

		public PdfViewerCommand CreateCommand(PdfViewerCommandId id)
		{
			// A new command is created for each request, bound to the same viewer and default
			// name.
			if (id == PdfViewerCommandId.SaveAsFile)
				return new CustomPdfSaveAsFileCommand(_defaultFileName, _control);
			return _service.CreateCommand(id);
		}

		#endregion
	}
}
