/*
 * A dialog that edits a VirtualServerSettings object in place. On load it fills the server name,
 * port and credential controls from the settings. On Save it writes the trimmed name, the port and
 * the chosen credential back, then closes with DialogResult.OK. Cancel closes without writing
 * anything. Whenever the server text or the selected credential changes, the Save button's state
 * is recomputed. EnableServerNameEdit is read only in OnLoadAsync, so it must be set before the
 * form loads.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class AddVirtualServer : UI.UserControls.STForm
    {
        /// <summary>
        /// Owned by the caller and changed directly by SaveSettings; the caller reads the new
        /// values from it after an OK result.
        /// </summary>
        readonly VirtualServerSettings _settings;

        bool _enableServerNameEdit;

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the settings are
        /// stored.
        /// </summary>
        internal AddVirtualServer(VirtualServerSettings settings)
            : this()
        {
            Argument.NotNull(settings, nameof(settings));

            _settings = settings;
        }

        AddVirtualServer()
        {
            InitializeComponent();
        }

        public bool EnableServerNameEdit
        {
            get => _enableServerNameEdit;
            set => _enableServerNameEdit = value;
        }

        protected override async Task OnLoadAsync()
        {
            // The credential list is filled and selected before the other fields, and
            // ConfigureAwait(true) resumes on the UI thread so the control assignments below run
            // there.
            await uxCredential.SetCredentialsAndSelectAsync(_settings.ServerCredential, CancellationToken.None).ConfigureAwait(true);
            txtServer.Text = _settings.ServerName;

            numPort.ConfigureForNetworkPort();
            numPort.UpgradeValue(_settings.Port);

            // Without edit permission, the name box stays editable only when the stored name is
            // blank: a stored "host1" locks it, while "" leaves it open. The button is also
            // relabelled Save.
            if (!EnableServerNameEdit)
            {
                txtServer.Enabled = string.IsNullOrWhiteSpace(txtServer.Text);
                btnAdd.Text = HotKeys.Save;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Focus is set after the base handler, once the form is visible.
            txtServer.Focus();
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SaveSettings()
        {
            _settings.ServerName = txtServer.Text.Trim();
            // numPort allows only whole values from 1 to 65535, so the cast keeps the exact value.
            _settings.Port = (int) numPort.Value;
            _settings.ServerCredential = uxCredential.SelectedCredential;
        }

        /// <summary>
        /// A whitespace-only name such as "  " disables Save even when a credential is selected.
        /// </summary>
        private bool ShouldEnableSave()
        {
            if (string.IsNullOrWhiteSpace(txtServer.Text))
            {
                return false;
            }

            return uxCredential.SelectedCredential != null;
        }

        private void ToggleSave()
        {
            btnAdd.Enabled = ShouldEnableSave();
        }

        private void TxtServerTextChanged(object sender, EventArgs e)
        {
            ToggleSave();
        }

        private void UxCredentialSelectedCredentialChanged(object sender, CredentialEventArgs e)
        {
            ToggleSave();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddVirtualServer));
            txtServer = new UI.UserControls.STTextBox();
            pnlBackground = new UI.UserControls.STLayoutControl();
            btnAdd = new UI.UserControls.STSimpleButton();
            btnCancel = new UI.UserControls.STSimpleButton();
            uxCredential = new Credentials.AssignCredential();
            numPort = new UI.UserControls.STNumericUpDown();
            layoutControlGroup1 = new UI.UserControls.STLayoutControlGroup();
            lcServer = new DevExpress.XtraLayout.LayoutControlItem();
            lcPort = new DevExpress.XtraLayout.LayoutControlItem();
            lcCredential = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)txtServer.Properties).BeginInit();
            ((ISupportInitialize)pnlBackground).BeginInit();
            pnlBackground.SuspendLayout();
            ((ISupportInitialize)numPort.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)lcServer).BeginInit();
            ((ISupportInitialize)lcPort).BeginInit();
            ((ISupportInitialize)lcCredential).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            SuspendLayout();
            resources.ApplyResources(txtServer, "txtServer");
            txtServer.MaxLength = 0;
            txtServer.Name = "txtServer";
            txtServer.StyleController = pnlBackground;
            txtServer.UseSystemPasswordChar = false;
            txtServer.TextChanged += TxtServerTextChanged;
            pnlBackground.AllowCustomization = false;
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Controls.Add(btnAdd);
            pnlBackground.Controls.Add(btnCancel);
            pnlBackground.Controls.Add(txtServer);
            pnlBackground.Controls.Add(uxCredential);
            pnlBackground.Controls.Add(numPort);
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1220, 210, 250, 350);
            pnlBackground.Root = layoutControlGroup1;
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.AutoWidthInLayoutControl = true;
            btnAdd.Name = "btnAdd";
            btnAdd.StyleController = pnlBackground;
            btnAdd.Click += BtnSaveClick;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.AutoWidthInLayoutControl = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.StyleController = pnlBackground;
            resources.ApplyResources(uxCredential, "uxCredential");
            uxCredential.Name = "uxCredential";
            uxCredential.ShowEmptyCredentialItem = false;
            uxCredential.SelectedCredentialChanged += UxCredentialSelectedCredentialChanged;
            resources.ApplyResources(numPort, "numPort");
            numPort.Name = "numPort";
            numPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            numPort.Properties.IsFloatValue = false;
            numPort.Properties.Mask.EditMask = resources.GetString("numPort.Properties.Mask.EditMask");
            numPort.Properties.MaxLength = 5;
            numPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            numPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            numPort.StyleController = pnlBackground;
            numPort.Value = 443d;
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcServer, lcPort, lcCredential, emptySpaceItem1, layoutControlItem3, layoutControlItem4, emptySpaceItem2 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(424, 166);
            layoutControlGroup1.TextVisible = false;
            lcServer.BestFitWeight = 200;
            lcServer.Control = txtServer;
            lcServer.Location = new System.Drawing.Point(0, 0);
            lcServer.Name = "lcServer";
            lcServer.Size = new System.Drawing.Size(262, 40);
            resources.ApplyResources(lcServer, "lcServer");
            lcServer.TextLocation = DevExpress.Utils.Locations.Top;
            lcServer.TextSize = new System.Drawing.Size(213, 13);
            lcPort.BestFitWeight = 25;
            lcPort.Control = numPort;
            lcPort.Location = new System.Drawing.Point(262, 0);
            lcPort.MaxSize = new System.Drawing.Size(217, 50);
            lcPort.MinSize = new System.Drawing.Size(117, 40);
            lcPort.Name = "lcPort";
            lcPort.Size = new System.Drawing.Size(142, 40);
            lcPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(lcPort, "lcPort");
            lcPort.TextLocation = DevExpress.Utils.Locations.Top;
            lcPort.TextSize = new System.Drawing.Size(213, 13);
            lcCredential.Control = uxCredential;
            lcCredential.Location = new System.Drawing.Point(0, 40);
            lcCredential.Name = "lcCredential";
            lcCredential.Size = new System.Drawing.Size(404, 69);
            resources.ApplyResources(lcCredential, "lcCredential");
            lcCredential.TextLocation = DevExpress.Utils.Locations.Top;
            lcCredential.TextSize = new System.Drawing.Size(213, 13);
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 109);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(404, 10);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.Control = btnCancel;
            layoutControlItem3.Location = new System.Drawing.Point(325, 119);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(79, 27);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            layoutControlItem4.Control = btnAdd;
            layoutControlItem4.Location = new System.Drawing.Point(246, 119);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(79, 27);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 119);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(246, 27);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            AcceptButton = btnAdd;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(pnlBackground);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddVirtualServer";
            ShowInTaskbar = false;
            ((ISupportInitialize)txtServer.Properties).EndInit();
            ((ISupportInitialize)pnlBackground).EndInit();
            pnlBackground.ResumeLayout(false);
            ((ISupportInitialize)numPort.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)lcServer).EndInit();
            ((ISupportInitialize)lcPort).EndInit();
            ((ISupportInitialize)lcCredential).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private IContainer components;
        private UI.UserControls.STTextBox txtServer;
        private UI.UserControls.STSimpleButton btnCancel;
        private UI.UserControls.STSimpleButton btnAdd;
        private UI.UserControls.STNumericUpDown numPort;
        private MELRERO.Protect.Forms.Credentials.AssignCredential uxCredential;
        private UI.UserControls.STLayoutControl pnlBackground;
        private UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcServer;
        private DevExpress.XtraLayout.LayoutControlItem lcPort;
        private DevExpress.XtraLayout.LayoutControlItem lcCredential;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
