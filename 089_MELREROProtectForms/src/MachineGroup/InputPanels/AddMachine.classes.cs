/*
 * Collects one machine name and an exclude flag, checks the name, and raises NewItemAdded with a
 * Host discovery filter built from them. The browse, import, link and cancel buttons do no work of
 * their own: each raises an event carrying a filter type, and all but cancel also carry the
 * current exclude flag and then reset the panel. Errors appear on the error provider beside the
 * name box, and any key press in that box clears them. Pressing Enter in the box runs the same
 * path as the Add button.
 */
using System;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Properties;
using MELRERO.UI.UserControls;


namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    internal sealed partial class AddMachine : STUserControl
    {
        public AddMachine()
        {
            this.InitializeComponent();
        }

        #region Internal Event Handlers
        /// <summary>
        /// The container that subscribes to these events does the actual adding, browsing,
        /// importing or linking; with no subscriber a click only resets the panel.
        /// </summary>
        internal event EventHandler<BrowseNetworkEventArgs> BrowseNetworkClick;
        internal event EventHandler<DiscoveryFilterType> CancelClick;
        internal event EventHandler<ImportFromFileEventArgs> ImportFromFileClick;
        internal event EventHandler<LinkFileEventArgs> LinkFileClick;
        internal event EventHandler<NewDiscoveryFilterEventArgs> NewItemAdded;
        #endregion

        #region Actions
        /// <summary>
        /// Called after each action, so the next entry starts with an empty name, exclude unchecked
        /// and no error icon.
        /// </summary>
        public void Clear()
        {
            this.ClearErrorProvider();
            txtMachineName.Text = String.Empty;
            chkExclude.Checked = false;
        }

        public void SetAddButtonText(string text)
        {
            this.btnAdd.Text = text;
        }

        public void SetCancelBtnVisibility(bool makeVisible)
        {
            this.lcBtnCancel.SetVisibility(makeVisible);
        }

        /// <summary>
        /// Clearing first removes any leftover error icon; selecting all the text lets typing
        /// replace the supplied name at once.
        /// </summary>
        public void SetValues(string machineName, bool exclude)
        {
            this.Clear();

            this.txtMachineName.Text = machineName;
            this.txtMachineName.Focus();
            this.txtMachineName.SelectAll();
            this.chkExclude.Checked = exclude;
        }
        #endregion

        #region Event Handlers
        private void BtnAddClick(Object sender, EventArgs e)
        {
            // Chop is given 254, the same limit as the text box MaxLength set in the designer.
            string machineName = this.txtMachineName.Text.Chop(254);

            // An empty name stops here with an error and raises no event.
            if( String.IsNullOrEmpty( machineName ) == true )
            {
                this.errorProvider.SetIconAlignment(this.txtMachineName, ErrorIconAlignment.MiddleLeft);
                this.errorProvider.SetError(this.txtMachineName, String.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.AddBlankPriortoClickingAddButton_1, FormResources.MachineName));
                this.txtMachineName.Focus();
                return;
            }

            // The message shows the entered name together with a fixed list of characters.
            if ( !IPValidation.ValidNetworkCharacters( machineName ) )
            {
                this.errorProvider.SetIconAlignment(this.txtMachineName, ErrorIconAlignment.MiddleLeft);
                this.errorProvider.SetError(this.txtMachineName, String.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.InvalidMachineNamePrompt, machineName, "` ~ ! @ # $ % ^ & * ( ) = + _ [ ] { } \\ | ; : . ' \" , < > / ?"));

                this.txtMachineName.Focus();
                return;
            }

            // The filter is always of type Host, and chkExclude is read before Clear resets it.
            this.NewItemAdded?.Invoke(this, new NewDiscoveryFilterEventArgs(new TemporaryDiscoveryFilter(machineName, DiscoveryFilterType.Host, this.chkExclude.Checked)));

            // Focus goes back to the name box so another name can be typed straight away.
            this.Clear();
            this.txtMachineName.Text = String.Empty;
            this.txtMachineName.Focus();
        }

        private void BtnBrowseNetworkClick(object sender, EventArgs e)
        {
            Boolean exclude = this.chkExclude.Checked;

            this.BrowseNetworkClick?.Invoke(this, new BrowseNetworkEventArgs(DiscoveryFilterType.Host, exclude));

            this.Clear();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.CancelClick?.Invoke(this, DiscoveryFilterType.Host);
        }

        private void BtnImportFromFileClick(Object sender, EventArgs e)
        {
            Boolean exclude = this.chkExclude.Checked;

            this.ImportFromFileClick?.Invoke(this, new ImportFromFileEventArgs(DiscoveryFilterType.Host, exclude));

            this.Clear();
        }

        private void BtnLinkFileClick(object sender, EventArgs e)
        {
            Boolean exclude = this.chkExclude.Checked;

            // Unlike the other buttons, this one sends MachineList rather than Host.
            this.LinkFileClick?.Invoke(this, new LinkFileEventArgs(DiscoveryFilterType.MachineList, exclude));

            this.Clear();
        }

        private void ClearErrorProvider()
        {
            this.errorProvider.SetError(this.txtMachineName, String.Empty);
            this.errorProvider.ClearErrors();
        }

        /// <summary>
        /// Return calls PerformClick, so the name is checked exactly as a mouse click on Add would
        /// check it.
        /// </summary>
        private void TxtMachineNameKeyDown(object sender, KeyEventArgs e)
        {
            this.ClearErrorProvider();
            if (e.KeyCode == Keys.Return)
            {
                this.btnAdd.PerformClick();
            }
        }
        #endregion
    }
}
