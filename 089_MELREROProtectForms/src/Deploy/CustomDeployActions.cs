/*
 * Edits one CustomActionItem in a dialog. The user picks what the action targets (nothing, a
 * patch, or a service pack), narrows the file list with product and service-pack filters, chooses
 * when the action runs, and enters a command or a file to copy. The combos drive each other
 * through SelectedIndexChanged handlers. The action combo rebuilds the timing combo and, for
 * patches or service packs, reloads the file list. The product combo rebuilds the service-pack
 * filter, and the filter reloads the file list, whose selection fills the affected list. All data
 * comes from the presenter passed to the constructor, and Save writes the choices back into the
 * same item and sets IsOk.
 */
namespace MELRERO.Protect.Forms.Deploy
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    using MELRERO.Data.CatalogData.Assessment;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Deploy;
    using MELRERO.UI.UserControls;

    /// <summary>
    ///   The form used within the creation of Post Deployment Actions (MMT) in the Deployment's Create/Edit
    ///   wizard.
    /// </summary>
    internal sealed class CustomDeployActions : STForm
    {
        #region Fields

        /// <summary>
        /// The item being edited: the constructor reads its FileType, CustomAction, Command and
        /// FileName to preset the controls, and BtnOkClick writes the user's choices back into this
        /// same object.
        /// </summary>
        private readonly CustomActionItem _customAction;

        /// <summary>
        /// Source of all product, patch and service-pack data; the product combo stores positions
        /// in its product list, which are later handed back to its GetProduct.
        /// </summary>
        private readonly CustomDeployActionsPresenter _presenter;

        /// <summary>
        /// Becomes true only after BtnOkClick has stored a non-empty command; the Cancel button and
        /// FormClosed both set it back to false.
        /// </summary>
        private bool _ok;

        private STTextBox txtCommand;

        /// <summary>
        /// Left-hand list of patch or service-pack entries; its selection drives lstAffected and
        /// becomes the item's FileName on save.
        /// </summary>
        private STListBox lstFile;

        private STSimpleButton btnSave;

        private STSimpleButton btnCancel;

        private STSimpleButton btnBrowseCommand;

        /// <summary>
        /// Right-hand list, refilled by LstFileSelectedIndexChanged with the service packs or
        /// products that belong to the selected file entry.
        /// </summary>
        private STListBox lstAffected;

        /// <summary>
        /// Holds ComboBoxItem&lt;CustomActionFileType&gt; entries in the fixed order None, Patches,
        /// ServicePack.
        /// </summary>
        private STComboBox cmbAction;

        /// <summary>
        /// Holds ComboBoxItem&lt;int&gt; entries: -1 for all products, then each product's position
        /// in the presenter's list.
        /// </summary>
        private STComboBox cmbProducts;

        /// <summary>
        /// Holds ComboBoxItem&lt;int&gt; entries: -1 for all service packs, then 1, 2 and so on for
        /// the listed keys.
        /// </summary>
        private STComboBox cmbServicePacks;

        /// <summary>
        /// Holds ComboBoxItem&lt;CustomDeploymentAction&gt; entries that SetWhenCombo builds for
        /// the current file type.
        /// </summary>
        private STComboBox cmbWhen;

        private STLayoutControl pnlBackground;

        private STLayoutControlGroup layoutControlGroup1;

        private LayoutControlItem lcCmbAction;

        private STLayoutControlGroup grpStep2;

        private LayoutControlItem lcCmbWhen;

        private LayoutControlItem lcTxtCommand;

        private LayoutControlItem lcBtnBrowseCommand;

        private EmptySpaceItem emptySpaceItem1;

        private LayoutControlItem lcBtnCancel;

        private LayoutControlItem lcBtnSave;

        private EmptySpaceItem emptySpaceItem2;

        private LayoutControlItem lcCmbProducts;

        private LayoutControlItem lcLstFile;

        private LayoutControlItem lcCmbServicePacks;

        private LayoutControlItem lcLstAffected;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDeployActions" /> class.
        /// </summary>
        /// <param name="customAction">The item.</param>
        /// <param name="presenter">The presenter.</param>
        internal CustomDeployActions(CustomActionItem customAction, CustomDeployActionsPresenter presenter)
        {
            // Must run first, because every control field stays null until InitializeComponent
            // creates it.
            InitializeComponent();
            using (new WaitCursor())
            {
                _customAction = customAction;
                _presenter = presenter;

                // The product and service-pack combos are filled before their handlers are
                // attached, so these first selections trigger no reloads. The filter uses the
                // item's FileType here because cmbAction is still empty at this point.
                PopulateProducts(cmbProducts, presenter.Products);
                PopulateServicePacks(cmbServicePacks, cmbProducts, customAction.FileType, presenter);

                // Setup other events
                cmbAction.SelectedIndexChanged += CboWhichSelectedIndexChanged;
                // These two handlers read cmbAction.SelectedItem, so they depend on the action
                // combo being filled below before the user can change a filter.
                cmbProducts.SelectedIndexChanged += CboProductFilterSelectedIndexChanged;
                cmbServicePacks.SelectedIndexChanged += CboSpFilterSelectedIndexChanged;
                cmbWhen.SelectedIndexChanged += CboWhenSelectedIndexChanged;

                // Initialize
                PopulateCustomActionFileTypes(cmbAction, _customAction.FileType);
                // SetWhenCombo rebuilds the timing list with a default for the file type, and the
                // loop below swaps that default for the item's stored CustomAction when it is in
                // the list. Example: for ServicePack with a stored PreScan, no entry matches, so
                // the default PostInstall at index 2 stays selected.
                SetWhenCombo(cmbWhen, _customAction.FileType);
                for (int index = 0; index < cmbWhen.Items.Count; index++)
                {
                    if (ComboItemActionType(cmbWhen.Items[index]) == _customAction.CustomAction)
                    {
                        cmbWhen.SelectedIndex = index;
                        break;
                    }
                }

                // An item with no command is treated as new: both filters go back to their "all"
                // entries at index 0, and the command box is emptied.
                if (string.IsNullOrEmpty(_customAction.Command))
                {
                    cmbProducts.SelectedIndex = 0;
                    cmbServicePacks.SelectedIndex = 0;
                    txtCommand.Text = string.Empty;
                }
                else
                {
                    txtCommand.Text = _customAction.Command;
                }

                // The stored file name is compared case-insensitively with each entry's
                // ToString(); when nothing matches, the current list selection is left as it is.
                if (!string.IsNullOrEmpty(_customAction.FileName))
                {
                    // Find selected item
                    for (int index = 0; index < lstFile.Items.Count; index++)
                    {
                        if (string.Equals(_customAction.FileName, lstFile.Items[index].ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            lstFile.SelectedIndex = index;
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///   Gets a value indicating whether this instance is ok.
        /// </summary>
        internal bool IsOk
        {
            get
            {
                return this._ok;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets up the UI text bindings for a language change.
        /// </summary>
        protected override void SetResources()
        {
            // Only help registration happens here; the visible texts come from the resources
            // applied in InitializeComponent and from FormResources in the handlers.
            GetHelpProvider().Register(this, 352);
        }

        /// <summary>
        /// Sets the location of where the form should be opened.
        /// </summary>
        protected override void SetWindowSizeAndLocation()
        {
            // Positions the dialog relative to its owner, so an Owner must be set when this runs;
            // without one, reading Owner.Bounds throws.
            base.SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 85);
        }
        
        /// <summary>
        /// Handles the Click event of the BtnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            // Hide leaves the form and the edited item in place, and clearing _ok makes IsOk
            // report the cancel.
            this._ok = false;
            this.Hide();
        }

        /// <summary>
        /// Handles the Click event of the BtnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnOkClick(object sender, EventArgs e)
        {
            // File type and timing are copied into the item before the command is checked, so they
            // stay changed even when the empty-command message below keeps the dialog open. Both
            // casts throw if a combo has no selection.
            _customAction.FileType = ComboItemFileType(cmbAction.SelectedItem);
            _customAction.CustomAction = ComboItemActionType(cmbWhen.SelectedItem);

            // With no target file type, the item carries an empty FileName, whatever the list
            // shows.
            if (_customAction.FileType == CustomActionFileType.None)
            {
                // We can just ignore the file, and use the specified command / file
                _customAction.FileName = string.Empty;
            }
            else
            {
                // If entries exist but none is selected, the first one is taken, so a file is
                // always stored when one exists; an empty list stores an empty string through the
                // null fallback.
                if ((lstFile.SelectedIndex == -1) && (lstFile.Items.Count > 0))
                {
                    lstFile.SelectedIndex = 0;
                }
                
                _customAction.FileName = lstFile.SelectedItem?.ToString() ?? string.Empty;
            }
            
            // Because of the trim, a command of only spaces counts as empty. The prompt wording
            // follows the timing: CopyOn asks for a file to push, and any other timing asks for a
            // command.
            string command = txtCommand.Text.Trim();
            if (string.IsNullOrEmpty(command))
            {
                // We don't allow empty 
                STMessageBox.Show(this, _customAction.CustomAction == CustomDeploymentAction.CopyOn ? FormResources.EnterFileToPush : FormResources.EnterCommandToExecute, Text);
                // Returns without hiding, so the dialog stays open and _ok keeps its earlier
                // value.
                return;
            }

            _customAction.Command = command;
            this._ok = true;
            // Hide is used instead of Close because closing raises FormClosed, whose handler would
            // set _ok back to false.
            this.Hide();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CboProductFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CboProductFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            // The file type comes from the action combo rather than from the item, so the filter
            // follows the user's current choice; the rebuild also resets the filter to its "all"
            // entry.
            PopulateServicePacks(cmbServicePacks, cmbProducts, ComboItemFileType(cmbAction.SelectedItem), _presenter);
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CboSpFilter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private async void CboSpFilterSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only Patches and ServicePack have a file list to reload; with None, a filter change
            // leaves the lists untouched.
            if (ComboItemFileType(cmbAction.SelectedItem) == CustomActionFileType.Patches)
            {
                // Reload the patches if we are operating against this custom action item.
                await PopulatePatchListAsync().ConfigureAwait(true);
            }
            else if (ComboItemFileType(cmbAction.SelectedItem) == CustomActionFileType.ServicePack)
            {
                // Reload the SPs if we are operating against this custom action item.
                PopulateServicePackList();
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CboWhen control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CboWhenSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only CopyOn takes a file path, so only then does the label ask for a file and the
            // browse button work; every other timing takes a typed command.
            if (ComboItemActionType(cmbWhen.SelectedItem) == CustomDeploymentAction.CopyOn)
            {
                lcTxtCommand.Text = FormResources.Step4SpecifyFile;
                btnBrowseCommand.Enabled = true;
            }
            else
            {
                lcTxtCommand.Text = FormResources.Step4SpecifyCommand;
                btnBrowseCommand.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the CboWhich control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private async void CboWhichSelectedIndexChanged(object sender, EventArgs e)
        {
            // Enable left-hand side controls depending upon selection in right-hand side control.
            // If the 'Action' (right-hand side) control is set to (0) None, then disable left-hand side. 
            // If the 'Action' (right-hand side) controls is set to (1) Selected Patch or
            // (2) Service Pack, then enable left-hand side.
            CustomActionFileType fileType = ComboItemFileType(cmbAction.SelectedItem);
            // The timing list is rebuilt first, with the default for the new type, so it matches
            // the file type before any list is reloaded.
            SetWhenCombo(cmbWhen, fileType);
            // The controls are disabled but keep their contents; BtnOkClick ignores them for None
            // and stores an empty FileName.
            if (fileType == CustomActionFileType.None)
            {
                cmbProducts.Enabled = false;
                cmbServicePacks.Enabled = false;
                lstFile.Enabled = false;
                lstAffected.Enabled = false;
            }
            else if (fileType == CustomActionFileType.Patches)
            {
                // Both filters apply to patches. The awaited reload resumes on the UI thread
                // because of ConfigureAwait(true), and only then are the controls below enabled.
                cmbProducts.Enabled = true;
                cmbServicePacks.Enabled = true;
                lstFile.Enabled = true;
                lstAffected.Enabled = true;
                lcLstFile.Text = FormResources.PrefixSelectPatchFile;
                // Reload the patches if we are operating against this custom action item.
                await PopulatePatchListAsync().ConfigureAwait(true);
            }
            else if (fileType == CustomActionFileType.ServicePack)
            {
                cmbProducts.Enabled = true;
                // Service-pack targets ignore the service-pack filter: it is forced to "all" and
                // disabled, which matches PopulateServicePacks adding no keys for this type.
                cmbServicePacks.SelectedIndex = 0;
                cmbServicePacks.Enabled = false;
                lstFile.Enabled = true;
                lstAffected.Enabled = true;
                lcLstFile.Text = FormResources.PrefixSelectSPFile;
                // Reload the SPs if we are operating against this custom action item.
                PopulateServicePackList();
            }

            // Runs for every file type, so the timing combo and command box stay usable even when
            // no file is targeted.
            cmbWhen.Enabled = true;
            txtCommand.Enabled = true;
        }

        /// <summary>
        /// Handles the Click event of the CmdBrowse control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CmdBrowseClick(object sender, EventArgs e)
        {
            // Whatever OpenFile returns replaces the current text; Save still trims and checks it.
            txtCommand.Text = FileDialogExtensions.OpenFile(FormResources.CustomDeployActionsDialogFilter, 3);
        }

        /// <summary>
        /// Gets the action type for the combo item.
        /// </summary>
        /// <param name="comboBoxItem">The combo box item.</param>
        /// <returns>The action type.</returns>
        private static CustomDeploymentAction ComboItemActionType(object comboBoxItem)
        {
            // The cast throws when the item is null or not a ComboBoxItem<CustomDeploymentAction>,
            // so callers pass an item that came from cmbWhen.
            return ((ComboBoxItem<CustomDeploymentAction>)comboBoxItem).Value;
        }

        /// <summary>
        /// Gets the file type for the combo item.
        /// </summary>
        /// <param name="comboBoxItem">The combo box item.</param>
        /// <returns>The file type.</returns>
        private static CustomActionFileType ComboItemFileType(object comboBoxItem)
        {
            // Same rule for cmbAction items: a null or foreign item throws.
            return ((ComboBoxItem<CustomActionFileType>)comboBoxItem).Value;
        }

        /// <summary>
        /// Gets the value for the combo item.
        /// </summary>
        /// <param name="comboBoxItem">The combo box item.</param>
        /// <returns>The item index.</returns>
        private static int ComboItemIntValue(object comboBoxItem)
        {
            // Used for the product and service-pack combos, where -1 marks the "all" entry.
            return ((ComboBoxItem<int>)comboBoxItem).Value;
        }

        /// <summary>
        /// Handles the FormClosed event of the CustomDeployActions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosedEventArgs" /> instance containing the event data.</param>
        private void CustomDeployActionsFormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the window by any route other than Save's Hide leaves IsOk false.
            _ok = false;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the LstFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void LstFileSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // BeginUpdate and EndUpdate sit in try/finally so the early returns still resume
                // painting. Clearing first means every exit leaves no entries from the previous
                // file.
                lstAffected.BeginUpdate();
                lstAffected.Items.Clear();
                // -1 occurs after the file list has been cleared or when nothing is selected.
                if (lstFile.SelectedIndex < 0)
                {
                    return;
                }

                string[] servicePacks = null;

                CustomActionFileType fileType = ComboItemFileType(cmbAction.SelectedItem);
                if (fileType == CustomActionFileType.Patches)
                {
                    // An entry of another type returns early and leaves the affected list empty.
                    if (!(lstFile.SelectedItem is CustomActionBulletinFileName item))
                    {
                        return;
                    }

                    // For a patch entry, the affected list shows the product service packs that
                    // the presenter returns for it.
                    servicePacks = _presenter.GetAllProductServicePacks(item.Patch);
                }
                else if (fileType == CustomActionFileType.ServicePack)
                {
                    if (!(lstFile.SelectedItem is CustomActionSPFileName item))
                    {
                        return;
                    }

                    // For a service-pack entry, the affected list shows the products that the
                    // presenter returns for it.
                    servicePacks = _presenter.GetAllProducts(item.DeploymentServicePack);
                }

                // A null result, as with the None file type, or an empty result adds nothing.
                if (servicePacks != null && servicePacks.AnyFast())
                {
                    lstAffected.Items.AddRange(servicePacks);
                }
            }
            finally
            {
                lstAffected.EndUpdate();
            }
        }

        /// <summary>
        /// Populates the action combo-box.
        /// </summary>
        /// <param name="cmbActions">The action combo box.</param>
        /// <param name="type">The file type to pre-select.</param>
        private static void PopulateCustomActionFileTypes(STComboBox cmbActions, CustomActionFileType type)
        {
            try
            {
                cmbActions.BeginUpdate();
                cmbActions.Items.Clear();
                // Positions 0, 1 and 2 are fixed here and match the None, Patches and ServicePack
                // order that CboWhichSelectedIndexChanged's comment refers to.
                cmbActions.Items.Insert(0, new ComboBoxItem<CustomActionFileType>(FormResources.CustDepActionAll, CustomActionFileType.None));
                cmbActions.Items.Insert(1, new ComboBoxItem<CustomActionFileType>(FormResources.CustDepActionSelectedPatch, CustomActionFileType.Patches));
                cmbActions.Items.Insert(2, new ComboBoxItem<CustomActionFileType>(FormResources.CustDepActionServicePack, CustomActionFileType.ServicePack));

                // Selects the entry whose value equals type; for any other value, the selection is
                // left as it was.
                foreach (ComboBoxItem<CustomActionFileType> item in cmbActions.Items.Cast<ComboBoxItem<CustomActionFileType>>())
                {
                    if (item.Value == type)
                    {
                        cmbActions.SelectedItem = item;
                        break;
                    }
                }
            }
            finally
            {
                cmbActions.EndUpdate();
            }
        }
        
        /// <summary>
        ///   Populates the list of patches (Step 2 - left) for MMTs and Reboot Policies.
        /// </summary>
        private async Task PopulatePatchListAsync()
        {
            // Both combos need a selection, because an index of -1 would make Items[-1] throw
            // before the try block.
            int productIndex = ComboItemIntValue(cmbProducts.Items[cmbProducts.SelectedIndex]);
            int servicePackIndex = ComboItemIntValue(cmbServicePacks.Items[cmbServicePacks.SelectedIndex]);

            try
            {
                // Both lists stay suspended across the await below, and the finally resumes them
                // whether the load completes or throws.
                lstFile.BeginUpdate();
                lstAffected.BeginUpdate();
                lstFile.Items.Clear();
                lstAffected.Items.Clear();

                // -1 is the "all products" entry; the service-pack filter is not consulted then,
                // since it holds only "all" when no product is chosen.
                if (productIndex == -1)
                {
                    var allPatchesByProductServicePack = _presenter.GetAllPatches();
                    if (allPatchesByProductServicePack.Length != 0)
                    {
                        lstFile.Items.AddRange(allPatchesByProductServicePack);
                        // Selecting the first entry raises LstFileSelectedIndexChanged, which
                        // fills lstAffected for it.
                        lstFile.SelectedIndex = 0;
                    }
                }
                else
                {
                    CustomActionBulletinFileName[] patches;
                    ProductWithServicePacks product = _presenter.GetProduct(productIndex);
                    // With a product and the "all" service-pack entry, the patches come from the
                    // whole product; otherwise the chosen service pack narrows the query.
                    if (servicePackIndex == -1)
                    {
                        patches = _presenter.GetAllPatchesByProduct(product);
                    }
                    else
                    {
                        // The presenter receives the item's ToString() text, not its numeric
                        // value.
                        string servicePack = cmbServicePacks.Items[cmbServicePacks.SelectedIndex].ToString();
                        // ConfigureAwait(true) resumes on the UI thread that the list updates
                        // below need; CancellationToken.None means this load cannot be cancelled
                        // here.
                        patches = await _presenter.GetAllPatchesByProductServicePackAsync(product, servicePack, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
                    }

                    if (patches.Length != 0)
                    {
                        lstFile.Items.AddRange(patches);
                        lstFile.SelectedIndex = 0;
                    }
                }
            }
            finally
            {
                lstFile.EndUpdate();
                lstAffected.EndUpdate();
            }
        }

        /// <summary>
        /// Populates a product combo box.
        /// </summary>
        /// <param name="combo">The combo box.</param>
        /// <param name="products">The products.</param>
        private static void PopulateProducts(STComboBox combo, System.Collections.Generic.IReadOnlyList<ProductWithServicePacks> products)
        {
            try
            {
                combo.BeginUpdate();
                combo.Items.Clear();
                // Example: two products give items with values -1, 0 and 1; choosing the third
                // item yields 1, which GetProduct(1) maps back to the second product.
                combo.Items.Add(new ComboBoxItem<int>(FormResources.BracketsAllProducts, -1));
                int index = 0;
                foreach (ProductWithServicePacks item in products)
                {
                    combo.Items.Add(new ComboBoxItem<int>(item.ProductName, index));
                    index++;
                }
            }
            finally
            {
                // Set in finally, so the combo shows "all products" even if enumeration throws
                // partway through.
                combo.SelectedIndex = 0;
                combo.EndUpdate();
            }
        }

        /// <summary>
        ///   Populates the list of service packs (Step 2 - left) for MMTs.
        /// </summary>
        private void PopulateServicePackList()
        {
            try
            {
                lstFile.BeginUpdate();
                lstAffected.BeginUpdate();
                lstFile.Items.Clear();
                lstAffected.Items.Clear();

                // Uses SelectedItem, so a product must be selected or the cast throws.
                int productIndex = ComboItemIntValue(cmbProducts.SelectedItem);
                // Only values of 0 and above are passed to GetProduct here; "all" (-1) loads
                // every service pack.
                if (productIndex >= 0)
                {
                    ProductWithServicePacks product = _presenter.GetProduct(productIndex);
                    foreach (CustomActionSPFileName item in _presenter.GetAllServicePacksByProduct(product))
                    {
                        lstFile.Items.Add(item);
                    }

                    // Selecting the first entry fills lstAffected through
                    // LstFileSelectedIndexChanged.
                    lstFile.SelectedIndex = 0;
                }
                else
                {
                    foreach (CustomActionSPFileName item in _presenter.GetAllServicePacks())
                    {
                        lstFile.Items.Add(item);
                    }

                    lstFile.SelectedIndex = 0;
                }
            }
            finally
            {
                lstFile.EndUpdate();
                lstAffected.EndUpdate();
            }
        }

        /// <summary>
        /// Populates the service pack combo.
        /// </summary>
        /// <param name="cmbSPFilter">The service pack combo box.</param>
        /// <param name="cmbProductFilter">The product combo box.</param>
        /// <param name="fileType">The selected file type.</param>
        /// <param name="presenter">The presenter.</param>
        private static void PopulateServicePacks(STComboBox cmbSPFilter, STComboBox cmbProductFilter, CustomActionFileType fileType, CustomDeployActionsPresenter presenter)
        {
            try
            {
                cmbSPFilter.BeginUpdate();
                cmbSPFilter.Items.Clear();
                // The "all" entry with value -1 is always at index 0, whatever follows.
                cmbSPFilter.Items.Add(new ComboBoxItem<int>(FormResources.BracketsAllServicePacks, -1));

                if (fileType == CustomActionFileType.ServicePack)
                {
                    // SP deployments must run on entire products, so no need to populate the SPs here.
                    cmbSPFilter.EndUpdate();
                    cmbSPFilter.SelectedIndex = 0;
                    return;
                }
                
                // Reads the product combo's current value, so that combo must already have a
                // selection.
                var indexValue = ComboItemIntValue(cmbProductFilter.SelectedItem);

                if (indexValue >= 0)
                {
                    // Only a specific product adds keys; with "all products", only the "all" entry
                    // remains.
                    var packs = CustomDeployActionsPresenter.GetNonGoldServicePackKeys(presenter.GetProduct(indexValue));

                    var count = 0;
                    foreach (var pack in packs)
                    {
                        // Incrementing before the add gives the first key value 1, so two keys get
                        // 1 and 2; the values only need to differ from -1, because the patch query
                        // uses the item text.
                        count++;
                        cmbSPFilter.Items.Add(new ComboBoxItem<int>(pack, count));
                    }
                }
            }
            finally
            {
                cmbSPFilter.EndUpdate();
                // Runs on every rebuild, so the filter always returns to "all".
                cmbSPFilter.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Populates the action combo-box.
        /// </summary>
        /// <param name="cmbWhen">The action combo box.</param>
        /// <param name="fileType">The file type.</param>
        private static void SetWhenCombo(STComboBox cmbWhen, CustomActionFileType fileType)
        {
            try
            {
                cmbWhen.BeginUpdate();
                cmbWhen.Items.Clear();
                // Each label comes from Map.CustomActionToString for this file type and timing.
                cmbWhen.Items.Add(new ComboBoxItem<CustomDeploymentAction>(Map.CustomActionToString(fileType, CustomDeploymentAction.CopyOn), CustomDeploymentAction.CopyOn));

                // Service packs get four timings (CopyOn, PostScan, PostInstall, PostDeployment);
                // every other type also gets PreScan and PostInstallReboot, six in all.
                if (fileType != CustomActionFileType.ServicePack)
                {
                    cmbWhen.Items.Add(new ComboBoxItem<CustomDeploymentAction>(Map.CustomActionToString(fileType, CustomDeploymentAction.PreScan), CustomDeploymentAction.PreScan));
                }

                cmbWhen.Items.Add(new ComboBoxItem<CustomDeploymentAction>(Map.CustomActionToString(fileType, CustomDeploymentAction.PostScan), CustomDeploymentAction.PostScan));
                cmbWhen.Items.Add(new ComboBoxItem<CustomDeploymentAction>(Map.CustomActionToString(fileType, CustomDeploymentAction.PostInstall), CustomDeploymentAction.PostInstall));

                if (fileType != CustomActionFileType.ServicePack)
                {
                    cmbWhen.Items.Add(new ComboBoxItem<CustomDeploymentAction>(Map.CustomActionToString(fileType, CustomDeploymentAction.PostInstallReboot), CustomDeploymentAction.PostInstallReboot));
                }

                cmbWhen.Items.Add(new ComboBoxItem<CustomDeploymentAction>(Map.CustomActionToString(fileType, CustomDeploymentAction.PostDeployment), CustomDeploymentAction.PostDeployment));

                // The defaults go by position: Patches selects index 1 (PreScan), ServicePack
                // selects index 2 (PostInstall, since PreScan is absent), and any other type
                // selects index 0 (CopyOn).
                switch (fileType)
                {
                    case CustomActionFileType.Patches:
                        cmbWhen.SelectedIndex = 1;
                        break;

                    case CustomActionFileType.ServicePack:
                        cmbWhen.SelectedIndex = 2;
                        break;

                    default:
                        cmbWhen.SelectedIndex = 0;
                        break;
                }
            }
            finally
            {
                cmbWhen.EndUpdate();
            }
        }

        /// <summary>
        /// Creates and lays out the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDeployActions));
            this.lstFile = new STListBox();
            this.pnlBackground = new STLayoutControl();
            this.lstAffected = new STListBox();
            this.cmbServicePacks = new STComboBox();
            this.btnSave = new STSimpleButton();
            this.btnCancel = new STSimpleButton();
            this.cmbProducts = new STComboBox();
            this.btnBrowseCommand = new STSimpleButton();
            this.txtCommand = new STTextBox();
            this.cmbWhen = new STComboBox();
            this.cmbAction = new STComboBox();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcCmbAction = new LayoutControlItem();
            this.grpStep2 = new STLayoutControlGroup();
            this.lcCmbWhen = new LayoutControlItem();
            this.lcTxtCommand = new LayoutControlItem();
            this.lcBtnBrowseCommand = new LayoutControlItem();
            this.lcCmbProducts = new LayoutControlItem();
            this.lcLstFile = new LayoutControlItem();
            this.lcCmbServicePacks = new LayoutControlItem();
            this.lcLstAffected = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.lcBtnCancel = new LayoutControlItem();
            this.lcBtnSave = new LayoutControlItem();
            this.emptySpaceItem2 = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)this.lstFile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlBackground).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.lstAffected).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbServicePacks.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbProducts.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.txtCommand.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbWhen.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbAction.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbAction).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.grpStep2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbWhen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcTxtCommand).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnBrowseCommand).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbProducts).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcLstFile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbServicePacks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcLstAffected).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem2).BeginInit();
            this.SuspendLayout();

            // lstFile
            this.lstFile.Cursor = Cursors.Default;
            this.lstFile.HorizontalScrollbar = true;
            this.lstFile.IncrementalSearch = true;
            resources.ApplyResources(this.lstFile, "lstFile");
            this.lstFile.Name = "lstFile";
            this.lstFile.StyleController = this.pnlBackground;
            this.lstFile.SelectedIndexChanged += this.LstFileSelectedIndexChanged;

            // pnlBackground
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.lstAffected);
            this.pnlBackground.Controls.Add(this.cmbServicePacks);
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.lstFile);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.cmbProducts);
            this.pnlBackground.Controls.Add(this.btnBrowseCommand);
            this.pnlBackground.Controls.Add(this.txtCommand);
            this.pnlBackground.Controls.Add(this.cmbWhen);
            this.pnlBackground.Controls.Add(this.cmbAction);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1223, 289, 416, 438);
            this.pnlBackground.Root = this.layoutControlGroup1;

            // lstAffected
            this.lstAffected.Cursor = Cursors.Default;
            this.lstAffected.HorizontalScrollbar = true;
            this.lstAffected.IncrementalSearch = true;
            resources.ApplyResources(this.lstAffected, "lstAffected");
            this.lstAffected.Name = "lstAffected";
            this.lstAffected.StyleController = this.pnlBackground;

            // cmbServicePacks
            resources.ApplyResources(this.cmbServicePacks, "cmbServicePacks");
            this.cmbServicePacks.Name = "cmbServicePacks";
            this.cmbServicePacks.Properties.AllowNullInput = DefaultBoolean.False;
            this.cmbServicePacks.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbServicePacks.Properties.Buttons")) });
            this.cmbServicePacks.Properties.PopupFormMinSize = new Size(348, 40);
            this.cmbServicePacks.Properties.PopupSizeable = true;
            this.cmbServicePacks.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbServicePacks.StyleController = this.pnlBackground;

            // btnSave
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AutoWidthInLayoutControl = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            this.btnSave.Click += this.BtnOkClick;

            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += this.BtnCancelClick;

            // cmbProducts
            resources.ApplyResources(this.cmbProducts, "cmbProducts");
            this.cmbProducts.Name = "cmbProducts";
            this.cmbProducts.Properties.AllowNullInput = DefaultBoolean.False;
            this.cmbProducts.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbProducts.Properties.Buttons")) });
            this.cmbProducts.Properties.PopupFormMinSize = new Size(349, 40);
            this.cmbProducts.Properties.PopupSizeable = true;
            this.cmbProducts.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbProducts.StyleController = this.pnlBackground;

            // btnBrowseCommand
            this.btnBrowseCommand.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnBrowseCommand, "btnBrowseCommand");
            this.btnBrowseCommand.Name = "btnBrowseCommand";
            this.btnBrowseCommand.StyleController = this.pnlBackground;
            this.btnBrowseCommand.Click += this.CmdBrowseClick;

            // txtCommand
            resources.ApplyResources(this.txtCommand, "txtCommand");
            this.txtCommand.MaxLength = 254;
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.Properties.MaxLength = 254;
            this.txtCommand.StyleController = this.pnlBackground;
            this.txtCommand.UseSystemPasswordChar = false;

            // cmbWhen
            resources.ApplyResources(this.cmbWhen, "cmbWhen");
            this.cmbWhen.Name = "cmbWhen";
            this.cmbWhen.Properties.AllowNullInput = DefaultBoolean.False;
            this.cmbWhen.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbWhen.Properties.Buttons")) });
            this.cmbWhen.Properties.PopupFormMinSize = new Size(701, 40);
            this.cmbWhen.Properties.PopupSizeable = true;
            this.cmbWhen.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbWhen.StyleController = this.pnlBackground;

            // cmbAction
            resources.ApplyResources(this.cmbAction, "cmbAction");
            this.cmbAction.Name = "cmbAction";
            this.cmbAction.Properties.AllowNullInput = DefaultBoolean.False;
            this.cmbAction.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("cmbAction.Properties.Buttons")) });
            this.cmbAction.Properties.PopupFormMinSize = new Size(725, 40);
            this.cmbAction.Properties.PopupSizeable = true;
            this.cmbAction.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbAction.StyleController = this.pnlBackground;

            // layoutControlGroup1
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { this.lcCmbAction, this.grpStep2, this.emptySpaceItem1, this.lcBtnCancel, this.lcBtnSave, this.emptySpaceItem2 });
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(798, 568);
            this.layoutControlGroup1.TextVisible = false;

            // lcCmbAction
            this.lcCmbAction.Control = this.cmbAction;
            this.lcCmbAction.Location = new Point(0, 0);
            this.lcCmbAction.Name = "lcCmbAction";
            this.lcCmbAction.Size = new Size(778, 40);
            resources.ApplyResources(this.lcCmbAction, "lcCmbAction");
            this.lcCmbAction.TextLocation = Locations.Top;
            this.lcCmbAction.TextSize = new Size(347, 13);

            // grpStep2
            resources.ApplyResources(this.grpStep2, "grpStep2");
            this.grpStep2.Items.AddRange(new BaseLayoutItem[] { this.lcCmbWhen, this.lcTxtCommand, this.lcBtnBrowseCommand, this.lcCmbProducts, this.lcLstFile, this.lcCmbServicePacks, this.lcLstAffected });
            this.grpStep2.Location = new Point(0, 40);
            this.grpStep2.Name = "grpStep2";
            this.grpStep2.Size = new Size(778, 465);

            // lcCmbWhen
            this.lcCmbWhen.Control = this.cmbWhen;
            this.lcCmbWhen.Location = new Point(0, 339);
            this.lcCmbWhen.Name = "lcCmbWhen";
            this.lcCmbWhen.Size = new Size(754, 40);
            resources.ApplyResources(this.lcCmbWhen, "lcCmbWhen");
            this.lcCmbWhen.TextLocation = Locations.Top;
            this.lcCmbWhen.TextSize = new Size(347, 13);

            // lcTxtCommand
            this.lcTxtCommand.Control = this.txtCommand;
            this.lcTxtCommand.Location = new Point(0, 379);
            this.lcTxtCommand.Name = "lcTxtCommand";
            this.lcTxtCommand.Size = new Size(719, 40);
            resources.ApplyResources(this.lcTxtCommand, "lcTxtCommand");
            this.lcTxtCommand.TextLocation = Locations.Top;
            this.lcTxtCommand.TextSize = new Size(347, 13);

            // lcBtnBrowseCommand
            this.lcBtnBrowseCommand.ContentHorzAlignment = HorzAlignment.Near;
            this.lcBtnBrowseCommand.ContentVertAlignment = VertAlignment.Bottom;
            this.lcBtnBrowseCommand.Control = this.btnBrowseCommand;
            resources.ApplyResources(this.lcBtnBrowseCommand, "lcBtnBrowseCommand");
            this.lcBtnBrowseCommand.Location = new Point(719, 379);
            this.lcBtnBrowseCommand.MaxSize = new Size(0, 26);
            this.lcBtnBrowseCommand.MinSize = new Size(27, 26);
            this.lcBtnBrowseCommand.Name = "lcBtnBrowseCommand";
            this.lcBtnBrowseCommand.Size = new Size(35, 40);
            this.lcBtnBrowseCommand.SizeConstraintsType = SizeConstraintsType.Custom;
            this.lcBtnBrowseCommand.TextLocation = Locations.Top;
            this.lcBtnBrowseCommand.TextSize = new Size(0, 0);
            this.lcBtnBrowseCommand.TextVisible = false;

            // lcCmbProducts
            this.lcCmbProducts.Control = this.cmbProducts;
            this.lcCmbProducts.Location = new Point(0, 0);
            this.lcCmbProducts.Name = "lcCmbProducts";
            this.lcCmbProducts.Size = new Size(378, 40);
            resources.ApplyResources(this.lcCmbProducts, "lcCmbProducts");
            this.lcCmbProducts.TextLocation = Locations.Top;
            this.lcCmbProducts.TextSize = new Size(347, 13);

            // lcLstFile
            this.lcLstFile.Control = this.lstFile;
            this.lcLstFile.Location = new Point(0, 40);
            this.lcLstFile.Name = "lcLstFile";
            this.lcLstFile.Size = new Size(378, 299);
            resources.ApplyResources(this.lcLstFile, "lcLstFile");
            this.lcLstFile.TextLocation = Locations.Top;
            this.lcLstFile.TextSize = new Size(347, 13);

            // lcCmbServicePacks
            this.lcCmbServicePacks.Control = this.cmbServicePacks;
            this.lcCmbServicePacks.Location = new Point(378, 0);
            this.lcCmbServicePacks.Name = "lcCmbServicePacks";
            this.lcCmbServicePacks.Size = new Size(376, 40);
            resources.ApplyResources(this.lcCmbServicePacks, "lcCmbServicePacks");
            this.lcCmbServicePacks.TextLocation = Locations.Top;
            this.lcCmbServicePacks.TextSize = new Size(347, 13);

            // lcLstAffected
            this.lcLstAffected.Control = this.lstAffected;
            this.lcLstAffected.Location = new Point(378, 40);
            this.lcLstAffected.Name = "lcLstAffected";
            this.lcLstAffected.Size = new Size(376, 299);
            resources.ApplyResources(this.lcLstAffected, "lcLstAffected");
            this.lcLstAffected.TextLocation = Locations.Top;
            this.lcLstAffected.TextSize = new Size(347, 13);

            // emptySpaceItem1
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 505);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(778, 16);
            this.emptySpaceItem1.TextSize = new Size(0, 0);

            // lcBtnCancel
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new Point(699, 521);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new Size(79, 27);
            this.lcBtnCancel.TextSize = new Size(0, 0);
            this.lcBtnCancel.TextVisible = false;

            // lcBtnSave
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new Point(620, 521);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new Size(79, 27);
            this.lcBtnSave.TextSize = new Size(0, 0);
            this.lcBtnSave.TextVisible = false;

            // emptySpaceItem2
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new Point(0, 521);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(620, 27);
            this.emptySpaceItem2.TextSize = new Size(0, 0);

            // CustomDeployActions
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomDeployActions";
            this.ShowInTaskbar = false;
            this.FormClosed += this.CustomDeployActionsFormClosed;
            ((System.ComponentModel.ISupportInitialize)this.lstFile).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pnlBackground).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.lstAffected).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbServicePacks.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbProducts.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.txtCommand.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbWhen.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbAction.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbAction).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.grpStep2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbWhen).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcTxtCommand).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnBrowseCommand).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbProducts).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcLstFile).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcCmbServicePacks).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcLstAffected).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lcBtnSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem2).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
