using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Protect.Forms.Email;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// Modeless window that shows a finished report. The report's PDF is written to a temporary
    /// file, shown in the window, and can be opened in the PDF viewer or e-mailed; the file is
    /// deleted when the window closes.
    /// </summary>
    internal sealed class ViewerParent : STForm
    {
        private readonly EmailRecipientSelector _emailRecipientSelector;
        private readonly string _title;
        private readonly string _filePath;
        private readonly WebBrowser _browser;

        internal ViewerParent(EmailRecipientSelector emailRecipientSelector, InMemoryReportResult report)
        {
            Argument.NotNull(emailRecipientSelector, nameof(emailRecipientSelector));
            Argument.NotNull(report, nameof(report));

            _emailRecipientSelector = emailRecipientSelector;
            _title = report.Title;
            _filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(_filePath, report.GetFileContents());

            var toolbar = new ToolStrip { Dock = DockStyle.Top };
            toolbar.Items.Add(new ToolStripButton(FormResources.OpenInPdfViewer, null, (sender, e) => Process.Start(_filePath)));
            toolbar.Items.Add(new ToolStripButton(FormResources.SendEmail, null, (sender, e) => _emailRecipientSelector.ShowSendEmailDialog(this, _filePath, _title)));
            _browser = new WebBrowser { Dock = DockStyle.Fill };

            Text = _title;
            ClientSize = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_browser);
            Controls.Add(toolbar);
            _browser.Navigate(_filePath);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            _browser.Dispose();
            try
            {
                File.Delete(_filePath);
            }
            catch (IOException ex)
            {
                // The PDF viewer may still hold the file open; the temporary file is then left.
                Trace.Out().Warning(ex);
            }

            Dispose();
        }
    }
}
