using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;
using AM.Language;
using AM.Utilities;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

namespace AM.Dialogs
{
    /// <summary>
    /// Summary description for ExtensionFilteringDialog.
    /// </summary>
    public class ExtensionFilteringDialog : DevExpress.XtraEditors.XtraForm
    {
        // Variables for operation of the FileExtensionFiltering dialog.
        private bool _bFilteringEnabled;
        /// <summary>
        /// The properties are plain pass-throughs. The dialog reads and edits the same dictionary
        /// instance the caller supplies, and Load leaves the controls disabled when it is null.
        /// </summary>
        private FileExtensionDictionary _FileExtensions;
        /// <summary>
        /// Set by the caller before the dialog is shown and updated by the radio boxes. A value
        /// other than Exclude or Include leaves both boxes unchecked on load.
        /// </summary>
        private FileExtensionFilteringScope _Scope;
        
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton ExtensionFilteringCancelButton;
        private DevExpress.XtraEditors.SimpleButton ExtensionFilteringOKButton;
        private DevExpress.XtraEditors.CheckEdit EnableExtensionFilteringCheckEdit;
        private DevExpress.XtraEditors.SimpleButton DeleteButton;
        private DevExpress.XtraEditors.SimpleButton AddButton;
        private DevExpress.XtraGrid.GridControl ExtensionsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ExtensionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn columnExtension;
        private readonly LanguageSupport language = new LanguageSupport();
        private LabelControl fileNameLabel;
        private LabelControl driveLabel;
        private CheckEdit cbExclude;
        private CheckEdit cbInclude;

        /// <summary>
        /// Default constructor for the FileExtensionFilteringDialog
        /// </summary>
        public ExtensionFilteringDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        ///  the dictionary of FileExtensions that are being Excluded or Included
        /// </summary>
        public FileExtensionDictionary FileExtensions
        {
            get
            {
                return (_FileExtensions);
            }
            set
            {
                _FileExtensions = value;
            }
        }
        /// <summary>
        /// Gets or sets the FileFiltering state
        /// </summary>
        public bool FilteringEnabled
        {
            get
            {
                return (_bFilteringEnabled);
            }
            set
            {
                _bFilteringEnabled = value;
            }
        }
        /// <summary>
        /// Gets or sets the file extension filtering scope
        /// </summary>
        public FileExtensionFilteringScope Scope
        {
            get
            {
                return (_Scope);
            }
            set
            {
                _Scope = value;
            }
        }

        /// <summary>
        /// Adds a new row and puts it into edit mode on the first column. With AutoFocusNewRow
        /// set, the newly added row receives the focus that this handler uses.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e)
        {
            ExtensionsGridView.AddNewRow();
            // Clear the current cell selection, passing all parameters as false generates an error.
            ExtensionsGridView.ClearSelection();
            // Select the focused row.
            ExtensionsGridView.SelectRow(ExtensionsGridView.FocusedRowHandle);
            // Place the focus on the first column.
            ExtensionsGridView.FocusedColumn = ExtensionsGridView.Columns[0];
            // Enable the delete button.
            DeleteButton.Enabled = true;
            // Enter editing mode.
            ExtensionsGridView.ShowEditor();
        }

        private void cbExclude_CheckedChanged(object sender, System.EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit tmpControl = sender as DevExpress.XtraEditors.CheckEdit;
            if (tmpControl != null && tmpControl.Checked)
            {
                // Both radio boxes share this handler, and it runs for the box being cleared as
                // well as the one being checked; only the checked box sets the scope, whichever
                // event comes last. Each box's Tag ("0" for exclude, "1" for include)
                // is cast straight to FileExtensionFilteringScope, so the tags must match the enum
                // values.
                this._Scope = (FileExtensionFilteringScope)Convert.ToInt32(tmpControl.Tag,
                    NumberFormatInfo.InvariantInfo);
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // Get the list of FileExtension objects selected in the grid.
            List<FileExtension> listFileExtensions;
            // Falls back to the focused row when nothing is selected. The result is empty only
            // when no row is focused.
            GetSelectedExtensions(out listFileExtensions);

            // Iterate through and remove.
            foreach (FileExtension fe in listFileExtensions)
            {
                // Removal acts on the caller's dictionary itself. Pressing Cancel afterwards does
                // not restore the removed entries.
                this._FileExtensions.Remove(fe);
            }

            // Does the dictionary contain any entries any more
            // If not disable the Delete button.
            if (this._FileExtensions.Count == 0)
            {
                DeleteButton.Enabled = false;
                // With the list empty, there is no editor to close and nothing to refocus, so the
                // grid steps are skipped.
                return;
            }

            // Focus back on the grid and close the current editor.
            this.ExtensionsGridControl.Focus();
            ((GridView)this.ExtensionsGridControl.MainView).CloseEditor();

            // Refresh the grid.
            this.ExtensionsGridControl.Invalidate();
        }

        private void EnableExtensionFilteringCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            // The field mirrors the check box so the caller can read FilteringEnabled after the
            // dialog closes. The dependent controls follow the same state.
            this._bFilteringEnabled = this.EnableExtensionFilteringCheckEdit.Checked;
            this.SetControlsEnabled(this._bFilteringEnabled);
        }

