/*
 * Provides the grid screen where a rule's trusted vendor certificates are listed, added, checked,
 * removed and moved. The host calls WireRibbon first to build the shared commands and context
 * menus, then CreateView to bind the certificate collection and build the view, then OnLoadView to
 * attach the grid, mouse, key and help handlers; DestroyView unhooks and disposes the view.
 * Certificates come in from signed files, file-based certificate stores, the clipboard or drags.
 * Duplicates are screened on a cloned collection before anything is added to the live one. Every
 * edit to the live collection runs inside a transaction on its transaction manager, which is
 * committed or rolled back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Ribbons.Command;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using AMConsole.Help;
using AMConsole.Utilities;
using AM;
using AM.Dialogs;
using AM.EcaWorkflowGenerator;
using AM.Language;
using AMConsole.NativeInterop;
using AMConsole.Properties;
using AMConsole.Views;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using UIFramework.Controllers;
using UIFramework.Help;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraGrid.Views.Grid;   
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers
{
    /// <summary>
    /// View Controller for the Trusted Vendors Rule Data grid.
    /// </summary>
    [HelpLink(@"\AM\Configuration\Views\Rules\Common\TrustedVendors")]
    [HelpLink(@"\AM\Configuration\Dialogs\TrustedVendors\AdvancedOptions")]
    public class AMConfigTrustedVendorsDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        #region Constructor

        /// <summary>
        /// Creates the controller for the supplied configuration and parent navigation controller.
        /// </summary>
        /// <param name="inputConfiguration">The configuration being edited.</param>
        /// <param name="parent">The parent navigation controller.</param>
        public AMConfigTrustedVendorsDataViewController(AM.Configuration inputConfiguration, AMNavBarController parent)
        {
            // The configuration is kept for the clipboard rule lookups and snippet import; the
            // parent is told of this controller each time the view loads.
            theConfiguration = inputConfiguration;
            parentController = parent;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks the supplied list of certificates for duplicate entries and displays a message for any found.
        /// </summary>
        /// <param name="importedCertificates">List of certificates to be checked.</param>
        public void CheckForDuplicates(List<DigitalCertificate> importedCertificates)
        {
            // Nothing to check for a null or empty list, so the caller's list is left as it is.
            if (importedCertificates == null || importedCertificates.Count == 0)
            {
                return;
            }

            // Trial adds go into a clone so that detecting clashes neither changes the live
            // collection nor runs outside a transaction.
            DigitalCertificateCollection existingCertificateCollection = data.Clone() as DigitalCertificateCollection;
            bool duplicateFound = false;
            List<DigitalCertificate> duplicateCerts = new List<DigitalCertificate>();

            // Because each accepted certificate stays in the clone, a certificate that clashes
            // with an earlier entry in the same imported list is caught too. Example: data holds X
            // and the list is [X, Y]; X throws on add and is marked, Y is accepted, so the list
            // ends as [Y].
            foreach (DigitalCertificate cert in importedCertificates)
            {
                try
                {
                    existingCertificateCollection.Add(cert.Clone() as DigitalCertificate, true);
                }
                catch (AomMapClashingKeyException)
                {
                    duplicateFound = true;
                    duplicateCerts.Add(cert);
                }
            }

            // A single message is shown, however many duplicates were found.
            if (duplicateFound)
            {
                string caption = Phrase.DuplicateCertificateCaption;
                string message = Phrase.DuplicateCertificateMultipleText;
                XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Removal waits until the loop is done, since changing a List while a foreach walks it
            // throws.
            foreach (DigitalCertificate duplicateCert in duplicateCerts)
            {
                importedCertificates.Remove(duplicateCert);
            }
        }

        #endregion

        #region BaseViewController Overrides

        /// <summary>
        /// Gets the user control representing the view for this view controller.
        /// </summary>
        public override UserControl View
        {
            // Null until CreateView builds the view, and again after DestroyView.
            get { return _view; }
        }

        /// <summary>
        /// Gets the name of this view controller for automation.
        /// </summary>
        public override string AutomationName
        {
            get { return "TVRule"; }
        }

        /// <summary>
        /// Create the associated view control to represent this controller in the user interface.
        /// </summary>
        /// <param name="obj">Configuration data object associated with this view.</param>
        /// <returns>User control reference to the view.</returns>
        public override object CreateView(object obj)
        {
            // Anything that is not a DigitalCertificateCollection, null included, becomes null
            // here and is rejected below.
            data = obj as DigitalCertificateCollection;
            if (data == null)
            {
                throw new ArgumentNullException("obj");
            }

            // Subscribe to changes of the underlying data collection
            data.TransactionManager.AddInternalValidatedHandler(data.QueryPath(), TrustedVendors_InternalValidated);

            // The view is built only once and reused by later calls, so the focused-row handler is
            // attached a single time.
            if (_view == null)
            {
                _view = new AMConfigTrustedVendorsDataView();
                ((GridView)_view.GridViewControl.MainView).FocusedRowChanged
                    += new FocusedRowChangedEventHandler(AMConfigTrustedVendorsDataViewController_FocusedRowChanged);

                // If there are no rules, make sure that the necessary command(s) are disabled.
                if (data.Count == 0)
                {
                    // These commands come from WireRibbon, which therefore has to run before
                    // CreateView is called with an empty collection. An empty list leaves nothing
                    // to remove or check.
                    removeCertCommand.Enabled = false;
                    verifyCertCommand.Enabled = false;
                }
            }

            return _view;
        }

        /// <summary>
        /// Destroys the associated view control and unhooks any event handlers.
        /// </summary>
        public override void DestroyView()
        {
            // The handler is removed by the collection's query path, the same key it was
            // registered under in CreateView.
            if (data.TransactionManager != null)
            {
                data.TransactionManager.RemoveInternalValidatedHandler(data.QueryPath());
            }

            if (_view != null)
            {
                // The handler is detached before disposal, and the field is then cleared so that
                // the next CreateView builds a new view.
                _view.EnforceExpiryCheckEdit.EditValueChanged -= new EventHandler(EnforceExpiryCheckEdit_EditValueChanged);
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Performs the necessary population of the GridView when the user control representing this view loads.
        /// </summary>
        /// <param name="sender">Event source - usually the user control.</param>
        /// <param name="e">Event parameters.</param>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // The grid shows ArrayView, the list form of the collection. SuspendDraw and
            // ResumeDraw swap this binding.
            _view.GridViewControl.DataSource = data.ArrayView;

            // Lets the parent navigation controller know this controller is now the active one.
            parentController.ControllerChanged(this);

            //fill in banner
            string ruleName = (data.Owner as Rule).Name;

            // The rule name comes from the collection's owner, which must be a Rule, or the Name
            // lookup fails. It is put into a localized format string to make the banner.
            _view.BannerCaption = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                language.GetString("TrustedVendorsItemsText"),
                ruleName);

            // Delete removes the selection after asking, and the Apps key opens the context menu
            // over the selection.
            _view.GridViewControl.KeyDown += new KeyEventHandler(GridViewControl_KeyDown);
            _view.GridViewControl.KeyUp += new KeyEventHandler(GridViewControl_KeyUp);

            // Mouse down and mouse move together start drags; double-click best-fits a column or
            // checks a certificate; right mouse up opens a context menu.
            _view.OnGridControlMouseDown += new MouseEventHandler(view_OnGridControlMouseDown);
            _view.OnGridControlDoubleClick += new EventHandler(view_OnGridControlDoubleClick);
            _view.OnGridControlMouseMove += new MouseEventHandler(view_OnGridControlMouseMove);
            _view.OnGridControlMouseUp += new MouseEventHandler(view_OnGridControlMouseUp);

            // Keeps the saved column header width equal to the grid's width.
            _view.GridViewControl.Resize += new EventHandler(GridViewControl_Resize);

            _view.HelpRequested += new HelpEventHandler(view_HelpRequested);

            // Header drawing is watched only to record the header strip's bounds the first time a
            // header is drawn.
            GridView gridView = _view.GridViewControl.MainView as GridView;
            gridView.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(gridView_CustomDrawColumnHeader);

            // Column widths are sized to the loaded content once at load. Adds and pastes size
            // them again afterwards.
            gridView.BestFitColumns();

            // Both events close the grid's active editor, so a change to the expiry checkbox is
            // written back at once instead of waiting for focus to move.
            _view.EnforceExpiryCheckEdit.EditValueChanged += new System.EventHandler(EnforceExpiryCheckEdit_EditValueChanged);
            _view.EnforceExpiryCheckEdit.CheckedChanged += new EventHandler(EnforceExpiryCheckEdit_CheckedChanged);

            // disable cut and copy
            cutCommand.Enabled = false;
            // Cut and copy stay off until a row gets focus or a right-click finds a selection.
            copyCommand.Enabled = false;
            // Paste is offered only if the clipboard already holds this program's clipboard object
            // format, for example from an earlier cut or copy in another rule.
            pasteCommand.Enabled = ClipboardHasData();
        }


        /// <summary>
        /// Performs the necessary actions to wire the ribbon controls for this view.
        /// </summary>
        public override void WireRibbon()
        {
            // The commands are created here, not in the constructor, so CreateView, OnLoadView and
            // WireContextMenus all depend on this method having run first.
            removeCertCommand = new SimpleCommand("bbiRemoveCertificate", On_bbiRemoveCertificate_Click);
            verifyCertCommand = new SimpleCommand("bbiVerifyCertificate", On_bbiVerifyCertificate_Click);
            cutCommand = new SimpleCommand("bbiCut", this.OnCut);
            copyCommand = new SimpleCommand("bbiCopy", this.OnCopy);
            pasteCommand = new SimpleCommand("bbiPaste", this.OnPaste);

            // The set's name is built from the runtime type name, for example
            // "AMConfigTrustedVendorsDataViewControllerRibbonCommands".
            commandSet = new SimpleCommandSet(this.GetType().Name + "RibbonCommands");
            // The add-certificate button uses the same handler as the signed-file button below, so
            // both open the signed-file import.
            addCertificateCommand = new SimpleCommand("bbiAddCertificate", On_bbiAddCertFromSignedFile_Click);
            cmdImportSnippet = new SimpleCommand("bbiImportActiveXTemplate", this.OnImportSnippet);
            commandSet.Add(addCertificateCommand);
            commandSet.Add(removeCertCommand);
            commandSet.Add(verifyCertCommand);
            commandSet.Add(new SimpleCommand("bbiAddCertFromSignedFile", On_bbiAddCertFromSignedFile_Click));
            commandSet.Add(new SimpleCommand("bbiImportFileBasedCertStore", On_bbiImportFileBasedCertStore_Click));
            commandSet.Add(cutCommand);
            commandSet.Add(copyCommand);
            commandSet.Add(pasteCommand);
            commandSet.Add(cmdImportSnippet);

            // Must come after the commands above are created, because the context menus reuse the
            // same command instances. Enabling or disabling one therefore changes the ribbon and
            // every menu together.
            WireContextMenus();

            // Names the ribbon page the host shows while this view is active.
            ActiveRibbonPage = "ruleItemsPage";
        }

        #endregion

        #region IGridUpdateHelper Members

        /// <summary>
        /// Explicit interface forwarding to the protected SuspendDraw and ResumeDraw below, which
        /// rebind the grid rather than pause painting.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            this.SuspendDraw();
        }

        void IGridUpdateHelper.ResumeDraw()
        {
            this.ResumeDraw();
        }

        #endregion

        #region IHelpTopicSource Members

        string IHelpTopicSource.Topic
        {
            // Matches the first HelpLink attribute on the class, the help topic for the view
            // itself.
            get { return @"\AM\Configuration\Views\Rules\Common\TrustedVendors"; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property to set rule associated with the data set via its parent navigation controller.
        /// </summary>
        public Rule Rule
        {
            // Write-only. Cut, copy and snippet import read this rule, so it must be set before
            // any of them are used.
            set { this._rule = value; }
        }

        #endregion

        #region Protected Methods

        #region private methods

        private void AMConfigTrustedVendorsDataViewController_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Only a handle of zero or above is treated as a data row here; negative handles, such
            // as the invalid handle, disable remove and check.
            if (e.FocusedRowHandle > -1)
            {
                this.removeCertCommand.Enabled = this.data.Count > 0;
                this.verifyCertCommand.Enabled = this.data.Count > 0;
                this.copyCommand.Enabled = this.data.Count > 0;
                this.cutCommand.Enabled = this.data.Count > 0;
            }
            else
            {
                // Cut and copy are left in their current state when no data row is focused.
                this.removeCertCommand.Enabled = false;
                this.verifyCertCommand.Enabled = false;
            }
        }

        /// <summary>
        /// Starts a drag of the selected certificates. The drop target learns the source rule and
        /// list from the drag object and decides whether to delete from the source.
        /// </summary>
        private void DoDrag(bool deleteFromThisCollection)
        {
            List<RuleItem> certificates;
            GetSelectedCertificates(out certificates);

            // An empty selection starts no drag.
            if (certificates.Count > 0)
            {
                AMDragObject<RuleItem> dragObj = new AMDragObject<RuleItem>();
                dragObj.DragObjects = certificates;
                dragObj.FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.TrustedVendorsCollection;
                dragObj.SourceRule = this.data.Owner as Rule;
                dragObj.DeleteFromSource = deleteFromThisCollection;
                dragObj.SourceController = this;

                // A copy drag leaves the source untouched; a move drag sets DeleteFromSource, so
                // the target can remove the items from this collection.
                DragDropEffects effect = DragDropEffects.Copy;
                if (deleteFromThisCollection)
                {
                    effect = DragDropEffects.Move;
                }

                this._view.GridViewControl.DoDragDrop(dragObj, effect);
            }
        }

        /// <summary>
        /// Closing the editor writes the checkbox's new value through to the bound certificate row.
        /// </summary>
        private void EnforceExpiryCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            (this._view.GridViewControl.MainView as GridView).CloseEditor();
        }

        private void EnforceExpiryCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            _view.GridViewControl.MainView.CloseEditor();
        }

        /// <summary>
        /// Imports certificates from a certificate store file the user picks. The path is: parse
        /// the file, drop duplicates, let the user prune the list in a dialog, then add what is
        /// left in one transaction. importAll is passed to the native browse call.
        /// </summary>
        private void GetCertificatesFromStore(bool importAll)
        {
            using (OpenFileDialog importFromFileDialog = new OpenFileDialog())
            {
                importFromFileDialog.Filter = Resources.CertificateStoresFilter;
                importFromFileDialog.Title = Phrase.TVOpenFromFileBasedStoreCaption;

                bool duplicateFound = false;
                // If the user cancels the file dialog, nothing happens at all.
                if (importFromFileDialog.ShowDialog(this._view) == DialogResult.OK)
                {
                    this._view.Cursor = Cursors.WaitCursor;

                    X509Certificate2Collection store;
                    try
                    {
                        // The native browse is given the view's window handle as owner. Any
                        // exception it raises, such as from an unreadable or non-store file, shows
                        // a message naming the file, restores the cursor and ends the import.
                        DigitalCertificateInterop.BrowseFileStore(importFromFileDialog.FileName, out store, this.View.Handle, importAll);
                    }
                    catch (Exception)
                    {
                        string caption = Phrase.NotValidStoreCertificateCaption;
                        string message = Phrase.NotValidStoreCertificateText(importFromFileDialog.FileName);
                        XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _view.Cursor = Cursors.Default;
                        return;
                    }

                    // Each store certificate becomes a new DigitalCertificate. Its description
                    // starts as the subject's simple name, and its raw DER bytes are kept as
                    // Base64 text.
                    List<DigitalCertificate> newCerts = new List<DigitalCertificate>();
                    foreach (X509Certificate2 cert in store)
                    {
                        DigitalCertificate digitalCertificate = DigitalCertificate.ManufactureInstance();
                        digitalCertificate.ExpiryDate = cert.GetExpirationDateString();
                        digitalCertificate.IssuedTo = cert.GetNameInfo(X509NameType.SimpleName, false);
                        digitalCertificate.Description = digitalCertificate.IssuedTo;
                        digitalCertificate.RawCertificateData = Convert.ToBase64String(cert.GetRawCertData());

                        newCerts.Add(digitalCertificate);
                    }

                    // CheckForDuplicates removes clashing certificates in place and reports them
                    // itself.
                    CheckForDuplicates(newCerts);

                    // If every certificate was a duplicate, the dialog is skipped, as the
                    // duplicate message has already been shown.
                    if (newCerts.Count == 0)
                    {
                        _view.Cursor = Cursors.Default;
                        return;
                    }

                    using (VerifyMultipleCertificatesDialog newDialog = new VerifyMultipleCertificatesDialog())
                    {
                        newDialog.SetupCertificates(newCerts);
                        newDialog.HelpRequested += new HelpEventHandler(optionsDlg_HelpRequested);

                        // Cancelling the dialog adds nothing, and no transaction is started.
                        if (newDialog.ShowDialog(this._view) == DialogResult.OK)
                        {
                            // Certificates the user dropped in the dialog are taken out of the
                            // list before any are added.
                            foreach (DigitalCertificate cert in newDialog.RemovedCertificates)
                            {
                                newCerts.Remove(cert);
                            }

                            // One transaction wraps the whole batch, so all the added certificates
                            // commit together.
                            data.TransactionManager.BeginTransaction(Phrase.AddCertificatesFromCertStore);

                            foreach (DigitalCertificate cert in newCerts)
                            {
                                try
                                {
                                    // The clash catch stays as a guard, although
                                    // CheckForDuplicates has already screened this batch.
                                    data.Add(cert, true);
                                    // Each added certificate is selected in turn, so the last one
                                    // added ends up focused and selected.
                                    this.SelectRuleItem(cert);
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    duplicateFound = true;
                                }
                            }

                            data.TransactionManager.Commit();
                            (_view.GridViewControl.MainView as GridView).BestFitColumns();
                        }
                    }

                    // The cursor is restored on every path that gets past the file dialog and
                    // store parsing.
                    _view.Cursor = Cursors.Default;

                    if(duplicateFound)
                    {
                        string caption = Phrase.DuplicateCertificateCaption;
                        string message = Phrase.DuplicateCertificateMultipleText;
                        XtraMessageBox.Show(_view, message,caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Always gives a list, which is empty when the main view is not a ColumnView or nothing is
        /// selected.
        /// </summary>
        private void GetSelectedCertificates(out List<RuleItem> certificates) 
        {
            certificates = new List<RuleItem>();

            ColumnView view = _view.GridViewControl.MainView as ColumnView;
            if (view != null)
            {
                int[] selectedRows = view.GetSelectedRows();

                if (selectedRows.Length > 0)
                {
                    foreach (int selectedRow in selectedRows)
                    {
                        // Selected row handles are mapped to data source indexes first, so a
                        // sorted or filtered grid still returns the right items. Example: a handle
                        // of 0 on a grid sorted by expiry could map to ArrayView[3].
                        certificates.Add(data.ArrayView[view.GetDataSourceRowIndex(selectedRow)]);
                    }
                }
            }
        }

        private void gridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Only the first header drawn after load records its bounds, stretched to the full
            // grid width; later draws change nothing.
            if (firstColumnHeader)
            {
                columnHeaderRegion = e.Bounds;
                columnHeaderRegion.Width = _view.GridViewControl.Width;
            }
            firstColumnHeader = false;
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete takes the same path as the ribbon remove button, confirmation prompt
            // included, and does nothing while the grid has no data rows.
            if (e.KeyCode == Keys.Delete && _view.GridViewControl.MainView.DataRowCount > 0)
            {
                On_bbiRemoveCertificate_Click(sender, e);
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (context menu) key opens the menu at a point computed from the selection,
            // since there is no mouse position to use.
            if (e.KeyCode == Keys.Apps)
            {
                // The fallback point near the top-left corner is used when no selected row is
                // visible.
                int x = 5;
                int y = 5;
                ColumnView view = _view.GridViewControl.MainView as ColumnView;
                if (view != null)
                {
                    int[] selectedRows = view.GetSelectedRows();
                    // The menu is placed at the centre of the first visible selected row. Example:
                    // bounds Left 0, Right 400, Top 40, Bottom 60 give (200, 50).
                    foreach (int rowHandle in selectedRows)
                    {
                        if (RowVisibleState.Visible == _view.GridView.IsRowVisible(rowHandle))
                        {
                            GridViewInfo gridViewInfo = _view.GridView.GetViewInfo() as GridViewInfo;
                            GridRowInfo gridRowInfo = gridViewInfo.GetGridRowInfo(rowHandle);
                            x = (gridRowInfo.Bounds.Left + gridRowInfo.Bounds.Right) / 2;
                            y = (gridRowInfo.Bounds.Top + gridRowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }

                // ShowContextMenu hit-tests this point to choose which menu appears.
                this.ShowContextMenu(x, y);
                e.Handled = true;
            }
        }

        private void GridViewControl_Resize(object sender, System.EventArgs e)
        {
            // Only the width follows the grid; the height and position of the saved header region
            // stay as they were first recorded.
            columnHeaderRegion.Width = _view.GridViewControl.Width;
        }

        /// <summary>
        /// Imports the signing certificate of a file the user picks. It follows the same screen,
        /// confirm and add path as the store import, but with a single certificate.
        /// </summary>
        private void On_bbiAddCertFromSignedFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog importFromSignedFileDialog = new OpenFileDialog())
            {
                importFromSignedFileDialog.Filter = Phrase.SignedFilesFilter;
                importFromSignedFileDialog.Title = Phrase.TVOpenFromSignedFileCaption;

                if (importFromSignedFileDialog.ShowDialog(this._view) == DialogResult.OK)
                {
                    this._view.Cursor = Cursors.WaitCursor;

                    String appName = importFromSignedFileDialog.FileName;
                    X509Certificate2 cert;

                    try
                    {
                        // If reading fails, the exception text is shown, and cert is then set to
                        // null, so the no-certificate message below is also shown.
                        DigitalCertificateInterop.ReadCertFromSignedFile(appName, out cert);
                    }
                    catch(Exception interopEx)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(interopEx.Message);
                        cert = null;
                    }

                    if (cert != null)
                    {
                        // The conversion is the same as in the store import: simple subject name
                        // as IssuedTo and Description, raw bytes as Base64.
                        DigitalCertificate digitalCertificate = DigitalCertificate.ManufactureInstance();
                        digitalCertificate.ExpiryDate = cert.GetExpirationDateString();
                        digitalCertificate.IssuedTo = cert.GetNameInfo(X509NameType.SimpleName, false);
                        digitalCertificate.Description = digitalCertificate.IssuedTo;
                        digitalCertificate.RawCertificateData = Convert.ToBase64String(cert.GetRawCertData());

                        List<DigitalCertificate> newCerts = new List<DigitalCertificate>();
                        newCerts.Add(digitalCertificate);

                        // A one-item list lets the shared duplicate check and dialog be reused; a
                        // duplicate empties it.
                        CheckForDuplicates(newCerts);
                        // An early return here restores the cursor but skips the column best-fit
                        // below.
                        if (newCerts.Count == 0)
                        {
                            _view.Cursor = Cursors.Default;
                            return;
                        }

                        using (VerifyMultipleCertificatesDialog newDialog = new VerifyMultipleCertificatesDialog())
                        {
                            newDialog.SetupCertificates(newCerts);
                            newDialog.HelpRequested += new HelpEventHandler(optionsDlg_HelpRequested);

                            if (newDialog.ShowDialog(this._view) == DialogResult.OK)
                            {
                                foreach (DigitalCertificate removedCert in newDialog.RemovedCertificates)
                                {
                                    newCerts.Remove(removedCert);
                                }

                                // The user may have removed the only certificate in the dialog, in
                                // which case no transaction is started.
                                if (newCerts.Count > 0)
                                {
                                    bool duplicateFound = false;
                                    data.TransactionManager.BeginTransaction(Phrase.AddCertificateFromSignedExecutable);

                                    foreach (DigitalCertificate newCert in newCerts)
                                    {  
                                        try
                                        {
                                            data.Add(newCert, true);
                                            this.SelectRuleItem(newCert);
                                        }
                                        catch (AomMapClashingKeyException)
                                        {
                                            duplicateFound = true;
                                        }
                                    }

                                    // Commit runs even if the add clashed, leaving a transaction
                                    // with no changes; the singular duplicate text is then shown.
                                    data.TransactionManager.Commit();
                                    if(duplicateFound)
                                    {
                                        string caption = Phrase.DuplicateCertificateCaption;
                                        string message = Phrase.DuplicateCertificateText;
                                        XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        string message = Phrase.NoCertificateFoundText;
                        string caption = Phrase.NoCertificateFoundCaption;

                        XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    (_view.GridViewControl.MainView as GridView).BestFitColumns();
                    // Reached after both a successful add and the no-certificate message.
                    this._view.Cursor = Cursors.Default;
                }
            }
        }

        private void On_bbiImportFileBasedCertStore_Click(object sender, EventArgs e)
        {
            // Only this handler calls the store import, and it always passes true.
            this.GetCertificatesFromStore(true);
        }

        /// <summary>
        /// Removes the selected certificates after a Yes/No confirmation, all in one transaction.
        /// </summary>
        private void On_bbiRemoveCertificate_Click(object sender, EventArgs e)
        {
            List<RuleItem> certificates;
            this.GetSelectedCertificates(out certificates);

            string caption = language.GetString("ConfirmRemoveCaption");
            string message;
            // One selection gives a message that names the certificate's description. Any other
            // count, zero included, gives the general plural text.
            if (certificates.Count == 1)
            {
                message = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture,
                    language.GetString("RemoveSelectedCertificateText"), 
                    certificates[0].Description);
            }
            else
            {
                message = language.GetString("RemoveSelectedCertificatesText");
            }

            // Answering No leaves the collection untouched.
            if (XtraMessageBox.Show(
                this._view,
                message,
                caption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }            

            // An empty selection stops here after the prompt, without starting a transaction.
            if (certificates.Count > 0)
            {
                // The transaction name is picked by count, so the undo text reads as singular or
                // plural.
                if (certificates.Count == 1)
                {
                    this.data.TransactionManager.BeginTransaction(language.GetString("RemoveCertificateTransaction"));
                }
                else
                {
                    this.data.TransactionManager.BeginTransaction(language.GetString("RemoveCertificateMultipleTransaction"));
                }

                foreach (RuleItem certificate in certificates)
                {
                    this.data.Remove(certificate);
                }

                this.data.TransactionManager.Commit();

                // Ensure that an item remains selected after a multi select remove operation.
                ColumnView view = this._view.GridViewControl.MainView as ColumnView;
                // After the removal the grid moves focus to a remaining row, and selecting it
                // keeps a selection for the next command.
                if (view != null)
                {
                    int focusedRowHandle = view.FocusedRowHandle;
                    view.SelectRow(focusedRowHandle);
                }
            }
        }

        private void On_bbiVerifyCertificate_Click(object sender, EventArgs e)
        {
            // Opens the single-certificate options or the multi-certificate dialog, depending on
            // how many rows are selected.
            this.VerifyCertificates();
        }

        private void OnImportSnippet(object sender, CommandExecuteEventArgs e)
        {
            // Uses the configuration from the constructor and the rule set through the Rule
            // property.
            ImportSnippetHelper.Import(theConfiguration, _rule);
        }

        private void optionsDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the advanced-options help topic, the second HelpLink on the class, for both
            // certificate dialogs.
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\TrustedVendors\AdvancedOptions");
        }

        private void TrustedVendors_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // Runs after any validated change to the collection, including commits made elsewhere,
            // so remove and check stay enabled only while certificates remain.
            this.removeCertCommand.Enabled = (data.Count != 0);
            this.verifyCertCommand.Enabled = (data.Count != 0);
        }

        private void VerifyCertificates()
        {
            List<RuleItem> certificates;
            this.GetSelectedCertificates(out certificates);

            // Exactly one selected row opens the per-certificate options. Zero or several go to
            // the multi dialog, which returns at once for zero.
            if (certificates.Count == 1)
            {
                DigitalCertificate certificate = certificates[0] as DigitalCertificate;
                this.VerifySingleCertificate(certificate);
            }
            else
            {
                this.VerifyMultipleCertificates(certificates);                
            }
        }

        private void VerifyMultipleCertificates(List<RuleItem> selectedCertificates)
        {
            List<DigitalCertificate> certificates = new List<DigitalCertificate>();
            foreach (RuleItem cert in selectedCertificates)
            {
                // Rule items that are not DigitalCertificate instances become null entries in this
                // list.
                certificates.Add(cert as DigitalCertificate);
            }

            if (certificates.Count == 0)
            {
                return;
            }

            using (VerifyMultipleCertificatesDialog optionsDlg = new VerifyMultipleCertificatesDialog())
            {
                // The transaction opens before the dialog, so changes made while it is open fall
                // inside it. OK commits them along with the removals, and any other result rolls
                // them all back.
                this.data.TransactionManager.BeginTransaction(Phrase.MultipleCertificateEditTransaction);
                optionsDlg.SetupCertificates(certificates);
                optionsDlg.HelpRequested += new HelpEventHandler(optionsDlg_HelpRequested);

                if (optionsDlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (DigitalCertificate cert in optionsDlg.RemovedCertificates)
                    {
                        // Certificates the user removes in the dialog are deleted from the live
                        // collection.
                        this.data.Remove(cert);
                    }

                    this.data.TransactionManager.Commit();
                }
                else
                {
                    this.data.TransactionManager.Rollback();
                }
            }
        }

        private void VerifySingleCertificate(DigitalCertificate certificate)
        {
            using (AdvancedCertificateOptionsDialog optionsdlg = new AdvancedCertificateOptionsDialog())
            {
                optionsdlg.HelpRequested += new HelpEventHandler(optionsDlg_HelpRequested);
                this.data.TransactionManager.BeginTransaction(Phrase.SetCertificateAdvancedOptions);
                optionsdlg.Certificate = certificate;
                // The stored int is cast to the verification flags enum for the dialog, and cast
                // back to int on save.
                optionsdlg.IgnoreErrorMask = (X509VerificationFlags)certificate.ErrorIgnoreFlags;
                optionsdlg.EnforceExpiryDate = certificate.EnforceExpiryDate;

                // The values before editing are kept, so an OK with no change can be told apart.
                X509VerificationFlags originalMask = optionsdlg.IgnoreErrorMask;
                bool originalExpiryDate = optionsdlg.EnforceExpiryDate;

                if (optionsdlg.ShowDialog(this._view) == DialogResult.OK)
                {
                    X509VerificationFlags newMask = optionsdlg.IgnoreErrorMask;
                    bool newExpiryDate = optionsdlg.EnforceExpiryDate;

                    // The commit happens only if the mask or expiry setting changed. Example:
                    // ignore mask and expiry unchanged → rollback, leaving no empty undo step.
                    if (!newMask.Equals(originalMask) || newExpiryDate != originalExpiryDate)
                    {
                        certificate.ErrorIgnoreFlags = (int)optionsdlg.IgnoreErrorMask;
                        certificate.EnforceExpiryDate = optionsdlg.EnforceExpiryDate;
                        this.data.TransactionManager.Commit();
                    }
                    else
                    {
                        this.data.TransactionManager.Rollback();
                    }
                }
                else
                {
                    // Cancel also rolls back the transaction opened above.
                    this.data.TransactionManager.Rollback();
                }
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Resolves the topic from this controller's own help data.
            HelpLinkResolver.Launch(this);
        }

        private void view_OnGridControlDoubleClick(object sender, EventArgs e)
        {
            // The event arguments are taken as grid mouse arguments to get the click point for the
            // hit test.
            DXMouseEventArgs doubleClickArgs = e as DXMouseEventArgs;
            GridHitInfo hitInfo = _view.GridViewControl.MainView.CalcHitInfo(new System.Drawing.Point(doubleClickArgs.X, doubleClickArgs.Y)) as GridHitInfo;
            // A double-click on a column header best-fits that column. A double-click on a row or
            // cell opens certificate checking for the selection.
            if (hitInfo.InColumnPanel)
            {
                if (hitInfo.Column != null)
                {
                    hitInfo.Column.BestFit();
                }
            }
            else if (hitInfo.InRow || hitInfo.InRowCell)
            {
                this.VerifyCertificates();
            }
        }

        private void view_OnGridControlMouseDown(object sender, MouseEventArgs e)
        {
            // Clearing this first means that only a left press on a row can start a drag.
            downHitInfo = null;

            GridHitInfo hitInfo = _view.GridView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && hitInfo.InRow)
            {
                downHitInfo = hitInfo;
            }
        }

        private void view_OnGridControlMouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button stays down after a press recorded on a row.
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                ColumnView view = _view.GridViewControl.MainView as ColumnView;
                if (view != null)
                {
                    // The pressed row is selected so that it is part of what gets dragged.
                    view.SelectRow(downHitInfo.RowHandle);

                    System.Drawing.Size dragSize = SystemInformation.DragSize;
                    // A box of the system drag size is centred on the press point. Example: drag
                    // size 4×4 and a press at (100,50) give a box from (98,48), so moving to
                    // (103,50) leaves it and starts the drag.
                    System.Drawing.Rectangle dragRect = new System.Drawing.Rectangle(
                        new System.Drawing.Point(
                            downHitInfo.HitPoint.X - dragSize.Width / 2,
                            downHitInfo.HitPoint.Y - dragSize.Height / 2
                            ),
                        dragSize
                        );

                    if (!dragRect.Contains(new System.Drawing.Point(e.X, e.Y)))
                    {
                        // Ctrl held on its own makes a copy; any other state, Ctrl+Shift included,
                        // makes a move that deletes from this collection.
                        bool control = (Control.ModifierKeys == Keys.Control);
                        this.DoDrag(!control);

                        // Clearing the press stops one button press from starting a second drag.
                        downHitInfo = null;
                    }
                }
            }
        }

        private void view_OnGridControlMouseUp(object sender, MouseEventArgs e)
        {
            // On right-click, cut and copy follow the current selection before the menu opens.
            if (e.Button == MouseButtons.Right)
            {
                List<RuleItem> certificates;
                GetSelectedCertificates(out certificates);
                this.cutCommand.Enabled = certificates.Count > 0;
                this.copyCommand.Enabled = certificates.Count > 0;

                this.ShowContextMenu(e.X, e.Y);
            }
        }

        #endregion protected methods

        #endregion Protected Methods

        #region Protected Methods

        /// <summary>
        /// Rebinds the grid to the live collection, ending the snapshot binding made by
        /// SuspendDraw.
        /// </summary>
        protected void ResumeDraw()
        {
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw()
        {
            // The grid is bound to a cloned snapshot, so changes to the live collection do not
            // reach the display until ResumeDraw rebinds it.
            DigitalCertificateCollection snapshot = (DigitalCertificateCollection)data.Clone();
            _view.GridViewControl.DataSource = snapshot.ArrayView;
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Picks one of the three context menus from the hit point and the current selection.
        /// </summary>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            GridHitInfo info = _view.GridViewControl.MainView.CalcHitInfo(new System.Drawing.Point(xPosition, yPosition)) as GridHitInfo;

            // A click on a column header shows no menu.
            if (!info.InColumn)
            {
                // Empty space below the rows gets the general menu, which has clipboard and import
                // commands only.
                if (info.RowHandle == GridControl.InvalidRowHandle)
                {
                    this.generalContextMenu.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                }
                else
                {
                    List<RuleItem> certificates;
                    GetSelectedCertificates(out certificates);
                    // The menu depends on how many rows are selected, not only on the row under
                    // the pointer.
                    if (certificates.Count > 1)
                    {
                        this.multiSelectContextMenu.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                    }
                    else
                    {
                        this.certificateContextMenu.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                    }
                }
            }

        }
    
        private void WireContextMenus()
        {

            // The same command nodes head all three menus, so they share one enabled state.
            CommandNode[] generalCommands = new CommandNode[] {
                this.cutCommand,
                this.copyCommand,
                this.pasteCommand,
                new CommandSeparator()
            };

            // Context menu when right click outside a cert item.
            this.generalContextMenu = new ContextCommandSet(this.GetType().Name + "generalContextMenu");
            this.generalContextMenu.AddRange(generalCommands);

            this.generalContextMenu.AddRange(new CommandNode[]{
                new SimpleCommand("bbiAddCertFromSignedFile", On_bbiAddCertFromSignedFile_Click),
                new SimpleCommand("bbiImportFileBasedCertStore", On_bbiImportFileBasedCertStore_Click)
            });


            // The view command exists only in the single-certificate menu, since viewing works on
            // one certificate.
            SimpleCommand viewCert = new SimpleCommand(Phrase.ContextCertView, (sender, e) => OnViewCertificateClick(sender, e));

            this.certificateContextMenu = new ContextCommandSet(this.GetType().Name + "certificateContextMenu");
            this.certificateContextMenu.AddRange(generalCommands);
            this.certificateContextMenu.AddRange(new CommandNode[]
            {
                viewCert,
                verifyCertCommand
            });

            // A separator keeps remove apart from the view and check commands.
            this.certificateContextMenu.Add(new CommandSeparator());
            this.certificateContextMenu.Add(removeCertCommand);

            this.multiSelectContextMenu = new ContextCommandSet(this.GetType().Name + "multiSelectContextMenu");
            this.multiSelectContextMenu.AddRange(generalCommands);
            // Multi-select offers check and remove but no view.
            this.multiSelectContextMenu.Add(verifyCertCommand);

            this.multiSelectContextMenu.Add(new CommandSeparator());
            this.multiSelectContextMenu.Add(removeCertCommand);
        }

        private void OnViewCertificateClick(object sender, EventArgs e)
        {
            List<RuleItem> certificates;
            GetSelectedCertificates(out certificates);

            // Nothing is shown unless exactly one certificate is selected.
            if (certificates.Count == 1)
            {
                DigitalCertificate certificate = certificates[0] as DigitalCertificate;

                if (certificate != null)
                {
                    // The stored Base64 raw data is decoded and imported, and then shown in the
                    // system certificate dialog owned by this view's window.
                    X509Certificate2 existingCertificate = new X509Certificate2();
                    try
                    {
                        existingCertificate.Import(Convert.FromBase64String(certificate.RawCertificateData));
                        X509Certificate2UI.DisplayCertificate(existingCertificate, View.Handle);
                    }
                    catch (CryptographicException)
                    {

                    }
                    finally
                    {
                        // The certificate object is disposed whether or not the dialog was shown.
                        existingCertificate.Dispose();
                    }
                }
            }
        }

        #endregion Private Methods

        #region AMNavBarController Helpers

        private void OnCut(object sender, EventArgs e)
        {
            // A cut marks the clipboard data for deletion from this rule when it is pasted
            // elsewhere.
            this.DoClipboardAction(true);
        }

        private void OnCopy(object sender, EventArgs e)
        {
            this.DoClipboardAction(false);
        }

        /// <summary>
        /// Finds the live rule in the configuration that a clipboard object came from.
        /// </summary>
        private AM.Rule GetSourceRuleFromClipboardObject(AMClipboardObject clipboardObj)
        {
            AM.Rule sourceRule = null;
            // The name is read by parsing the rule XML held in the clipboard object, and then
            // looked up in the configuration list for that rule type; unknown types leave the
            // result null.
            string sourceRuleName = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);

            if (clipboardObj.SourceRuleType == typeof(AM.UserRule))
            {
                sourceRule = theConfiguration.UserRules.Item(sourceRuleName);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.GroupRule))
            {
                sourceRule = theConfiguration.GroupRules.Item(sourceRuleName);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.ScriptedRule))
            {
                sourceRule = theConfiguration.ScriptedRules.Item(sourceRuleName);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.DeviceRule))
            {
                sourceRule = theConfiguration.DeviceRules.Item(sourceRuleName);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.CustomRule))
            {
                sourceRule = theConfiguration.CustomRules.Item(sourceRuleName);
            }
            else if (clipboardObj.SourceRuleType == typeof(AM.ProcessRule))
            {
                sourceRule = theConfiguration.ProcessRules.Item(sourceRuleName);
            }

            return sourceRule;
        }

        private void OnPaste(object sender, EventArgs e)
        {
            // Flags gathered across the paste: whether the source rule could be rebuilt, and
            // whether any error message is needed at the end.
            bool ruleCanBecreated = false;
            bool movedRuleHasBeenDeleted = false;
            bool exceptionRaised = false;

            // test that clipboard data exists and is of the correct type
            if (ClipboardHasData())
            {
                // Collects pasted items that clash with existing certificates, so they can be
                // listed after the paste.
                List<RuleItem> duplicates = new List<RuleItem>();

                IDataObject clipboardData = Clipboard.GetDataObject();
                string dataFormat = typeof(AMClipboardObject).FullName;

                // The format name is the clipboard object's full type name, the same name
                // DoClipboardAction writes under.
                AMClipboardObject clipboardObj = clipboardData.GetData(dataFormat) as AMClipboardObject;
                if (clipboardObj != null)
                {
                    AM.Rule clone = null;
                    // Resolves the live source rule; the cut branch below removes items from it.
                    AM.Rule sourceRule = this.GetSourceRuleFromClipboardObject(clipboardObj);

                    // Only the six known rule types take part; any other source type skips the
                    // paste without a message.
                    if (clipboardObj.SourceRuleType.FullName.Equals(typeof(AM.GroupRule).FullName, StringComparison.CurrentCulture) ||
                        clipboardObj.SourceRuleType.FullName.Equals(typeof(AM.UserRule).FullName, StringComparison.CurrentCulture) ||
                        clipboardObj.SourceRuleType.FullName.Equals(typeof(AM.ScriptedRule).FullName, StringComparison.CurrentCulture) ||
                        clipboardObj.SourceRuleType.FullName.Equals(typeof(AM.DeviceRule).FullName, StringComparison.CurrentCulture) ||
                        clipboardObj.SourceRuleType.FullName.Equals(typeof(AM.CustomRule).FullName, StringComparison.CurrentCulture) ||
                        clipboardObj.SourceRuleType.FullName.Equals(typeof(AM.ProcessRule).FullName, StringComparison.CurrentCulture)
                        )
                    {
                        // A copy of the source rule is made and then loaded from the rule XML
                        // saved at copy time.
                        CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out clone);

                        clone.ParseXml(clipboardObj.SourceRule);
                        ruleCanBecreated = true;
                    }

                    if (ruleCanBecreated)
                    {
                        // The paste goes ahead only when the rebuilt rule's identifier differs
                        // from this collection's identifier.
                        if (!clone.AomObjectIdentifier.Equals(
                            data.AomObjectIdentifier,
                            StringComparison.CurrentCulture))
                        {
                            // Looks up the source rule again, the same way
                            // GetSourceRuleFromClipboardObject does.
                            string sourceRuleName = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);

                            if (clipboardObj.SourceRuleType == typeof(AM.UserRule))
                            {
                                sourceRule = theConfiguration.UserRules.Item(sourceRuleName);
                            }
                            else if (clipboardObj.SourceRuleType == typeof(AM.GroupRule))
                            {
                                sourceRule = theConfiguration.GroupRules.Item(sourceRuleName);
                            }
                            else if (clipboardObj.SourceRuleType == typeof(AM.ScriptedRule))
                            {
                                sourceRule = theConfiguration.ScriptedRules.Item(sourceRuleName);
                            }
                            else if (clipboardObj.SourceRuleType == typeof(AM.DeviceRule))
                            {
                                sourceRule = theConfiguration.DeviceRules.Item(sourceRuleName);
                            }
                            else if (clipboardObj.SourceRuleType == typeof(AM.CustomRule))
                            {
                                sourceRule = theConfiguration.CustomRules.Item(sourceRuleName);
                            }
                            else if (clipboardObj.SourceRuleType == typeof(AM.ProcessRule))
                            {
                                sourceRule = theConfiguration.ProcessRules.Item(sourceRuleName);
                            }

                            // The copied items were saved as rule-item collection XML. A parse
                            // failure only sets the error flag, and whatever was parsed is still
                            // pasted.
                            RuleItemCollection objectsCollection = RuleItemCollection.ManufactureInstance();
                            try
                            {
                                objectsCollection.ParseXml(
                                    clipboardObj.SourceObjectsCollectionXml);
                            }
                            catch
                            {
                                exceptionRaised = true;
                            }

                            // For a cut, each pasted certificate is removed from the source rule
                            // in the same transaction.
                            bool sourceRuleCut = clipboardObj.DeleteFromSource;
                            string transactionName = this.language.GetString("PasteIntoTrustedVendorsTransaction");
                            // One transaction covers all the adds and any source removals.
                            this.data.TransactionManager.BeginTransaction(transactionName);
                            int itemsPasted = 0;

                            foreach (AM.RuleItem item in objectsCollection)
                            {
                                try
                                {
                                    // Only certificates can go into this list; any other item type
                                    // is skipped and flagged for the error message.
                                    if (item is DigitalCertificate)
                                    {
                                        DigitalCertificate theCertificate = item as DigitalCertificate;
                                        // A clone is added, not the parsed instance.
                                        this.data.Add((item as DigitalCertificate).Clone() as DigitalCertificate, true);
                                        itemsPasted++;
                                        if (sourceRuleCut)
                                        {
                                            // Source trusted vendors are removed by raw
                                            // certificate data, the key they are stored under
                                            // there.
                                            sourceRule.TrustedVendors.Remove(theCertificate.RawCertificateData);
                                        }
                                    }
                                    else
                                    {
                                        exceptionRaised = true;
                                    }
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    // A clash leaves the item out and lists it for the duplicates
                                    // dialog.
                                    duplicates.Add(item);
                                }
                                catch (ArgumentException)
                                {
                                }
                                catch (NullReferenceException)
                                {
                                }
                            }

                            // Commit only if something was pasted; otherwise roll back so no empty
                            // undo step is left.
                            if(itemsPasted > 0)
                            {
                                this.data.TransactionManager.Commit();
                            }
                            else
                            {
                                this.data.TransactionManager.Rollback();
                            }


                            (_view.GridViewControl.MainView as GridView).BestFitColumns();

                            if (sourceRuleCut)
                            {
                                //Clear the clipboard if the content has been moved 
                                //so it can't be pasted twice.
                                Clipboard.Clear();
                                // After the clipboard is cleared, paste is disabled to match.
                                this.pasteCommand.Enabled = false;
                            }
                        }

                        // Lists the items that were not pasted because they already exist here.
                        if (duplicates.Count > 0)
                        {
                            using (DragAndDropDuplicatesDialog duplicatesDialog = new DragAndDropDuplicatesDialog(duplicates))
                            {
                                duplicatesDialog.ShowDialog();
                            }
                        }

                        // Reports items that were not certificates or collection XML that failed
                        // to parse.
                        if (exceptionRaised)
                        {
                            string message = this.language.GetString("NavBarUnableToDropText");
                            string caption = this.language.GetString("NavBarUnableToDropCaption");
                            XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a rule's name from its XML by parsing it into a new instance of the given rule
        /// type. Unknown types keep the initial empty result.
        /// </summary>
        private static string FindSourceRuleKey(Type ruleType, string xml)
        {
            string ukey = string.Empty;
            if (ruleType == typeof(AM.UserRule))
            {
                AM.UserRule sourceRule = AM.UserRule.ManufactureInstance();
                sourceRule.ParseXml(xml);
                ukey = sourceRule.Name;
            }
            else if (ruleType == typeof(AM.GroupRule))
            {
                AM.GroupRule sourceRule = AM.GroupRule.ManufactureInstance();
                sourceRule.ParseXml(xml);
                ukey = sourceRule.Name;
            }
            else if (ruleType == typeof(AM.ScriptedRule))
            {
                AM.ScriptedRule sourceRule = AM.ScriptedRule.ManufactureInstance();
                sourceRule.ParseXml(xml);
                ukey = sourceRule.Name;
            }
            else if (ruleType == typeof(AM.DeviceRule))
            {
                AM.DeviceRule sourceRule = AM.DeviceRule.ManufactureInstance();
                sourceRule.ParseXml(xml);
                ukey = sourceRule.Name;
            }
            else if (ruleType == typeof(AM.CustomRule))
            {
                AM.CustomRule sourceRule = AM.CustomRule.ManufactureInstance();
                sourceRule.ParseXml(xml);
                ukey = sourceRule.Name;
            }
            else if (ruleType == typeof(AM.ProcessRule))
            {
                AM.ProcessRule sourceRule = AM.ProcessRule.ManufactureInstance();
                sourceRule.ParseXml(xml);
                ukey = sourceRule.Name;
            }
            return ukey;
        }

        private void DoClipboardAction(bool isCutAction)
        {
            // The clipboard object is null when nothing is selected, and a null is still placed on
            // the clipboard.
            AMClipboardObject clipboardData = this.CreateRuleItemSelectionClipboardObject(isCutAction);
            DataFormats.Format format = DataFormats.GetFormat(typeof(AMClipboardObject).FullName);

            DataObject dataObj = new DataObject();
            // The data is stored under the clipboard object's full type name, the format
            // ClipboardHasData and OnPaste look for.
            dataObj.SetData(format.Name, true, clipboardData);
            // The one-argument overload puts the data on the clipboard without keeping it after
            // this application exits.
            Clipboard.SetDataObject(dataObj);

            // Paste becomes available right after a cut or copy.
            this.pasteCommand.Enabled = ClipboardHasData();
        }

        private static bool ClipboardHasData()
        {
            // Static, so WireRibbon-independent callers can test for pasteable data.
            IDataObject data = Clipboard.GetDataObject();
            string dataFormat = typeof(AMClipboardObject).FullName;
            return data.GetDataPresent(dataFormat);
        }

        private AMClipboardObject CreateRuleItemSelectionClipboardObject(bool deleteFromThisCollection)
        {
            // Stays null when nothing is selected.
            AMClipboardObject ruleitemCollObj = null;

            List<RuleItem> certificates;
            GetSelectedCertificates(out certificates);

            if (certificates.Count > 0)
            {
                ruleitemCollObj = new AMClipboardObject();

                RuleItemCollection dragInstancesCollection = RuleItemCollection.ManufactureInstance();

                foreach (AM.RuleItem item in certificates)
                {
                    // Clones are serialized, so the clipboard holds a snapshot of the items that
                    // later edits here do not change.
                    AM.RuleItem sourceObj = item.Clone() as AM.RuleItem;
                    dragInstancesCollection.Add(sourceObj);
                }

                ruleitemCollObj.SourceObjectsCollectionXml = dragInstancesCollection.Xml;
                ruleitemCollObj.FromSourceList = AMClipboardObject.DraggingFromSourceList.TrustedVendorsCollection;
                // Requires the Rule property to be set; the rule's XML is what OnPaste uses to
                // rebuild and locate the source.
                ruleitemCollObj.SourceRule = _rule.Xml;
                ruleitemCollObj.DeleteFromSource = deleteFromThisCollection;

                // The runtime rule type is recorded so the paste can look in the right
                // configuration list. Other types record null, which OnPaste does not accept.
                if (_rule is AM.UserRule)
                {
                    ruleitemCollObj.SourceRuleType = typeof(AM.UserRule);
                }
                else if (_rule is AM.GroupRule)
                {
                    ruleitemCollObj.SourceRuleType = typeof(AM.GroupRule);
                }
                else if (_rule is AM.ScriptedRule)
                {
                    ruleitemCollObj.SourceRuleType = typeof(AM.ScriptedRule);
                }
                else if (_rule is AM.DeviceRule)
                {
                    ruleitemCollObj.SourceRuleType = typeof(AM.DeviceRule);
                }
                else if (_rule is AM.CustomRule)
                {
                    ruleitemCollObj.SourceRuleType = typeof(AM.CustomRule);
                }
                else if (_rule is AM.ProcessRule)
                {
                    ruleitemCollObj.SourceRuleType = typeof(AM.ProcessRule);
                }
                else
                {
                    ruleitemCollObj.SourceRuleType = null;
                }
            }

            return ruleitemCollObj;
        }


        /// <summary>
        /// Selects and focuses the grid row that holds a given certificate, and deselects every
        /// other row, so only the latest added item is highlighted.
        /// </summary>
        private void SelectRuleItem(DigitalCertificate newItem)
        {
            ColumnView view = this._view.GridViewControl.MainView as ColumnView;
            if (view != null)
            {
                // Row handles 0 to Count−1 are mapped to data indexes; a negative index means no
                // data row, and that handle is skipped.
                for (int i = 0; i < data.Count; i++)
                {
                    int dataIndex = view.GetDataSourceRowIndex(i);
                    if (dataIndex > -1)
                    {
                        // Matches by reference, so newItem must be the same instance that was
                        // added to the collection.
                        if (data.ArrayView[dataIndex] == newItem)
                        {
                            view.SelectRow(i);
                            view.FocusedRowHandle = i;
                        }
                        else
                        {
                            view.UnselectRow(i);
                        }
                    }
                }

                // Gives the grid keyboard focus so the selection shows as active.
                this._view.GridViewControl.Select();
            }
        }

        #endregion AMNavBarController Helpers

        #region Private Fields

        /// <summary>
        /// The certificate collection being edited, set by CreateView; its transaction manager
        /// wraps every change.
        /// </summary>
        private DigitalCertificateCollection data;
        private AMConfigTrustedVendorsDataView _view;
        private LanguageSupport language = new LanguageSupport();
        private readonly AMNavBarController parentController;
        /// <summary>
        /// The header strip's bounds, set by the first header draw and widened to the grid width on
        /// resize.
        /// </summary>
        private System.Drawing.Rectangle columnHeaderRegion = System.Drawing.Rectangle.Empty;
        /// <summary>
        /// Cleared after the first header draw, so the header region is recorded only once.
        /// </summary>
        private bool firstColumnHeader = true;
        /// <summary>
        /// The owning rule, set through the Rule property and read by cut, copy and snippet import.
        /// </summary>
        private AM.Rule _rule;

        private SimpleCommand addCertificateCommand;
        private SimpleCommand cmdImportSnippet;
        private SimpleCommand copyCommand;
        private SimpleCommand cutCommand;
        /// <summary>
        /// The hit on the row where the left button went down. It stays null unless a drag may
        /// start.
        /// </summary>
        private GridHitInfo downHitInfo;
        private SimpleCommand pasteCommand;
        private SimpleCommand removeCertCommand;
        private SimpleCommand verifyCertCommand;

        /// <summary>
        /// The three context menus built by WireContextMenus and chosen by ShowContextMenu.
        /// </summary>
        private ContextCommandSet generalContextMenu;
        private ContextCommandSet certificateContextMenu;
        private ContextCommandSet multiSelectContextMenu;
        /// <summary>
        /// The whole configuration, used to find source rules by name and to import snippets.
        /// </summary>
        private AM.Configuration theConfiguration;

        #endregion
    }
}
