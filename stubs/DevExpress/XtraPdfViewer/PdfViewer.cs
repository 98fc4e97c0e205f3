// Stand-in for the DevExpress library (DevExpress.XtraPdfViewer): a viewer control that holds a PDF
// document (it does not render pages: it shows the document's name and size), saves it again, and runs
// its commands through a replaceable command factory. Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPdfViewer.Commands;
using DevExpress.XtraPdfViewer.Localization;

namespace DevExpress.XtraPdfViewer
{
    /// <summary>Creates the viewer's commands by id.</summary>
    public interface IPdfViewerCommandFactoryService
    {
        PdfViewerCommand CreateCommand(PdfViewerCommandId id);
    }

    internal sealed class PdfViewerCommandFactoryService : IPdfViewerCommandFactoryService
    {
        private readonly PdfViewer _viewer;

        internal PdfViewerCommandFactoryService(PdfViewer viewer) { _viewer = viewer; }

        public PdfViewerCommand CreateCommand(PdfViewerCommandId id)
        {
            // Only OpenFile and SaveAsFile make a command in this stub. Every other id gives null,
            // so ExecuteCommand does nothing for them, whereas DevExpress has a command for each
            // id.
            switch (id)
            {
                case PdfViewerCommandId.SaveAsFile:
                    return new PdfSaveAsFileCommand(_viewer);
                case PdfViewerCommandId.OpenFile:
                    return new PdfOpenFileCommand(_viewer);
                default:
                    return null;
            }
        }
    }

    /// <summary>Holds the loaded document's bytes and shows its name.</summary>
    [ToolboxItem(true)]
    public class PdfViewer : ContainerControl
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        private byte[] _document;

        public PdfViewer()
        {
            _services[typeof(IPdfViewerCommandFactoryService)] = new PdfViewerCommandFactoryService(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.AppWorkspace;
        }

        public string DefaultDocumentDirectory { get; set; }

        public string DocumentFilePath { get; private set; }

        public bool IsDocumentOpened => _document != null;

        /// <summary>
        /// Nothing in this stub ever sets this to true, because the document cannot be edited. In
        /// DevExpress, changes such as edited form fields or annotations set it.
        /// </summary>
        public bool IsDocumentChanged { get; private set; }

        public int PageCount { get; private set; }

        /// <summary>
        /// CurrentPageNumber and ZoomFactor are only stored here and never change the display,
        /// unlike DevExpress, where they scroll to the page and scale the rendered pages.
        /// </summary>
        public int CurrentPageNumber { get; set; }

        public float ZoomFactor { get; set; } = 100;

        public event EventHandler DocumentChanged;

        public T GetService<T>() where T : class => _services.TryGetValue(typeof(T), out object service) ? (T)service : null;

        public void ReplaceService<T>(T service) where T : class => _services[typeof(T)] = service;

        public void ExecuteCommand(PdfViewerCommandId id)
        {
            GetService<IPdfViewerCommandFactoryService>()?.CreateCommand(id)?.Execute();
        }

        public void LoadDocument(string path)
        {
            LoadDocument(File.ReadAllBytes(path));
            DocumentFilePath = path;
            Invalidate();
        }

        public void LoadDocument(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                LoadDocument(copy.ToArray());
            }
        }

        private void LoadDocument(byte[] bytes)
        {
            _document = bytes;
            DocumentFilePath = null;
            PageCount = CountPages(bytes);
            CurrentPageNumber = PageCount > 0 ? 1 : 0;
            IsDocumentChanged = false;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void CloseDocument()
        {
            _document = null;
            DocumentFilePath = null;
            PageCount = 0;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public void SaveDocument(string path)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("No document is open.");
            }

            File.WriteAllBytes(path, _document);
            IsDocumentChanged = false;
        }

        public void SaveDocument(Stream stream)
        {
            if (_document == null)
            {
                throw new InvalidOperationException("No document is open.");
            }

            stream.Write(_document, 0, _document.Length);
        }

