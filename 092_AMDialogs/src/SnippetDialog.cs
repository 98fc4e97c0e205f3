/*
 * Lists the .xml files in a template folder by name without extension and returns full paths for
 * the rows the user picks, in SelectedTemplates. The OK button and a double-click both go through
 * AddSelectedTemplates, which rebuilds each path from TemplatePath and the row's name. The browse
 * button instead returns one file picked from anywhere and tries to copy it into the default
 * template folder. A timer that starts with the form rescans the folder every 5000 ms, and the
 * link label opens either a support portal or the template folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AM.Controls;
using AM.Language;
using AM.Utilities;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace AM.Dialogs
{
    public partial class SnippetDialog : XtraForm
    {
        /// <summary>
        /// Row object bound to the grid; its Name property matches the column's FieldName "Name",
        /// so the grid shows each file name without its extension.
        /// </summary>
        private class TemplateName
        {
            private string _Name;

            public string Name
            {
                get {
                    return _Name;
                }
                set {
                    _Name = value;
                }
            }
        }

        public SnippetDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This same instance becomes the grid's DataSource, so it is cleared and refilled in place
        /// rather than replaced, and selected rows index back into it.
        /// </summary>
        private readonly List<TemplateName> _availableTemplates = new List<TemplateName>();

        private readonly LanguageSupport _language = new LanguageSupport();

        /// <summary>
        /// Copied to the grid's selection option only in the Load handler, so it must be set before
        /// the dialog is shown.
        /// </summary>
        private bool _multiSelect = true;

        public bool MultiSelect
        {
            get {
                return _multiSelect;
            }
            set {
                _multiSelect = value;
            }
        }

        /// <summary>
        /// AddSelectedTemplates appends to this list without clearing it, while the browse button
        /// clears it before adding its single file.
        /// </summary>
        private List<string> _selectedTemplates = new List<string>();

        public List<string> SelectedTemplates
        {
            get {
                return _selectedTemplates;
            }
        }

        private string _templatePath;

        /// <summary>
        /// Gets/Sets the template path.
        /// </summary>
        /// <value>The template path.</value>
        public string TemplatePath
        {
            get {
                return _templatePath;
            }
            set {
                _templatePath = value;
            }
        }

        // Include the selected templates in the selected templates array before closing
        private void AddSelectedTemplates()
        {
            ColumnView columnView = gridFileList.MainView as ColumnView;
            if (columnView != null)
            {
                // An empty array means nothing is selected, which leads to the error message below
                // instead of closing.
                int[] selectedRowHandles = columnView.GetSelectedRows();
                if (selectedRowHandles.Length != 0)
                {
                    // Add all the templates to the list
                    foreach (int selectedRowHandle in selectedRowHandles)
                    {
                        // Row handles are view positions, which differ from list positions once
                        // the grid is sorted; GetDataSourceRowIndex maps each handle back to its
                        // index in _availableTemplates.
                        int rowHandle = gridViewImportWebInstallation.GetDataSourceRowIndex(selectedRowHandle);
                        TemplateName selectedTemplate = _availableTemplates[rowHandle];
                        // For example, TemplatePath "C:\Snips" and name "Header" produce
                        // "C:\Snips\Header.xml".
                        StringBuilder builder = new StringBuilder();
                        builder.Append(TemplatePath);
                        builder.Append("\\");
                        builder.Append(selectedTemplate.Name);
                        builder.Append(".xml");
                        _selectedTemplates.Add(builder.ToString());
                    }
                    // The OK button has no DialogResult in the designer, so the modal dialog
                    // closes only here, once at least one path has been added.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    // With no selection the dialog stays open and shows an error box.
                    string message = _language.GetString("ImportWebInstallationNothingSelected");
                    {
                        string caption = _language.GetString("ImportWebInstallationErrorCaption");
                        XtraMessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;
                dialog.Filter = _language.GetString("ImportWebInstallerBrowseFilter");
                dialog.InitialDirectory = TemplatePath;
                dialog.Multiselect = false;
                dialog.Title = _language.GetString("ImportWebInstallerBrowseCaption");
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.FileNames.Length != 0)
                    {
                        // Whatever the grid selection was, the result becomes exactly the one file
                        // picked in the file dialog.
                        _selectedTemplates.Clear();
                        _selectedTemplates.Add(dialog.FileName);
                        string baseTemplatePath = WebInstallTemplateHelper.GetDefaultTemplatePath();
                        if (!string.IsNullOrEmpty(baseTemplatePath))
                        {
                            try
                            {
                                string filename = Path.GetFileName(dialog.FileName);
                                // The base path is joined to the file name with no separator, so
                                // it must already end in one: "D:\T\" and "a.xml" give
                                // "D:\T\a.xml".
                                string templatePath = string.Format(CultureInfo.CurrentCulture, "{0}{1}", baseTemplatePath, filename);
                                // File.Copy does not overwrite, so an existing target throws; that
                                // and any other failure is swallowed and the dialog still closes
                                // with OK.
                                System.IO.File.Copy(dialog.FileName, templatePath);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        private void gridFileList_DoubleClick(object sender, EventArgs e)
        {
            AddSelectedTemplates();
        }

        private void linkMyValroTroSnippets_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks only the clicked link as visited; the label holds two links set up in the Load
            // handler.
            linkMyValroTroSnippets.Links[linkMyValroTroSnippets.Links.IndexOf(e.Link)].Visited = true;
            string link = e.Link.LinkData as string;
            if (link != null)
            {
                // The portal link carries the tag "QuameniaCommunity"; only a Win32Exception from
                // launching it is caught here.
                if (link.StartsWith("Quamenia", StringComparison.Ordinal))
                {
                    try
                    {
                        Process.Start(DialogResources.SupportPortalLink_AMConfigs);
                    }
                    catch (Win32Exception)
                    {
                        XtraMessageBox.Show(this, Phrase.UnableToLaunchLink, Phrase.ImportWebInstallationErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Any other tag, in practice "folder", opens the template folder through the
                    // shell.
                    string defaultPath = TemplatePath;

                    try
                    {
                        Process.Start(defaultPath);
                    }
                    catch (Exception)
                    {
                        string message = Phrase.ImportWebNoSnippetDirectory;
                        string caption = Phrase.ImportWebInstallationErrorCaption;

                        XtraMessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void LoadAvailableTemplates()
        {
            // With no path set, the folder scanned and later opened is the process's current
            // directory.
            if (string.IsNullOrEmpty(TemplatePath))
            {
                TemplatePath = Directory.GetCurrentDirectory();
            }

            try
            {
                // If GetFiles throws, the list stays empty and the grid is not refreshed.
                _availableTemplates.Clear();
                foreach (string templatePath in Directory.GetFiles(_templatePath, "*.xml"))
                {
                    TemplateName name = new TemplateName();
                    name.Name = Path.GetFileNameWithoutExtension(templatePath);
                    _availableTemplates.Add(name);
                }
                // The grid rereads the refilled list, since the DataSource reference never
                // changes.
                gridFileList.RefreshDataSource();
            }
            catch (Exception)
            {
                // Failed to get the available template files
            }
        }

        /// <summary>
        /// Repeated rescans pick up files added to the folder, including ones copied in by the
        /// browse button.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            LoadAvailableTemplates();
        }

        private void WebInstallationTemplateDialog_Load(object sender, EventArgs e)
        {
            // The list is filled first and bound on the next line, so the grid shows the files as
            // soon as it is bound.
            LoadAvailableTemplates();
            gridFileList.DataSource = _availableTemplates;
            gridViewImportWebInstallation.ClearSelection();
            gridViewImportWebInstallation.OptionsSelection.MultiSelect = _multiSelect;

            // Setup the download label
            string downloadLabel = Phrase.SnippetDownloadLabel(TemplatePath);
            // The first link's area starts where this phrase is found in the localized label text.
            int linkStart = downloadLabel.IndexOf("Quamenia Community", 0, StringComparison.CurrentCulture);
            int linkLen = 16;
            linkMyValroTroSnippets.LinkArea = new LinkArea(linkStart, linkLen);
            linkMyValroTroSnippets.Text = downloadLabel;
            // This tag is what the click handler checks with StartsWith("Quamenia"); the folder
            // link carries "folder" instead.
            linkMyValroTroSnippets.Links[0].LinkData = "QuameniaCommunity";
            // Links[0] comes from the LinkArea set above; this second link covers exactly the
            // characters of TemplatePath inside the label.
            linkStart = downloadLabel.IndexOf(TemplatePath, 0, StringComparison.CurrentCulture);
            linkLen = TemplatePath.Length;
            linkMyValroTroSnippets.Links.Add(linkStart, linkLen, "folder");
        }

        /// <summary>
        /// Takes the same path as a double-click on the grid.
        /// </summary>
        private void webInstallTemplatesOK_Click(object sender, EventArgs e)
        {
            AddSelectedTemplates();
        }
    }
}
