/*
 * A dialog that loads the console identities, lists them, lets the user edit the name and
 * description of the selected one, and writes them back on OK. OnLoadAsync fetches the list and
 * BuildView fills the list box. Each selection change copies the text boxes into the previously
 * shown identity and loads the new one into the boxes. The text change handlers set the change
 * flags, which decide whether BtnOkClick saves anything. BtnOkClick also decides from those flags
 * whether to notify the administration service. The identity list, the item being edited and both
 * flags are shared by all handlers.
 */
using MELRERO.Data.Protect.Console;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Config = MELRERO.UI.Controllers.Configuration;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Protect.Forms.Main
{
    internal sealed class Consoles : STForm
    {
        #region Private Fields

        /// <summary>
        /// Set only by TxtNameTextChanged: true when the latest name edit left a non-blank name. On
        /// OK it triggers the configuration change notification.
        /// </summary>
        private bool _administrativeServiceConfigurationChanged;
        /// <summary>
        /// Set by edits in either text box, and cleared again when the name becomes blank. Nothing
        /// is saved on OK while it is false.
        /// </summary>
        private bool _changesMade;
        private IReadOnlyList<ConsoleIdentity> _consoleIdentities;
        /// <summary>
        /// The identity whose values are currently in the text boxes. It is null until the first
        /// selection.
        /// </summary>
        private ConsoleIdentity _currentItemForEdit;

        private STSimpleButton btnOk;
        private STSimpleButton btnCancel;
        private STTextBox txtDescription;
        private STTextBox txtName;
        private STLabel txtConsoleId;
        private STListBox lstConsoles;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcLstConsoles;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtConsoleId;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtName;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtDescription;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnOk;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        #endregion

        #region Constructor

        internal Consoles()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        protected override async Task OnLoadAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which BuildView needs to touch the
            // list box.
            var result = await Config.ConsoleController.SelectConsoleIdentitiesAsync().ConfigureAwait(true);   
            BuildView(result);
        }
        protected override void SetResources()
        {
            GetHelpProvider().Register(this, HelpTopicIds.Console);
        }

        #endregion

        #region Private Methods

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private async void BtnOkClick(object sender, EventArgs e)
        {
            if (_changesMade)
            {
                // Text boxes are only copied into an identity on a selection change, so the item
                // still on screen must be flushed here first.
                SaveTextBoxes(_currentItemForEdit);

                foreach (var console in _consoleIdentities)
                {
                    try
                    {
                        // Every loaded identity is sent, edited or not.
                        await Config.ConsoleController.UpdateConsoleIdentityAsync(console).ConfigureAwait(true);
                    }
                    catch (NoRowsAffectedException)
                    {
                        // A row that was not updated is reported and logged, and the loop goes on
                        // with the remaining consoles.
                        STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.ConcurrencyError_2, FormResources.ConsoleDescription, console.Name), FormResources.SaveFailed);
                        Trace.Out().Warning(FormResources.ConcurrencyError_2, FormResources.ConsoleDescription, console.Name);
                    }
                }
                
                if (_administrativeServiceConfigurationChanged)
                {
                    await Config.AdministrationServiceController.StartNotifyConfigurationChangedAsync().ConfigureAwait(true);
                }
            }

            Close();
        }

        private static ComboBoxItem<int> BuildConsoleViewItem(ConsoleIdentity console)
        {
            // The visible text combines name and description, while Value carries the Id used to
            // find the identity again.
            return new ComboBoxItem<int>(string.Format(CultureInfo.CurrentCulture, FormResources.PrefixXY, console.Name, console.Description), console.Id);
        }

        private void BuildView(IReadOnlyList<ConsoleIdentity> result)
        {
            lstConsoles.BeginUpdate();

            _consoleIdentities = result;

            foreach (var con in _consoleIdentities)
            {
                lstConsoles.Items.Add(BuildConsoleViewItem(con));
            }

            if (lstConsoles.Items.Count > 0)
            {
                // Selecting the first item raises SelectedIndexChanged, which fills the text
                // boxes. With ascending sort order, this is the first item alphabetically.
                lstConsoles.SelectedIndex = 0;
            }

            lstConsoles.EndUpdate();

            // Flags are cleared last, so text changes raised while filling the view don't count as
            // user edits.
            _changesMade = false;
            _administrativeServiceConfigurationChanged = false;
        }

        private ConsoleIdentity GetSelectedConsole()
        {
            var selectedItem = GetSelectedViewItem();
            // The list item is mapped back to its identity by Id.
            return _consoleIdentities.FirstOrDefault(ci => ci.Id == selectedItem.Value);
        }

        private ComboBoxItem<int> GetSelectedViewItem()
        {
            return (ComboBoxItem<int>)lstConsoles.SelectedItem;
        }

        private static bool IsValidSystemName(string systemName)
        {
            return !string.IsNullOrWhiteSpace(systemName);
        }

        private void LstConsolesSelectedIndexChanged(object sender, EventArgs e)
        {
            // Null on the first selection, so there is no earlier edit to keep.
            if (_currentItemForEdit != null)
            {
                var id = _currentItemForEdit.Id;
                SaveTextBoxes(_currentItemForEdit);

                // Rewrites the list text of the item just left, so the list shows its edited name
                // and description.
                foreach (ComboBoxItem<int> cbo in lstConsoles.Items)
                {
                    if (cbo.Value != id) continue;

                    var cb = BuildConsoleViewItem(_currentItemForEdit);
                    cbo.VisibleText = cb.VisibleText;
                    break;
                }
            }

            _currentItemForEdit = GetSelectedConsole();
            txtDescription.Text = _currentItemForEdit.Description;
            txtName.Text = _currentItemForEdit.Name;
            txtConsoleId.Text = _currentItemForEdit.Uid.ToString();
        }

        private void SaveTextBoxes(ConsoleIdentity consoleToUpdate)
        {
            if (consoleToUpdate != null)
            {
                // A blank name leaves the stored name unchanged. An empty description is stored as
                // null.
                if (!string.IsNullOrWhiteSpace(txtName.Text))
                {
                    consoleToUpdate.Name = txtName.Text;
                }
                consoleToUpdate.Description = string.IsNullOrEmpty(txtDescription.Text) ? null : txtDescription.Text;
            }
        }

        private void TxtDescriptionTextChanged(object sender, EventArgs e)
        {
            _changesMade = true;
        }

        private void TxtNameTextChanged(object sender, EventArgs e)
        {
            var valid = IsValidSystemName(txtName.Text);
            // A blank name disables OK and the list, so the user can neither save nor switch items
            // until a name is entered.
            btnOk.Enabled = valid;
            lstConsoles.Enabled = valid;
            _changesMade = valid;
            _administrativeServiceConfigurationChanged = valid;
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Consoles));
            this.btnOk = new STSimpleButton();
            this.pnlBackground = new STLayoutControl();
            this.txtDescription = new STTextBox();
            this.btnCancel = new STSimpleButton();
            this.txtName = new STTextBox();
            this.txtConsoleId = new STLabel();
            this.lstConsoles = new STListBox();
            this.Root = new STLayoutControlGroup();
            this.lcLstConsoles = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtConsoleId = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLstConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtConsoleId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.pnlBackground;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnOk);
            this.pnlBackground.Controls.Add(this.txtDescription);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.txtName);
            this.pnlBackground.Controls.Add(this.txtConsoleId);
            this.pnlBackground.Controls.Add(this.lstConsoles);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1304, 196, 250, 350);
            this.pnlBackground.Root = this.Root;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 500;
            this.txtDescription.StyleController = this.pnlBackground;
            this.txtDescription.UseSystemPasswordChar = false;
            this.txtDescription.TextChanged += new System.EventHandler(this.TxtDescriptionTextChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 100;
            this.txtName.StyleController = this.pnlBackground;
            this.txtName.UseSystemPasswordChar = false;
            this.txtName.TextChanged += new System.EventHandler(this.TxtNameTextChanged);
            // 
            // txtConsoleId
            // 
            resources.ApplyResources(this.txtConsoleId, "txtConsoleId");
            this.txtConsoleId.Name = "txtConsoleId";
            this.txtConsoleId.StyleController = this.pnlBackground;
            // 
            // lstConsoles
            // 
            this.lstConsoles.Cursor = System.Windows.Forms.Cursors.Default;
            this.lstConsoles.IncrementalSearch = true;
            resources.ApplyResources(this.lstConsoles, "lstConsoles");
            this.lstConsoles.Name = "lstConsoles";
            this.lstConsoles.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.lstConsoles.StyleController = this.pnlBackground;
            this.lstConsoles.SelectedIndexChanged += new System.EventHandler(this.LstConsolesSelectedIndexChanged);
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLstConsoles,
            this.lcTxtConsoleId,
            this.lcTxtName,
            this.lcTxtDescription,
            this.emptySpaceItem1,
            this.lcBtnCancel,
            this.lcBtnOk,
            this.emptySpaceItem2});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(545, 433);
            this.Root.TextVisible = false;
            // 
            // lcLstConsoles
            // 
            this.lcLstConsoles.Control = this.lstConsoles;
            resources.ApplyResources(this.lcLstConsoles, "lcLstConsoles");
            this.lcLstConsoles.Location = new System.Drawing.Point(0, 0);
            this.lcLstConsoles.Name = "lcLstConsoles";
            this.lcLstConsoles.Size = new System.Drawing.Size(525, 259);
            this.lcLstConsoles.TextSize = new System.Drawing.Size(0, 0);
            this.lcLstConsoles.TextVisible = false;
            // 
            // lcTxtConsoleId
            // 
            this.lcTxtConsoleId.Control = this.txtConsoleId;
            resources.ApplyResources(this.lcTxtConsoleId, "lcTxtConsoleId");
            this.lcTxtConsoleId.Location = new System.Drawing.Point(0, 259);
            this.lcTxtConsoleId.Name = "lcTxtConsoleId";
            this.lcTxtConsoleId.Size = new System.Drawing.Size(525, 17);
            this.lcTxtConsoleId.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcTxtName
            // 
            this.lcTxtName.Control = this.txtName;
            resources.ApplyResources(this.lcTxtName, "lcTxtName");
            this.lcTxtName.Location = new System.Drawing.Point(0, 276);
            this.lcTxtName.Name = "lcTxtName";
            this.lcTxtName.Size = new System.Drawing.Size(525, 24);
            this.lcTxtName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcTxtDescription
            // 
            this.lcTxtDescription.Control = this.txtDescription;
            resources.ApplyResources(this.lcTxtDescription, "lcTxtDescription");
            this.lcTxtDescription.Location = new System.Drawing.Point(0, 300);
            this.lcTxtDescription.Name = "lcTxtDescription";
            this.lcTxtDescription.Size = new System.Drawing.Size(525, 24);
            this.lcTxtDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.BestFitWeight = 10;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 324);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(525, 62);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcBtnCancel, "lcBtnCancel");
            this.lcBtnCancel.Location = new System.Drawing.Point(446, 386);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnOk
            // 
            this.lcBtnOk.Control = this.btnOk;
            resources.ApplyResources(this.lcBtnOk, "lcBtnOk");
            this.lcBtnOk.Location = new System.Drawing.Point(367, 386);
            this.lcBtnOk.Name = "lcBtnOk";
            this.lcBtnOk.Size = new System.Drawing.Size(79, 27);
            this.lcBtnOk.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnOk.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 386);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(367, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // Consoles
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Consoles";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLstConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtConsoleId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