        /// <summary>Counts the page objects ("/Type /Page", not "/Pages") in the file.</summary>
        private static int CountPages(byte[] bytes)
        {
            string text = System.Text.Encoding.ASCII.GetString(bytes);
            return System.Text.RegularExpressions.Regex.Matches(text, @"/Type\s*/Page(?![s\w])").Count;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_document == null)
            {
                return;
            }

            string text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}\n{1} page(s), {2:N0} bytes",
                DocumentFilePath != null ? Path.GetFileName(DocumentFilePath) : "PDF document", PageCount, _document.Length);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, SystemColors.HighlightText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}

namespace DevExpress.XtraPdfViewer.Commands
{
    public enum PdfViewerCommandId { None, OpenFile, SaveAsFile, PrintFile, ZoomIn, ZoomOut, NextPage, PreviousPage, FindText, CloseDocument }

    /// <summary>A viewer command: Execute runs ExecuteInternal when the viewer has a document.</summary>
    public abstract class PdfViewerCommand
    {
        protected PdfViewerCommand(PdfViewer control) { Control = control; }

        public PdfViewer Control { get; }

        public virtual bool CanExecute() => Control != null;

        public void Execute()
        {
            if (CanExecute())
            {
                ExecuteInternal();
            }
        }

        protected abstract void ExecuteInternal();
    }

    /// <summary>Asks for a file name and saves the open document there.</summary>
    public class PdfSaveAsFileCommand : PdfViewerCommand
    {
        public PdfSaveAsFileCommand(PdfViewer control) : base(control) { }

        public override bool CanExecute() => base.CanExecute() && Control.IsDocumentOpened;

        protected override void ExecuteInternal()
        {
            using (var dialog = new SaveFileDialog { Filter = XtraPdfViewerLocalizer.GetString(XtraPdfViewerStringId.FilePdfFilter) })
            {
                if (!string.IsNullOrEmpty(Control.DefaultDocumentDirectory))
                {
                    dialog.InitialDirectory = Control.DefaultDocumentDirectory;
                }

                if (dialog.ShowDialog(Control.FindForm()) == DialogResult.OK)
                {
                    Control.SaveDocument(dialog.FileName);
                }
            }
        }
    }

    /// <summary>Asks for a PDF file and opens it.</summary>
    public class PdfOpenFileCommand : PdfViewerCommand
    {
        public PdfOpenFileCommand(PdfViewer control) : base(control) { }

        protected override void ExecuteInternal()
        {
            using (var dialog = new OpenFileDialog { Filter = XtraPdfViewerLocalizer.GetString(XtraPdfViewerStringId.FilePdfFilter) })
            {
                if (dialog.ShowDialog(Control.FindForm()) == DialogResult.OK)
                {
                    Control.LoadDocument(dialog.FileName);
                }
            }
        }
    }
}

namespace DevExpress.XtraPdfViewer.Localization
{
    public enum XtraPdfViewerStringId { FilePdfFilter, CantSaveFileMessage, CantSaveFileTitle, CantOpenFileMessage, CantOpenFileTitle }

    /// <summary>The viewer's user-visible strings.</summary>
    public static class XtraPdfViewerLocalizer
    {
        public static string GetString(XtraPdfViewerStringId id)
        {
            switch (id)
            {
                case XtraPdfViewerStringId.FilePdfFilter: return "PDF Files (*.pdf)|*.pdf";
                case XtraPdfViewerStringId.CantSaveFileMessage: return "Unable to save the document to {0}.";
                case XtraPdfViewerStringId.CantSaveFileTitle: return "Save As";
                case XtraPdfViewerStringId.CantOpenFileMessage: return "Unable to open the document {0}.";
                case XtraPdfViewerStringId.CantOpenFileTitle: return "Open";
                default: return id.ToString();
            }
        }
    }
}