        private void ExtensionFilteringDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the form from entering the "What's this?" cursor mode. Help is
            // raised directly through HelpRequested instead.
            e.Cancel = true;
            OnHelpRequested(new HelpEventArgs(Point.Empty));
        }

        private void ExtensionFilteringDialog_Load(object sender, System.EventArgs e)
        {
            // Make sure that the collection isn't null, and interrogate it
            // for it's initial state and display the result to the user.
            if (this._FileExtensions != null)
            {
                // GetSelectedExtensions indexes ArrayView by data-source row index. The grid must
                // stay bound to this same list, or row handles will map to the wrong entries.
                this.ExtensionsGridControl.DataSource = this._FileExtensions.ArrayView;
                switch (this._Scope)
                {
                    case FileExtensionFilteringScope.Exclude:
                        this.cbExclude.Checked = true;
                        break;
                    case FileExtensionFilteringScope.Include:
                        this.cbInclude.Checked = true;
                        break;
                    default:
                        break;
                }

                // Setting Checked raises CheckedChanged only when the value changes. The explicit
                // SetControlsEnabled call below covers the case where it does not change.
                this.EnableExtensionFilteringCheckEdit.Checked = this._bFilteringEnabled;
                // Set the controls enabled appropriately for the initial filtering state.
                this.SetControlsEnabled(this._bFilteringEnabled);
            }
            else
            {
                // No collection so leave the controls disabled.
                this.SetControlsEnabled(false);
                // With no dictionary to edit, the filtering switch is locked as well, so none of
                // the handlers that dereference _FileExtensions can run.
                this.EnableExtensionFilteringCheckEdit.Enabled = false;
            }
        }

        private void ExtensionsGridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Need to check cell content is unique in collection and valid extension syntax.
            string strExt = (string)e.Value;

            // First trim whitespace from the string
            strExt = strExt.Trim();

            // Trim any leading "." from the string as this is the exactd format
            // used by form designers eg "*.jpg".
            strExt = strExt.TrimStart(new char[] { '.' });

