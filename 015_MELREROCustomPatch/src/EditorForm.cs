/*
 * Hosts the editor window for custom patch files, built on one shared PatchEditorApplicationState
 * that holds the catalog, the current file and its dirty flag. OnLoadAsync wires the content tree,
 * the renderers and the state's events, then loads the catalog data and an optional default file.
 * Selecting an item in the content tree leads to RenderObjectEditor, which binds the matching
 * renderer and brings it in front of the others inside the render host. New, Open and Close go
 * through the state, then HandleLoadFile or the CustomFileClosed handler update the panels.
 * EnableUIForApplicationState is rerun after each such change to keep the menus and toolbar in
 * step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MELRERO.CustomPatch.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.UI.UserControls;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using NamedItem = MELRERO.CustomPatch.Data.NamedItem;

namespace MELRERO.CustomPatch
{
    public sealed partial class EditorForm : MELRERO.UI.UserControls.STForm
    {
        /// <summary>
        /// Only the catalog constructor assigns this; the parameterless constructor leaves it null,
        /// so loading, closing and every command handler depend on the form being built with a
        /// catalog.
        /// </summary>
        private readonly PatchEditorApplicationState _state;
        /// <summary>
        /// Help topic that the Contents menu item and the Help button open; SetHelpIndex changes it
        /// as the user moves between editors, for example to 522 when a patch is selected.
        /// </summary>
        private int _currentHelpIndex;
        private string _defaultPathToLoad;
        /// <summary>
        /// Built in OnLoadAsync from the six renderer controls; Dispose disposes each entry and
        /// then clears the list.
        /// </summary>
        private List<STUserControl> _renderers;

        /// <summary>
        /// Creates a custom patch UI form using existing patch data. No filename is associated with the file unless it
        /// is saved. 
        /// </summary>
        /// <param name="windowsPatchData">The canonical update source from which to read the main data about the Windows
        /// updates, their human-readable contents, descriptions, and other relevant information.</param>
        public EditorForm(WindowsPatchCatalog windowsPatchData)
            : this()
        {
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));
            // The chained this() call has already run InitializeComponent, so the controls exist
            // here, but nothing is wired to this state until OnLoadAsync.
            _state = new PatchEditorApplicationState(windowsPatchData);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorForm" /> class. Default constructor, required for the
        /// InitializeComponent call for the form in the WinForms Designer.
        /// </summary>
        public EditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the state's list through unchanged, so callers see whatever the state records for
        /// the session.
        /// </summary>
        public IReadOnlyList<string> ChangedFiles => _state.ChangedFiles;

        /// <summary>
        /// Gets a value indicating whether any data in the current custom file has been changed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if data is user-edited; otherwise, <c>false</c>.
        /// </value>
        public bool DataEdited => _state.DataEdited;

        /// <summary>
        /// Read once, during OnLoadAsync through LoadCalvavexDataFiles, so it must be set before
        /// the form loads; null or empty means the form starts with no file open.
        /// </summary>
        internal string DefaultPathToLoad
        {
            get => _defaultPathToLoad;
            set => _defaultPathToLoad = value;
        }

        public void SetHelpIndex(int index)
        {
            _currentHelpIndex = index;
            // Registers the form with the help provider again on every call, so the form stays
            // tied to the latest topic rather than the one set at startup.
            this.GetHelpProvider().Register(this, _currentHelpIndex); //set the help index for the items' event handlers
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }

            base.OnFormClosing(e);

            // Without this step, an edit still held by the focused control could be missed by the
            // save prompt that follows.
            Validate(); //trigger validation of controls. This will close the old control if something still has focus.
            // The form is passed as owner for any prompt; a Cancel answer sets e.Cancel, which
            // keeps the window and the current file open.
            DialogResult result = _state.CloseCurrentCustomFile(this);
            if (DialogResult.Cancel == result)
            {
                e.Cancel = true;
            }
        }

        protected override Task OnLoadAsync()
        {
            // The delete and add handlers are attached before the renderers get the state, so they
            // are in place before the catalog load below can enable the commands.
            collectionRenderer.ItemDeleteClicked += CollectionRendererOnItemDeleteClicked;
            customPatchFileContent.BulletinAddClicked += CustomPatchFileContentOnBulletinAddClicked;
            customPatchFileContent.PatchAddClicked += CustomPatchFileContentOnPatchAddClicked;
            customPatchFileContent.ProductAddClicked += CustomPatchFileContentOnProductAddClicked;
            customPatchFileContent.ItemDeleteClicked += CustomPatchFileContentOnItemDeleteClicked;

            // The placeholder covers the other renderers in the shared host until a file is loaded
            // and an item is selected.
            noFileLoadedRenderer.BringToFront();

            // Only these three renderers get the shared state; the product, bulletin and
            // collection renderers work only on the object bound to them.
            patchRenderer.SetPatchEditorApplicationState(_state);
            noFileLoadedRenderer.SetPatchEditorApplicationState(_state);
            fileRenderer.SetPatchEditorApplicationState(_state);
            customPatchFileContent.ItemSelected += CustomPatchFileContentOnItemSelected;

            _renderers = new List<STUserControl>
            {
                bulletinRenderer,
                collectionRenderer,
                productRenderer,
                patchRenderer,
                fileRenderer,
                noFileLoadedRenderer
            };

            // These six handlers, with ItemSelected above, are the ones Dispose unhooks; a new
            // subscription here needs a matching removal there.
            _state.CalvavexDataLoaded += CurrentState_OnCalvavexDataLoaded;
            _state.CustomFileClosed += StateOnCustomFileClosed;
            collectionRenderer.CollectionItemSelected += CollectionRendererOnCollectionItemSelected;
            collectionRenderer.CollectionItemActivated += CollectionRendererOnCollectionItemActivated;
            noFileLoadedRenderer.NewFileExecuted += NoFileLoadedRendererNewFileExecuted;
            noFileLoadedRenderer.OpenExistingExecuted += NoFileLoadedRendererOpenExistingExecuted;

            // The UI state and status bar are set before loading begins, so open, new and save
            // start disabled while IsCalvavexDataFilesLoaded is false.
            EnableUIForApplicationState();
            UpdateStatusBar();
            LoadCalvavexDataFiles();

            // All of the loading above runs synchronously, so a completed task is returned.
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            // 520 is the general topic; RenderObjectEditor also resets to it before choosing a
            // more specific one.
            SetHelpIndex(520);
            miFileNew.SetImage(SvgImages.Plus);
            miFileOpen.SetImage(SvgImages.Folder);
            miFileSave.SetImage(SvgImages.Save);
            miInsertAddBulletin.SetImage(SvgImages.Bulletin);
            miInsertAddProduct.SetImage(SvgImages.ProductLevel);
            miInsertAddPatch.SetImage(SvgImages.PatchWindows);

            btnOpen.SetImage(SvgImages.Folder);
            btnNew.SetImage(SvgImages.Plus);
            btnSave.SetImage(SvgImages.Save);
            btnHelp.SetImage(SvgImages.Help);
            btnAddPatch.SetImage(SvgImages.PatchWindows);
            btnAddProduct.SetImage(SvgImages.ProductLevel);
            btnAddBulletin.SetImage(SvgImages.Bulletin);
            miHelpContents.SetImage(SvgImages.Help);
        }

        private void AddBulletinToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewBulletin();
        }

        /// <summary>
        /// Needs a non-null CurrentFile; EnableUIForApplicationState disables every add command
        /// when no file is loaded. The editor is shown by selecting the new bulletin by name in the
        /// content tree; no renderer is bound here.
        /// </summary>
        private void AddNewBulletin()
        {
            SetHelpIndex(525); //This is for future per-page help. Do it before any UI events fire.
            var bulletin = _state.CurrentFile.CreateNewCustomBulletin();
            customPatchFileContent.SelectItemByName(bulletin.Name);
            //the Collection view will handle the rendering of this control after the ItemSelect when we open the file
            EnableUIForApplicationState();
        }

        /// <summary>
        /// Unlike the bulletin and product paths, this leaves the help index unchanged until the
        /// patch is selected and rendered.
        /// </summary>
        private void AddNewPatch()
        {
            UserGeneratedPatch newpatch = _state.CurrentFile.CreateNewCustomPatch();
            // The null-conditional yields null when ModelWrapper is missing; with no language
            // named English (the match ignores case), the new patch starts with no languages.
            ContentLanguage englishLanguage = _state.ModelWrapper?.Languages.FirstOrDefault(lang => string.Equals(lang.Name, @"English", StringComparison.OrdinalIgnoreCase));
            if (null != englishLanguage)
            {
                newpatch.Languages.Add(englishLanguage);
            }
            customPatchFileContent.SelectItemByName(newpatch.Name);
            //the Collection view will handle the rendering of this control after the ItemSelect when we open the file
            EnableUIForApplicationState();
        }

        private void AddNewProduct()
        {
            SetHelpIndex(524); //This is for future per-page help. Do it before any UI events fire.
            CustomProduct product = _state.CurrentFile.CreateNewCustomProduct();
            customPatchFileContent.SelectItemByName(product.Name);
            //the Collection view will handle the rendering of this control after the ItemSelect when we open the file
            EnableUIForApplicationState();
        }

        private void AddPatchToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewPatch();
        }

        private void AddProductToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            AddNewProduct();
        }

        /// <summary>
        /// Binding null detaches each editor from its object before the file is dropped. The patch
        /// renderer's second argument is its help callback. The placeholder is never bound, so it
        /// is left alone.
        /// </summary>
        private void ClearRenderers()
        {
            bulletinRenderer.Bind(null);
            collectionRenderer.Bind(null);
            productRenderer.Bind(null);
            patchRenderer.Bind(null, null);
            fileRenderer.Bind(null);
            customPatchFileContent.Bind(null);
        }

        /// <summary>
        /// The returned answer is ignored here; panels and menus are reset by the CustomFileClosed
        /// handler rather than by this method.
        /// </summary>
        private void CloseToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            _state.CloseCurrentCustomFile(this);
        }

        private void CollectionRendererOnCollectionItemActivated(object sender, GenericEventArgs<object> args)
        {
            // Items that are not NamedItem are ignored, since the tree selects by name.
            if (args.Item is NamedItem selectedObject)
            {
                customPatchFileContent.SelectItemByName(selectedObject.Name);
            }
        }

        private void CollectionRendererOnCollectionItemSelected(object sender, GenericEventArgs<object> args)
        {
            EnableUIForApplicationState();
        }

        private void CollectionRendererOnItemDeleteClicked(object sender, GenericEventArgs<object> e)
        {
            DeleteItem(e.Item);
        }

        private void ContentsToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            HelpProviderPresenter.ShowHelp(_currentHelpIndex);
        }

        private void CurrentFileOnFileChanged(object sender, EventArgs args)
        {
            // Sets the dirty flag so that UpdateStatusBar appends the star to the status text and
            // the title; the work is passed to Send rather than run inline.
            Send(() =>
            {
                _state.FileSaveNeeded = true;
                UpdateStatusBar();
            });
        }

        /// <summary>
        /// An async void event handler; ConfigureAwait(true) resumes on the captured context after
        /// the UI update.
        /// </summary>
        private async void CurrentState_OnCalvavexDataLoaded(object sender, EventArgs args)
        {
            await SendAsync(EnableUIForApplicationState).ConfigureAwait(true);
        }

        private void CustomPatchFileContentOnBulletinAddClicked(object sender, EventArgs e)
        {
            AddNewBulletin();
        }

        private void CustomPatchFileContentOnItemDeleteClicked(object sender, GenericEventArgs<object> e)
        {
            DeleteItem(e.Item);
        }

        private void CustomPatchFileContentOnItemSelected(object sender, GenericEventArgs<object> args)
        {
            using (new WaitCursor())
            {
                RenderObjectEditor(args.Item);
                EnableUIForApplicationState();
            }
        }

        private void CustomPatchFileContentOnPatchAddClicked(object sender, EventArgs e)
        {
            AddNewPatch();
        }

        private void CustomPatchFileContentOnProductAddClicked(object sender, EventArgs e)
        {
            AddNewProduct();
        }

        /// <summary>
        /// Each type is tested on its own, so an item of any other type, or null, deletes nothing.
        /// The tree is re-rendered only when a delete actually took place.
        /// </summary>
        private void DeleteItem(object item)
        {
            bool reloadNeeded = false;
            UserGeneratedPatch patch = item as UserGeneratedPatch;
            CustomBulletin bulletin = item as CustomBulletin;
            CustomProduct product = item as CustomProduct;
            if (null != patch)
            {
                _state.CurrentFile.DeleteCustomPatch(patch);
                reloadNeeded = true;
            }

            if (null != product)
            {
                _state.CurrentFile.DeleteCustomProduct(product);
                reloadNeeded = true;
            }

            if (null != bulletin)
            {
                _state.CurrentFile.DeleteCustomBulletin(bulletin);
                reloadNeeded = true;
            }

            if (reloadNeeded)
            {
                customPatchFileContent.Render();
                EnableUIForApplicationState();
            }
        }

        /// <summary>
        /// Two conditions drive every flag. For example, with data loaded and no file, Open and New
        /// are enabled while Close, Save, Save As and the add commands are disabled; Exit and Help
        /// stay enabled in every case.
        /// </summary>
        private void EnableUIForApplicationState()
        {
            bool enableMenusAndToolbar = _state.IsCalvavexDataFilesLoaded;
            bool validFileLoaded = _state.CurrentFile != null;
            miFileOpen.Enabled = enableMenusAndToolbar;
            miFileClose.Enabled = enableMenusAndToolbar && validFileLoaded;
            miFileSave.Enabled = enableMenusAndToolbar && validFileLoaded;
            miFileSaveAs.Enabled = enableMenusAndToolbar && validFileLoaded;
            miFileNew.Enabled = enableMenusAndToolbar;
            miFileExit.Enabled = true;
            // The toolbar buttons copy the menu flags, so the menu items must be set first.
            btnSave.Enabled = miFileSave.Enabled;
            btnOpen.Enabled = miFileOpen.Enabled;
            btnNew.Enabled = miFileNew.Enabled;

            miInsertAddBulletin.Enabled = enableMenusAndToolbar && validFileLoaded;
            miInsertAddPatch.Enabled = enableMenusAndToolbar && validFileLoaded;
            miInsertAddProduct.Enabled = enableMenusAndToolbar && validFileLoaded;

            miHelpContents.Enabled = true;
            btnHelp.Enabled = miHelpContents.Enabled;

            btnAddBulletin.Enabled = enableMenusAndToolbar && validFileLoaded;
            btnAddProduct.Enabled = enableMenusAndToolbar && validFileLoaded;
            btnAddPatch.Enabled = enableMenusAndToolbar && validFileLoaded;
        }

        private void ExitToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            // A non-Cancel answer leads to Close, which runs OnFormClosing and calls
            // CloseCurrentCustomFile a second time.
            if (DialogResult.Cancel != _state.CloseCurrentCustomFile(this))
            {
                Close();
            }
        }

        /// <summary>
        /// The dirty flag is cleared before UpdateStatusBar, so the star is gone from the cleared
        /// status text and the title.
        /// </summary>
        private void HandleCurrentFileClosed()
        {
            ClearRenderers();
            noFileLoadedRenderer.BringToFront();
            _state.FileSaveNeeded = false;
            customPatchFileContent.Bind(null);
            UpdateStatusBar();
            EnableUIForApplicationState();
            ShowNoFileLoaded(true);
        }

        /// <summary>
        /// A null file, as left by a failed or abandoned create or open, returns early and leaves
        /// the UI as it was.
        /// </summary>
        private void HandleLoadFile(CustomPatchFile file)
        {
            if (null == file)
            {
                return; //No file to load
            }

            // The handler is attached each time a file is loaded, so edits to that file set the
            // dirty flag.
            file.FileChanged += CurrentFileOnFileChanged; //so we can update the UI
            ShowNoFileLoaded(false);
            customPatchFileContent.Bind(file);
            EnableUIForApplicationState();
            UpdateStatusBar();
        }

        private void LoadApplicationState()
        {
            _state.LoadData();
        }

        /// <summary>
        /// The catalog data is loaded before the default path, because opening a custom file
        /// follows LoadData. The placeholder is shown whenever no file ends up loaded.
        /// </summary>
        private void LoadCalvavexDataFiles()
        {
            LoadApplicationState();
            if (!string.IsNullOrEmpty(DefaultPathToLoad))
            {
                _state.LoadCustomFile(this, DefaultPathToLoad);
                HandleLoadFile(_state.CurrentFile);
            }

            ShowNoFileLoaded(null == _state.CurrentFile);
        }

        private void NewToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            SetHelpIndex(521); //This is for future per-page help. Do it before any UI events fire.
            _state.CreateNewCustomFile(this);
            HandleLoadFile(_state.CurrentFile);
        }

        private void NoFileLoadedRendererNewFileExecuted(object sender, EventArgs e)
        {
            // Both placeholder buttons use PerformClick, so they share the menu handlers and their
            // help-index and loading steps.
            miFileNew.PerformClick();
        }

        private void NoFileLoadedRendererOpenExistingExecuted(object sender, EventArgs e)
        {
            miFileOpen.PerformClick();
        }

        private void OpenToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            // An empty path means the dialog was dismissed, so the current file is left as it is.
            string path = FileDialogExtensions.OpenFile(FormResources.CustomPatchOpenFileFilter);
            if (!string.IsNullOrEmpty(path))
            {
                // A Cancel answer at the save prompt keeps the current file open and loads nothing.
                if (DialogResult.Cancel == _state.CloseCurrentCustomFile(this))
                {
                    return;
                }
                _state.LoadCustomFile(this, path);
                HandleLoadFile(_state.CurrentFile);
            }
        }

        /// <summary>
        /// The first matching branch wins, so the file is tested before IEnumerable, and an
        /// enumerable object reaches the collection renderer before the patch, product or bulletin
        /// checks. An object matching no branch leaves the previous renderer in front, though the
        /// help index is still reset to 520.
        /// </summary>
        private void RenderObjectEditor(object itemSelected)
        {
            SetHelpIndex(520);
            STUserControl baseControlToRender = null;
            IEnumerable collectionObject = itemSelected as IEnumerable;
            CustomPatchFile file = itemSelected as CustomPatchFile;
            UserGeneratedPatch patch = itemSelected as UserGeneratedPatch;
            CustomProduct product = itemSelected as CustomProduct;
            CustomBulletin bulletin = itemSelected as CustomBulletin;
            if (null != file)
            {
                fileRenderer.Bind(file);
                baseControlToRender = fileRenderer;
            }
            else if (null != collectionObject)
            {
                collectionRenderer.Bind(collectionObject);
                baseControlToRender = collectionRenderer;
            }
            else if (null != patch)
            {
                SetHelpIndex(522); //This is for future per-page help. Do it before any UI events fire.
                patchRenderer.Bind(patch, SetHelpIndex);
                baseControlToRender = patchRenderer;
            }
            else if (null != product)
            {
                SetHelpIndex(524); //This is for future per-page help. Do it before any UI events fire.
                productRenderer.Bind(product);
                baseControlToRender = productRenderer;
            }
            else if (null != bulletin)
            {
                SetHelpIndex(525); //This is for future per-page help. Do it before any UI events fire.
                bulletinRenderer.Bind(bulletin);
                baseControlToRender = bulletinRenderer;
            }

            if (null != baseControlToRender)
            {
                baseControlToRender.Visible = true;
                baseControlToRender.BringToFront();
            }
        }

        /// <summary>
        /// Nothing is saved if any child fails validation. Unlike SaveAs, the menu state is not
        /// refreshed here.
        /// </summary>
        private void Save()
        {
            if (ValidateChildren())
            {
                _state.SaveCustomFile(this);
                UpdateStatusBar();
            }
        }

        /// <summary>
        /// The menus are refreshed after Save As, along with the status bar, which shows the file
        /// name the state now holds.
        /// </summary>
        private void SaveAs()
        {
            _state.SaveCustomFileAs(this);
            EnableUIForApplicationState();
            UpdateStatusBar();
        }

        private void SaveAsToolStripMenuItemClick(object sender, ItemClickEventArgs e)
        {
            SaveAs();
        }

        private void SaveToolStripMenuItem1Click(object sender, ItemClickEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Adds the placeholder back to the host if it is no longer there, and fills the host when
        /// shown; hiding it only clears Visible.
        /// </summary>
        private void ShowNoFileLoaded(bool value)
        {
            if (value && !pnlRenderHost.Contains(noFileLoadedRenderer))
            {
                pnlRenderHost.Controls.Add(noFileLoadedRenderer);
            }

            if (value)
            {
                noFileLoadedRenderer.Dock = DockStyle.Fill;
            }

            noFileLoadedRenderer.Visible = value;
        }

        private void StateOnCustomFileClosed(object sender, EventArgs e)
        {
            HandleCurrentFileClosed();
        }

        private void UpdateStatusBar()
        {
            // With a file named C:\p\a.xml and the dirty flag set, the status bar shows the full
            // path followed by the star, and the title shows the base text followed by
            // TitleSuffix_1 formatted with "a.xml", then the star; with no file, the title is just
            // the base text.
            String status = (null != _state.CurrentFile) ? _state.CurrentFile.FileName : string.Empty;
            m_FileNameStatusField.Caption = status;
            if (_state.FileSaveNeeded)
            {
                m_FileNameStatusField.Caption += FormResources.Star;
            }

            //form title
            Text = FormResources.StatusBarBaseText;
            if (!string.IsNullOrEmpty(status))
            {
                Text += string.Format(CultureInfo.CurrentCulture, FormResources.TitleSuffix_1,
                    Path.GetFileName(status));
                if (_state.FileSaveNeeded)
                {
                    Text += FormResources.Star;
                }
            }
        }
    }
}
