/*
 * Runs a modal dialog where the user imports, checks, unchecks and removes custom patch files held
 * in a CustomFileCollection, then validates and combines the checked files against a Windows patch
 * catalog. ShowDialog silently imports any given paths before the form appears. The list view is
 * rebuilt from the collection on load and after each import or removal. Button handlers set
 * _okClicked and _cancelFormClose, and FormClosing reads them to decide whether to save the
 * collection, roll it back, or keep the form open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    public sealed class CustomPatchSelector : STForm
    {


        /// <summary>
        /// Holds pending edits until FormClosing calls either Save or RollbackChanges on it.
        /// </summary>
        private readonly CustomFileCollection _customFiles;
        /// <summary>
        /// Wraps the catalog passed to the constructor; used to load files when they are imported
        /// or checked and to build their summaries. Stays null when only the parameterless
        /// constructor runs.
        /// </summary>
        private readonly WindowsPatchCatalogModelWrapper _model;

        /// <summary>
        /// Set when the user answers No after validation errors. FormClosing copies it into
        /// e.Cancel and then clears it.
        /// </summary>
        private bool _cancelFormClose;
        /// <summary>
        /// Created on each OK press that has enabled files; FormClosing cancels it and Dispose
        /// releases it.
        /// </summary>
        private CancellationTokenSource _cancellationToken;
        /// <summary>
        /// Tells FormClosing whether the close came from OK (save) or from anywhere else (roll
        /// back).
        /// </summary>
        private bool _okClicked;

        private IContainer components;
        private ListView lvFileSelection;
        private ColumnHeader colDescription;
        private ColumnHeader colFileName;
        private STSimpleButton btnOk;
        private STSimpleButton btnCancel;
        private STSimpleButton btnRemove;
        private STSimpleButton btnImport;
        private STLayoutControl pnlSelector;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcLvFileSelection;
        private LayoutControlItem lcBtnImport;
        private LayoutControlItem lcBtnRemove;
        private LayoutControlItem lcBtnCancel;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnOk;
        private EmptySpaceItem emptySpaceItem2;




        /// <summary>
        /// Leaves _model and _customFiles null, so only designer use is covered by the design-mode
        /// check in OnLoad.
        /// </summary>
        public CustomPatchSelector()
        {
            InitializeComponent();
        }



        public CustomPatchSelector(WindowsPatchCatalog windowsPatchData)
            : this()
        {
            Argument.NotNull(windowsPatchData, "windowsPatchData");

            this._model = new WindowsPatchCatalogModelWrapper(windowsPatchData);
            // The collection is bound to the configured custom patch path, so saved changes
            // persist between dialog sessions.
            this._customFiles = new CustomFileCollection(STEnvironment.CustomPatchConfigFilePath);
        }





        /// <summary>
        /// Each path is imported with messages suppressed. Files that fail to load are only traced,
        /// and a name already in the collection is added again without the overwrite prompt.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, IReadOnlyList<string> populated)
        {
            Argument.NotNull(owner, "owner");
            Argument.NotNull(populated, "populated");

            foreach (string path in populated)
            {
                this.ImportFile(path, true);
            }

            return base.ShowDialog(owner);
        }





        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Stops before skin lookup and list building, which need runtime state.
            if (this.IsActuallyDesignMode())
            {
                return;
            }

            // ListView is a plain WinForms control, so its colors and font are copied from the
            // active DevExpress skin to match the rest of the form.
            DevExpress.Skins.SkinColors colors = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel).Colors;

            this.lvFileSelection.ForeColor = colors.GetColor(DevExpress.Skins.CommonColors.WindowText);
            this.lvFileSelection.BackColor = colors.GetColor(DevExpress.Skins.CommonColors.Window);
            this.lvFileSelection.Font = STUserLookAndFeel.CreateDefaultFontInstance();

            this.UpdateView();
        }



        protected override void SetResources()
        {
            this.GetHelpProvider().Register(this, 480);
        }



        /// <summary>
        /// Duplicates are matched on file name only, so C:\a\p.xml and D:\b\p.xml both count as
        /// p.xml. Answering Cancel keeps the existing entry; with messages suppressed the file is
        /// always added.
        /// </summary>
        private void AddFileToCollection(string filename, bool suppressMessages)
        {
            bool addFile = true;

            if ((this._customFiles.FindFileByFileName(Path.GetFileName(filename))) != null && !suppressMessages)
            {
                string warningMessage = string.Format(CultureInfo.CurrentCulture, FormResources.OverwritePatchFile);
                if (DialogResult.Cancel == STMessageBox.ShowActionCancelQuestion(this, warningMessage, FormResources.Warning, TaskDialogButtons.Overwrite))
                {
                    addFile = false;
                }
            }

            if (addFile)
            {
                this._customFiles.AddNewFile(filename);
            }
        }



        /// <summary>
        /// btnCancel has DialogResult.Cancel, so the form closes after this; clearing the flags
        /// makes FormClosing roll back.
        /// </summary>
        private void BtnCancelClicked(object sender, EventArgs e)
        {
            this._okClicked = false;
            this._cancelFormClose = false;
        }



        private void BtnImportClick(object sender, EventArgs e)
        {
            // A null or empty result means no file was chosen. The list is refreshed either way.
            string filename = FileDialogExtensions.OpenFile(FormResources.XmlAndAllFiles);

            if (!string.IsNullOrEmpty(filename))
            {
                this.ImportFile(filename, false);
            }

            this.UpdateView();
        }


        /// <summary>
        /// Flow: count enabled files, then either load and combine them asynchronously or close
        /// straight away. The actual save or rollback happens in FormClosing.
        /// </summary>
        private async void BtnOkClicked(object sender, EventArgs e)
        {
            this._okClicked = true;

            string[] availableFiles = this._customFiles.SelectAllEnabledFiles();

            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Usage, "customPatch.import", new Dictionary<string, string> {
                { "fileCount", availableFiles.Length.ToString(NumberFormatInfo.InvariantInfo) },
            }));

            if (availableFiles.Length != 0)
            {
                // The UI is disabled before awaiting, so the list cannot change while the files
                // load.
                this.SetUIEnabled(false);
                this._cancellationToken = new CancellationTokenSource();

                try
                {
                    IReadOnlyList<ValidationError> errors;
                    using (new WaitCursor())
                    {
                        // ConfigureAwait(true) resumes on the UI thread, which the following calls
                        // to controls and Close need.
                        errors = await LoadCatalogAndCombineAsync(availableFiles).ConfigureAwait(true);
                    }

                    // This may set _cancelFormClose. Close then raises FormClosing, which skips
                    // Save and cancels the close.
                    CombineCompleted(errors);
                    this.SetUIEnabled(true);
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    // Any load or combine failure keeps the form open. Clearing _okClicked makes a
                    // later close roll back unless OK succeeds first.
                    Trace.Out().Error(ex);
                    this._okClicked = false;
                    this.SetUIEnabled(true);
                    STMessageBox.ShowError(this, FormResources.MissingInvalidFile, FormResources.ErrorInvalidFile);
                }
            }
            else
            {
                // With nothing enabled, the result is OK only when the collection has unsaved
                // edits. FormClosing still saves because _okClicked is true.
                if (this._customFiles.HasPendingChanges())
                {
                    this.DialogResult = DialogResult.OK;
                }
                Close();
            }
        }

        /// <summary>
        /// MultiSelect is false, so only the first selected item matters. Its Tag is the CustomFile
        /// set in BuildFileList.
        /// </summary>
        private void BtnRemoveClick(object sender, EventArgs e)
        {
            if (this.lvFileSelection.SelectedItems.Count > 0)
            {
                CustomFile file = this.lvFileSelection.SelectedItems[0].Tag as CustomFile;

                if (file != null)
                {
                    string message = string.Format(CultureInfo.CurrentCulture, FormResources.RemovePatchFile);

                    if (DialogResult.Yes == STMessageBox.ShowActionCancelQuestion(this, message, FormResources.Warning, TaskDialogButtons.Remove))
                    {
                        this._customFiles.RemoveFile(file.FileName);
                    }
                }
            }

            this.UpdateView();
        }



        private void BuildFileList()
        {
            // Handlers are detached while items are recreated, because setting item.Checked would
            // otherwise run the load check in FileSelectionViewItemChecked for every checked file.
            this.lvFileSelection.ItemChecked -= new ItemCheckedEventHandler(this.FileSelectionViewItemChecked);
            this.lvFileSelection.SelectedIndexChanged -= new EventHandler(this.FileSelectionViewSelectedIndexChanged);

            this.lvFileSelection.BeginUpdate();
            this.lvFileSelection.Items.Clear();

            foreach (CustomFile file in this._customFiles)
            {
                ListViewItem item = new ListViewItem
                {
                    Tag = file,
                    Text = file.FileName
                };
                // The second column shows a summary the file builds from the catalog model.
                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, file.FindSummary(this._model)));
                item.Checked = file.UseInScan;

                this.lvFileSelection.Items.Add(item);
            }

            this.lvFileSelection.EndUpdate();

            this.lvFileSelection.ItemChecked += new ItemCheckedEventHandler(this.FileSelectionViewItemChecked);
            this.lvFileSelection.SelectedIndexChanged += new EventHandler(this.FileSelectionViewSelectedIndexChanged);
        }



        /// <summary>
        /// An empty result list does nothing. Only a No answer in ConfirmWithErrors keeps the
        /// dialog open; any other answer lets the close go ahead.
        /// </summary>
        private void CombineCompleted(IReadOnlyList<ValidationError> result)
        {
            if (result.Count > 0)
            {
                using (ConfirmWithErrors form = new ConfirmWithErrors())
                {
                    if (DialogResult.No == form.ShowDialog(this, result))
                    {
                        this._cancelFormClose = true;
                    }
                }
            }
        }



        private void CustomPatchSelectorFormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._okClicked)
            {
                // Null-conditional because the token exists only after an OK press with enabled
                // files.
                this._cancellationToken?.Cancel(false);

                if (!this._cancelFormClose)
                {
                    this._customFiles.Save();
                }

                // Both flags are reset so the next close attempt starts from a clean state.
                e.Cancel = this._cancelFormClose;
                this._cancelFormClose = false;
                this._okClicked = false;
            }
            else
            {
                // Cancel, the window close box, or a failed OK all discard the session's edits.
                this._customFiles.RollbackChanges();
            }

            if (!e.Cancel)
            {
                // The application-wide wait cursor is reset only when the form really closes.
                Application.UseWaitCursor = false;
            }
        }



        private void FileSelectionViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Tag is not CustomFile file)
            {
                return;
            }

            bool addFile = true;

            file.UseInScan = e.Item.Checked;

            // Only add the file to the list after we determine that we can open it.
            if (file.UseInScan)
            {
                try
                {
                    // Loads the stored copy (Directory plus UniqueFileName), not the originally
                    // imported path.
                    CustomPatchFile.LoadFromFile(Path.Combine(file.Directory, file.UniqueFileName), this._model, false);
                }
                catch (System.IO.FileNotFoundException)
                {
                    STMessageBox.ShowError(this, FormResources.MissingInvalidFile, FormResources.ErrorInvalidFile);
                    addFile = false;
                }
                catch (System.IO.InvalidDataException)
                {
                    STMessageBox.ShowError(this, FormResources.MissingInvalidFile, FormResources.ErrorInvalidFile);
                    addFile = false;
                }

                // Uncheck file and remove selection from the file.
                if (!addFile)
                {
                    // Unchecking raises ItemChecked again with Checked false, which only sets
                    // UseInScan and returns.
                    e.Item.Checked = false;
                    file.UseInScan = false;
                }
            }
        }



        private void FileSelectionViewSelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnRemove.Enabled = this.lvFileSelection.SelectedItems.Count > 0;
        }



        /// <summary>
        /// The exception is always traced; only the message box depends on supressMessages.
        /// </summary>
        private static void HandleFailedCustomFileLoad(IWin32Window owner, string fileName, Exception ex, bool supressMessages)
        {
            Trace.Out().Error(ex);

            if (!supressMessages)
            {
                STMessageBox.ShowError(owner, string.Format(CultureInfo.CurrentCulture, FormResources.InvalidCustomPatchFile, fileName), FormResources.OpenFile);
            }
        }



        private void ImportFile(string fileName, bool supressMessages)
        {
            bool loadSuccessful = false;

            try
            {
                // A null result without an exception also counts as failure, and the file is not
                // added.
                loadSuccessful = CustomPatchFile.LoadFromFile(fileName, this._model, true) != null;
            }
            catch (ArgumentException ex)
            {
                HandleFailedCustomFileLoad(this, fileName, ex, supressMessages);
            }
            catch (FormatException ex)
            {
                HandleFailedCustomFileLoad(this, fileName, ex, supressMessages);
            }
            catch (InvalidDataException ex)
            {
                HandleFailedCustomFileLoad(this, fileName, ex, supressMessages);
            }
            catch (IOException ex)
            {
                Trace.Out().Error(ex);

                if (!supressMessages)
                {
                    STMessageBox.ShowError(this, FormResources.CustomPatchNotFound, FormResources.OpenFile);
                }
            }
            catch (Win32Exception ex)
            {
                HandleFailedCustomFileLoad(this, fileName, ex, supressMessages);
            }


            if (loadSuccessful)
            {
                this.AddFileToCollection(fileName, supressMessages);
            }
        }



        /// <summary>
        /// Static and independent of _model: a fresh catalog is read from
        /// ProtectCatalog.WindowsPatchDataPath. ToArray forces every file to load here, so a load
        /// exception reaches the catch in BtnOkClicked.
        /// </summary>
        private static async Task<IReadOnlyList<ValidationError>> LoadCatalogAndCombineAsync(string[] selectedFiles)
        {
            // This currently loads the catalog from the file shipped with the scanner, NOT the downloaded
            // version from the internet, protentially resulting in recommending duplicate updates for
            // superseded cumulative or monthly rollup updates... but this is the legacy behaviour of the
            // scanner and is maintained here.
            WindowsPatchCatalog catalog = await WindowsPatchCatalogExtensions.CreateAsync(ProtectCatalog.WindowsPatchDataPath, false).ConfigureAwait(false);
            WindowsPatchCatalogModelWrapper wrapper = new WindowsPatchCatalogModelWrapper(catalog);
            CustomPatchFile[] availablePatchFiles = selectedFiles.Select(path => CustomPatchFile.LoadFromFile(path, wrapper, true)).ToArray();

            return Combiner.CombineIfValid(catalog, availablePatchFiles);
        }



        private void SetUIEnabled(bool enable)
        {
            // OK needs at least one checked item. Remove is enabled regardless of selection until
            // the next UpdateView.
            this.btnOk.Enabled = enable && this.lvFileSelection.CheckedItems.Count > 0;
            this.btnCancel.Enabled = enable;
            this.btnImport.Enabled = enable;
            this.btnRemove.Enabled = enable;
            this.Enabled = enable;
        }



        private void UpdateView()
        {
            this.BuildFileList();
            // Clearing and refilling the list drops the selection, so Remove is resynced here.
            this.btnRemove.Enabled = this.lvFileSelection.SelectedItems.Count > 0;
        }



        /// <summary>
        /// Disposes the designer components and any cancellation source created by OK.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            if (disposing && this._cancellationToken != null)
            {
                this._cancellationToken.Dispose();
            }

            base.Dispose(disposing);
        }



        /// <summary>
        /// Lays out a checkbox list view with file-name and description columns and the four
        /// buttons. It makes btnOk the AcceptButton and btnCancel the CancelButton, and wires
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomPatchSelector));
            this.lvFileSelection = new ListView();
            this.colFileName = new ColumnHeader();
            this.colDescription = new ColumnHeader();
            this.btnRemove = new STSimpleButton();
            this.pnlSelector = new STLayoutControl();
            this.btnOk = new STSimpleButton();
            this.btnCancel = new STSimpleButton();
            this.btnImport = new STSimpleButton();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcLvFileSelection = new LayoutControlItem();
            this.lcBtnImport = new LayoutControlItem();
            this.lcBtnRemove = new LayoutControlItem();
            this.lcBtnCancel = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.lcBtnOk = new LayoutControlItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            ((ISupportInitialize)this.pnlSelector).BeginInit();
            this.pnlSelector.SuspendLayout();
            ((ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((ISupportInitialize)this.lcLvFileSelection).BeginInit();
            ((ISupportInitialize)this.lcBtnImport).BeginInit();
            ((ISupportInitialize)this.lcBtnRemove).BeginInit();
            ((ISupportInitialize)this.lcBtnCancel).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.lcBtnOk).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem2).BeginInit();
            this.SuspendLayout();
            //
            // lvFileSelection
            //
            this.lvFileSelection.CheckBoxes = true;
            this.lvFileSelection.Columns.AddRange(new ColumnHeader[] { this.colFileName, this.colDescription });
            this.lvFileSelection.FullRowSelect = true;
            this.lvFileSelection.HideSelection = false;
            resources.ApplyResources(this.lvFileSelection, "lvFileSelection");
            this.lvFileSelection.MultiSelect = false;
            this.lvFileSelection.Name = "lvFileSelection";
            this.lvFileSelection.UseCompatibleStateImageBehavior = false;
            this.lvFileSelection.View = View.Details;
            //
            // colFileName
            //
            resources.ApplyResources(this.colFileName, "colFileName");
            //
            // colDescription
            //
            resources.ApplyResources(this.colDescription, "colDescription");
            //
            // btnRemove
            //
            this.btnRemove.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.StyleController = this.pnlSelector;
            this.btnRemove.Click += new EventHandler(this.BtnRemoveClick);
            //
            // pnlSelector
            //
            this.pnlSelector.AllowCustomization = false;
            this.pnlSelector.Controls.Add(this.btnRemove);
            this.pnlSelector.Controls.Add(this.btnOk);
            this.pnlSelector.Controls.Add(this.btnCancel);
            this.pnlSelector.Controls.Add(this.btnImport);
            this.pnlSelector.Controls.Add(this.lvFileSelection);
            resources.ApplyResources(this.pnlSelector, "pnlSelector");
            this.pnlSelector.Name = "pnlSelector";
            this.pnlSelector.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1192, 259, 250, 350);
            this.pnlSelector.Root = this.layoutControlGroup1;
            //
            // btnOk
            //
            this.btnOk.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlSelector;
            this.btnOk.Click += new EventHandler(this.BtnOkClicked);
            //
            // btnCancel
            //
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlSelector;
            this.btnCancel.Click += new EventHandler(this.BtnCancelClicked);
            //
            // btnImport
            //
            this.btnImport.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.StyleController = this.pnlSelector;
            this.btnImport.Click += new EventHandler(this.BtnImportClick);
            //
            // layoutControlGroup1
            //
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { this.lcLvFileSelection, this.lcBtnImport, this.lcBtnRemove, this.lcBtnCancel, this.emptySpaceItem1, this.lcBtnOk, this.emptySpaceItem2 });
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(674, 373);
            this.layoutControlGroup1.TextVisible = false;
            //
            // lcLvFileSelection
            //
            this.lcLvFileSelection.Control = this.lvFileSelection;
            this.lcLvFileSelection.Location = new Point(0, 0);
            this.lcLvFileSelection.Name = "lcLvFileSelection";
            this.lcLvFileSelection.Size = new Size(654, 299);
            resources.ApplyResources(this.lcLvFileSelection, "lcLvFileSelection");
            this.lcLvFileSelection.TextLocation = Locations.Right;
            this.lcLvFileSelection.TextSize = new Size(245, 13);
            //
            // lcBtnImport
            //
            this.lcBtnImport.Control = this.btnImport;
            this.lcBtnImport.Location = new Point(0, 299);
            this.lcBtnImport.Name = "lcBtnImport";
            this.lcBtnImport.Size = new Size(79, 27);
            this.lcBtnImport.TextSize = new Size(0, 0);
            this.lcBtnImport.TextVisible = false;
            //
            // lcBtnRemove
            //
            this.lcBtnRemove.Control = this.btnRemove;
            this.lcBtnRemove.Location = new Point(79, 299);
            this.lcBtnRemove.Name = "lcBtnRemove";
            this.lcBtnRemove.Size = new Size(79, 27);
            this.lcBtnRemove.TextSize = new Size(0, 0);
            this.lcBtnRemove.TextVisible = false;
            //
            // lcBtnCancel
            //
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new Point(575, 326);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new Size(79, 27);
            this.lcBtnCancel.TextSize = new Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            //
            // emptySpaceItem1
            //
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 326);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(496, 27);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            //
            // lcBtnOk
            //
            this.lcBtnOk.Control = this.btnOk;
            this.lcBtnOk.Location = new Point(496, 326);
            this.lcBtnOk.Name = "lcBtnOk";
            this.lcBtnOk.Size = new Size(79, 27);
            this.lcBtnOk.TextSize = new Size(0, 0);
            this.lcBtnOk.TextVisible = false;
            //
            // emptySpaceItem2
            //
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new Point(158, 299);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(496, 27);
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            //
            // CustomPatchSelector
            //
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlSelector);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomPatchSelector";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.CustomPatchSelectorFormClosing);
            ((ISupportInitialize)this.pnlSelector).EndInit();
            this.pnlSelector.ResumeLayout(false);
            ((ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((ISupportInitialize)this.lcLvFileSelection).EndInit();
            ((ISupportInitialize)this.lcBtnImport).EndInit();
            ((ISupportInitialize)this.lcBtnRemove).EndInit();
            ((ISupportInitialize)this.lcBtnCancel).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.lcBtnOk).EndInit();
            ((ISupportInitialize)this.emptySpaceItem2).EndInit();
            this.ResumeLayout(false);
        }
    }
}