            if (FileExtensionValidator.IsValidExtension(strExt))
            {
                // This is also called when the mouse leaves the textbox, so an existing
                // extension matching the row being edited is not a duplicate.
                // Check for a duplicate file extension.
                FileExtension fileExtension = this._FileExtensions.Item(strExt);
                if (fileExtension == null)
                {
                    // It's not a duplcate and passes validation.
                    e.Valid = true;
                    // The trimmed value is written back, so the stored name has no surrounding
                    // spaces or leading dots. For example, " ..jpg " is stored as "jpg".
                    e.Value = strExt;
                }
                else
                {
                    // First get the selected extensions.
                    List<FileExtension> selectedExtensions;
                    this.GetSelectedExtensions(out selectedExtensions);

                    // A match is accepted only when it is the single row being edited, so
                    // re-validating a row that keeps its own name still passes. With several rows
                    // selected, the edit is rejected and no ErrorText is set.
                    if (selectedExtensions.Count == 1)
                    {
                        FileExtension selectedExtension = selectedExtensions[0];
                        e.Valid = fileExtension.Equals(selectedExtension);
                        if (!e.Valid)
                        {
                            e.ErrorText = this.language.GetString("DuplicateFileExtensionError");
                        }
                    }
                    else
                    {
                        e.Valid = false;
                    }
                }                    
            }
            else
            {
                // Failed validation.
                e.Valid = false;

                // Empty string or invalid characters ?
                if (strExt.Length == 0)
                {
                    // Empty string.
                    e.ErrorText = this.language.GetString("EmptyStringFileExtension");
                }
                else
                {
                    // There are invalid characters.
                    e.ErrorText = this.language.GetString("InvalidCharactersFileExtension");
                }
            }
        }
        /// <summary>
        /// Returns the list of Selected Extensions
        /// </summary>
        /// <param name="selectedExtensions"></param>
        private void GetSelectedExtensions(out List<FileExtension> selectedExtensions)
        {
            // Create a new array list ready to hold the extensions.
            selectedExtensions = new List<FileExtension>();

            // Get the current ColumnView.
            ColumnView view = this.ExtensionsGridControl.MainView as ColumnView;

            // Check its valid.
            if (view != null)
            {
                // Get the list of selected cells, may be more than one as it's a multi-select view.
                foreach (int rowHandle in view.GetSelectedRows())
                {
                    // Check for a valid row.
                    if (rowHandle > -1)
                    {
                        // Get the FileExtension instance from the current row and add it.
                        selectedExtensions.Add(this._FileExtensions.ArrayView[view.GetDataSourceRowIndex(rowHandle)]);
                    }
                }

                // Check if from during a cell edit so have no "selection" but do want
                // the FileExtension data for the current row.
                if (selectedExtensions.Count == 0 && view.FocusedRowHandle > -1)
                {
                    // Get the FileExtension instance from the current row and add it.
                    selectedExtensions.Add(this._FileExtensions.ArrayView[view.GetDataSourceRowIndex(view.FocusedRowHandle)]);
                }
            }
        }
        /// <summary>
        /// Sets the Controls enabled state
        /// </summary>
        /// <param name="bEnabled"></param>
        private void SetControlsEnabled(bool bEnabled)
        {
            this.cbExclude.Enabled = bEnabled;
            this.cbInclude.Enabled = bEnabled;
            this.ExtensionsGridControl.Enabled = bEnabled;
            this.AddButton.Enabled = bEnabled;
            // Delete stays disabled whenever there is nothing to delete, even while filtering is
            // on. A null dictionary counts as empty.
            if (this._FileExtensions != null && this._FileExtensions.Count > 0)
            {
                this.DeleteButton.Enabled = bEnabled;
            }
            else
            {
                this.DeleteButton.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionFilteringDialog));
            this.ExtensionFilteringCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.ExtensionFilteringOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.EnableExtensionFilteringCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.DeleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddButton = new DevExpress.XtraEditors.SimpleButton();
            this.ExtensionsGridControl = new DevExpress.XtraGrid.GridControl();
            this.ExtensionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnExtension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.driveLabel = new DevExpress.XtraEditors.LabelControl();
            this.cbExclude = new DevExpress.XtraEditors.CheckEdit();
            this.cbInclude = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.EnableExtensionFilteringCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtensionsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtensionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExclude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbInclude.Properties)).BeginInit();
            this.SuspendLayout(); 
            // ExtensionFilteringCancelButton
            // 
            this.ExtensionFilteringCancelButton.CausesValidation = false;
            this.ExtensionFilteringCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ExtensionFilteringCancelButton, "ExtensionFilteringCancelButton");
            this.ExtensionFilteringCancelButton.Name = "ExtensionFilteringCancelButton";
            // 
            // ExtensionFilteringOKButton
            // 
            this.ExtensionFilteringOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ExtensionFilteringOKButton, "ExtensionFilteringOKButton");
            this.ExtensionFilteringOKButton.Name = "ExtensionFilteringOKButton";
            // 
            // EnableExtensionFilteringCheckEdit
            // 
            this.EnableExtensionFilteringCheckEdit.CausesValidation = false;
            resources.ApplyResources(this.EnableExtensionFilteringCheckEdit, "EnableExtensionFilteringCheckEdit");
            this.EnableExtensionFilteringCheckEdit.Name = "EnableExtensionFilteringCheckEdit";
            this.EnableExtensionFilteringCheckEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.EnableExtensionFilteringCheckEdit.Properties.Caption = resources.GetString("EnableExtensionFilteringCheckEdit.Properties.Caption");
            this.EnableExtensionFilteringCheckEdit.CheckedChanged += new System.EventHandler(this.EnableExtensionFilteringCheckEdit_CheckedChanged);
            // 
            // DeleteButton
            // 
            this.DeleteButton.CausesValidation = false;
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // ExtensionsGridControl
            // 
            resources.ApplyResources(this.ExtensionsGridControl, "ExtensionsGridControl");
            this.ExtensionsGridControl.MainView = this.ExtensionsGridView;
            this.ExtensionsGridControl.Name = "ExtensionsGridControl";
            this.ExtensionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ExtensionsGridView});
            // 
            // ExtensionsGridView
            // 
            this.ExtensionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnExtension});
            this.ExtensionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.ExtensionsGridView.GridControl = this.ExtensionsGridControl;
            this.ExtensionsGridView.Name = "ExtensionsGridView";
            this.ExtensionsGridView.OptionsCustomization.AllowGroup = false;
            this.ExtensionsGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.ExtensionsGridView.OptionsSelection.MultiSelect = true;
            this.ExtensionsGridView.OptionsView.ShowGroupPanel = false;
            this.ExtensionsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ExtensionsGridView.OptionsView.ShowIndicator = false;
            this.ExtensionsGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ExtensionsGridView_ValidatingEditor);
            // 
            // columnExtension
            // 
            resources.ApplyResources(this.columnExtension, "columnExtension");
            this.columnExtension.FieldName = "Name";
            this.columnExtension.Name = "columnExtension";
            this.columnExtension.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AllowHtmlString = true;
            this.fileNameLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fileNameLabel.Appearance.Font")));
            this.fileNameLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fileNameLabel, "fileNameLabel");
            this.fileNameLabel.Name = "fileNameLabel";
            // 
            // driveLabel
            // 
            this.driveLabel.AllowHtmlString = true;
            resources.ApplyResources(this.driveLabel, "driveLabel");
            this.driveLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("driveLabel.Appearance.Font")));
            this.driveLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("driveLabel.Appearance.ForeColor")));
            this.driveLabel.Appearance.Options.UseFont = true;
            this.driveLabel.Appearance.Options.UseForeColor = true;
            this.driveLabel.Name = "driveLabel";
            // 
            // cbExclude
            // 
            resources.ApplyResources(this.cbExclude, "cbExclude");
            this.cbExclude.Name = "cbExclude";
            this.cbExclude.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbExclude.Properties.Caption = resources.GetString("cbExclude.Properties.Caption");
            this.cbExclude.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.cbExclude.Properties.RadioGroupIndex = 1;
            this.cbExclude.TabStop = false;
            this.cbExclude.Tag = "0";
            this.cbExclude.CheckedChanged += new System.EventHandler(this.cbExclude_CheckedChanged);
            // 
            // cbInclude
            // 
            resources.ApplyResources(this.cbInclude, "cbInclude");
            this.cbInclude.Name = "cbInclude";
            this.cbInclude.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbInclude.Properties.Caption = resources.GetString("cbInclude.Properties.Caption");
            this.cbInclude.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.cbInclude.Properties.RadioGroupIndex = 1;
            this.cbInclude.TabStop = false;
            this.cbInclude.Tag = "1";
            this.cbInclude.CheckedChanged += new System.EventHandler(this.cbExclude_CheckedChanged);
            // 
            // ExtensionFilteringDialog
            // 
            this.AcceptButton = this.ExtensionFilteringOKButton;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ExtensionFilteringDialog.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ExtensionFilteringCancelButton;
            this.Controls.Add(this.cbInclude);
            this.Controls.Add(this.cbExclude);
            this.Controls.Add(this.driveLabel);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.EnableExtensionFilteringCheckEdit);
            this.Controls.Add(this.ExtensionFilteringOKButton);
            this.Controls.Add(this.ExtensionFilteringCancelButton);
            this.Controls.Add(this.ExtensionsGridControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = DialogResources.Active_extension_filtering_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtensionFilteringDialog";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ExtensionFilteringDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ExtensionFilteringDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EnableExtensionFilteringCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtensionsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtensionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbInclude.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
