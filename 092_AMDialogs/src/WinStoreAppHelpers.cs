namespace AM.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using AM.Dialogs.NativeInterop;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Drawing shared by the Windows Store app grids.
    /// </summary>
    internal static class WinStoreAppHelpers
    {
        /// <summary>
        /// Draws the Logo cell of a row: the app's tile colour (when known) behind its logo, the
        /// logo scaled to fit the cell and centred.
        /// </summary>
        public static void RenderLogoBackground(GridView view, RowCellCustomDrawEventArgs e)
        {
            var app = view.GetRow(e.RowHandle) as LogoWindowsStoreApp;
            if (app == null || e.Graphics == null)
            {
                return;
            }

            Rectangle bounds = e.Bounds;
            if (app.BackColourAvailable)
            {
                using (var brush = new SolidBrush(app.BackColour))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }

            if (app.LogoAvailable && app.Logo != null && bounds.Width > 0 && bounds.Height > 0)
            {
                float scale = Math.Min(1f, Math.Min((float)bounds.Width / app.Logo.Width, (float)bounds.Height / app.Logo.Height));
                int width = (int)(app.Logo.Width * scale);
                int height = (int)(app.Logo.Height * scale);
                var target = new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
                e.Graphics.DrawImage(app.Logo, target);
            }

            e.Handled = true;
        }
    }

    /// <summary>
    /// Imports the Windows Store apps held by snippets (templates) into a browse list.
    /// </summary>
    internal static class WinStoreAppSnippetImport
    {
        /// <summary>
        /// Asks the user for snippets and ticks each Windows Store app their rules allow: an app
        /// already in <paramref name="appList"/> (same path) is ticked with the snippet's version
        /// match, any other is added without a logo. Returns true when the list changed.
        /// </summary>
        public static bool PromptForAndImportSnippet(List<LogoWindowsStoreApp> appList, IWin32Window owner)
        {
            if (appList == null)
            {
                return false;
            }

            var templateHelper = new WebInstallTemplateHelper();
            List<string> templateNames;
            using (var dialog = new SnippetDialog())
            {
                dialog.TemplatePath = templateHelper.DefaultTemplatePath;
                dialog.MultiSelect = true;
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }

                templateNames = new List<string>(dialog.SelectedTemplates);
            }

            bool changed = false;
            foreach (string templateName in templateNames)
            {
                var template = templateHelper.Load(templateName);
                if (template == null)
                {
                    continue;
                }

                foreach (WindowsStoreApp snippetApp in template.Rule.AccessibleWindowsStoreApps)
                {
                    LogoWindowsStoreApp existing = appList.Find(p => p.Path != null && p.Path.Equals(snippetApp.Path, StringComparison.OrdinalIgnoreCase));
                    if (existing != null)
                    {
                        existing.AddToRule = true;
                        existing.VersionMatch = snippetApp.VersionMatch;
                    }
                    else
                    {
                        var newApp = new LogoWindowsStoreApp();
                        newApp.ParseXml(snippetApp.Xml);
                        newApp.AddToRule = true;
                        PackagedAppInterop.PopulateNoLogo(newApp);
                        appList.Add(newApp);
                    }

                    changed = true;
                }
            }

            return changed;
        }
    }
}
