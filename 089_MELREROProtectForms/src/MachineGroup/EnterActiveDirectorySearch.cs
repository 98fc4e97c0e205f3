/*
 * Collects a forest name and a credential for an Active Directory search in a modal dialog. The
 * constructor copies the caption, prompt, credential filters and an optional server name from the
 * caller's state. OnLoadAsync then fills the credential picker and preselects the state's
 * credential. Edits to either input rerun ToggleAssign. After OK, the caller reads SearchInput,
 * and can pass an error message to SetPreviousError.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using MELRERO.Protect.Forms.Credentials;
using System.Threading.Tasks;
using MELRERO.UI.UserControls;
using System.Threading;

namespace MELRERO.Protect.Forms.MachineGroup
{
	internal sealed class EnterActiveDirectorySearch : STForm {
		private readonly CredentialInputState _state;

		/// <summary>
		/// An empty caption or prompt in the state falls back to the designer title or a default
		/// prompt; a null server leaves the forest name blank.
		/// </summary>
		internal EnterActiveDirectorySearch(CredentialInputState state, DirectoryServer server) : this() {
			_state = state;
			Text = !string.IsNullOrEmpty(state.Caption) ? state.Caption : Text;
			lblAssign.Text = !string.IsNullOrEmpty(state.Text) ? state.Text : FormResources.PrefixSelectACredential;

			if (server != null) {
				txtForestName.Text = server.Name;
			}

			uxAssign.AccessibleCredentialsOnly = _state.AccessibleCredentialsOnly;
			uxAssign.ServiceCredentialsOnly = _state.ForceShareWithService;
		}

		private EnterActiveDirectorySearch() {
			InitializeComponent();
		}

		/// <summary>
		/// Trimmed, so " corp.local " yields "corp.local".
		/// </summary>
		private string ForestName {
			get { return txtForestName.Text.Trim(); }
		}

		[Browsable(false)]
		internal ActiveDirectorySearchInput SearchInput {
			// Built anew on each read from the current selection, with a null credential when none
			// is selected.
			get { return new ActiveDirectorySearchInput(SelectedCredential, ForestName); }
		}

		private UserCredential SelectedCredential {
			get {
				return uxAssign.SelectedCredential != null ? new UserCredential(uxAssign.SelectedCredential) : null;
			}
		}


		/// <summary>
		/// The picker filters were set in the constructor, so they apply when the credentials load;
		/// the token is never cancelled.
		/// </summary>
		protected override Task OnLoadAsync() {
			return uxAssign.SetCredentialsAndSelectAsync(_state.Credential, CancellationToken.None);
		}

		protected override void SetResources() {
			this.GetHelpProvider().Register(this, 127);
		}

		/// <summary>
		/// A null or empty message clears every error on the provider; otherwise the field gets
		/// focus with its text selected for retyping.
		/// </summary>
		internal void SetPreviousError(string errorMessage) {
			ep.SetError(txtForestName, errorMessage);

			if (string.IsNullOrEmpty(errorMessage)) {
				ep.ClearErrors();
			}
			else {
				ep.SetIconAlignment(txtForestName, ErrorIconAlignment.MiddleLeft);
				txtForestName.Focus();
				txtForestName.SelectAll();
			}
		}

		private void BtnAssignClick(object sender, EventArgs e) {
			DialogResult = DialogResult.OK;
			Close();
		}

		private void BtnCancelClick(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Whitespace-only input keeps the button disabled, in line with the trim in ForestName.
		/// </summary>
		private void ToggleAssign() {
			btnAssign.Enabled = !string.IsNullOrWhiteSpace(txtForestName.Text)
				&& uxAssign.SelectedCredential != null;
		}

		private void TxtForestNameTextChanged(object sender, EventArgs e) {
			ToggleAssign();
		}

		private void UxAssignSelectedCredentialChanged(object sender, CredentialEventArgs e) {
			ToggleAssign();
		}

		private IContainer components;
		private STSimpleButton btnAssign;
		private STSimpleButton btnCancel;
		private STLabel lblAssign;
		private AssignCredential uxAssign;
		private STLabel lblForestName;
		private STTextBox txtForestName;
		private STLayoutControl pnlBackground;
		private STLayoutControlGroup Root;
		private LayoutControlItem layoutControlItem1;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		private LayoutControlItem layoutControlItem4;
		private EmptySpaceItem emptySpaceItem1;
		private LayoutControlItem layoutControlItem5;
		private LayoutControlItem layoutControlItem6;
		private EmptySpaceItem emptySpaceItem2;
		private DXErrorProvider ep;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and their layout grid; texts and sizes come from the form's
		/// resources.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterActiveDirectorySearch));
			lblAssign = new STLabel();
			pnlBackground = new STLayoutControl();
			btnAssign = new STSimpleButton();
			btnCancel = new STSimpleButton();
			uxAssign = new AssignCredential();
			lblForestName = new STLabel();
			txtForestName = new STTextBox();
			Root = new STLayoutControlGroup();
			layoutControlItem1 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			layoutControlItem3 = new LayoutControlItem();
			layoutControlItem4 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			layoutControlItem5 = new LayoutControlItem();
			layoutControlItem6 = new LayoutControlItem();
			emptySpaceItem2 = new EmptySpaceItem();
			ep = new DXErrorProvider(components);
			((ISupportInitialize)pnlBackground).BeginInit();
			pnlBackground.SuspendLayout();
			((ISupportInitialize)txtForestName.Properties).BeginInit();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)layoutControlItem1).BeginInit();
			((ISupportInitialize)layoutControlItem2).BeginInit();
			((ISupportInitialize)layoutControlItem3).BeginInit();
			((ISupportInitialize)layoutControlItem4).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)layoutControlItem5).BeginInit();
			((ISupportInitialize)layoutControlItem6).BeginInit();
			((ISupportInitialize)emptySpaceItem2).BeginInit();
			((ISupportInitialize)ep).BeginInit();
			SuspendLayout();
			// 
			// lblAssign
			// 
			lblAssign.Appearance.Options.UseTextOptions = true;
			lblAssign.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			resources.ApplyResources(lblAssign, "lblAssign");
			lblAssign.Name = "lblAssign";
			lblAssign.StyleController = pnlBackground;
			// 
			// pnlBackground
			// 
			pnlBackground.AllowCustomization = false;
			pnlBackground.Controls.Add(btnAssign);
			pnlBackground.Controls.Add(btnCancel);
			pnlBackground.Controls.Add(uxAssign);
			pnlBackground.Controls.Add(lblAssign);
			pnlBackground.Controls.Add(lblForestName);
			pnlBackground.Controls.Add(txtForestName);
			resources.ApplyResources(pnlBackground, "pnlBackground");
			pnlBackground.Name = "pnlBackground";
			pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1199, 188, 250, 350);
			pnlBackground.Root = Root;
			// 
			// btnAssign
			// 
			resources.ApplyResources(btnAssign, "btnAssign");
			btnAssign.AutoWidthInLayoutControl = true;
			btnAssign.DialogResult = DialogResult.Cancel;
			btnAssign.Name = "btnAssign";
			btnAssign.StyleController = pnlBackground;
			btnAssign.Click += new EventHandler(BtnAssignClick);
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.AutoWidthInLayoutControl = true;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.StyleController = pnlBackground;
			btnCancel.Click += new EventHandler(BtnCancelClick);
			// 
			// uxAssign
			// 
			resources.ApplyResources(uxAssign, "uxAssign");
			uxAssign.Name = "uxAssign";
			uxAssign.SelectedCredentialChanged += new EventHandler<CredentialEventArgs>(UxAssignSelectedCredentialChanged);
			// 
			// lblForestName
			// 
			resources.ApplyResources(lblForestName, "lblForestName");
			lblForestName.Name = "lblForestName";
			lblForestName.StyleController = pnlBackground;
			// 
			// txtForestName
			// 
			resources.ApplyResources(txtForestName, "txtForestName");
			txtForestName.MaxLength = 0;
			txtForestName.Name = "txtForestName";
			txtForestName.StyleController = pnlBackground;
			txtForestName.UseSystemPasswordChar = false;
			txtForestName.TextChanged += new EventHandler(TxtForestNameTextChanged);
			// 
			// Root
			// 
			resources.ApplyResources(Root, "Root");
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[] {
				layoutControlItem1,
				layoutControlItem2,
				layoutControlItem3,
				layoutControlItem4,
				emptySpaceItem1,
				layoutControlItem5,
				layoutControlItem6,
				emptySpaceItem2});
			Root.Name = "Root";
			Root.Size = new System.Drawing.Size(477, 193);
			Root.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = lblForestName;
			resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
			layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(457, 17);
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = txtForestName;
			resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
			layoutControlItem2.Location = new System.Drawing.Point(0, 17);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(457, 24);
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = lblAssign;
			resources.ApplyResources(layoutControlItem3, "layoutControlItem3");
			layoutControlItem3.Location = new System.Drawing.Point(0, 41);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(457, 17);
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = uxAssign;
			resources.ApplyResources(layoutControlItem4, "layoutControlItem4");
			layoutControlItem4.Location = new System.Drawing.Point(0, 58);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(457, 70);
			layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new System.Drawing.Point(0, 128);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(457, 18);
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem5
			// 
			layoutControlItem5.Control = btnCancel;
			layoutControlItem5.Location = new System.Drawing.Point(378, 146);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new System.Drawing.Size(79, 27);
			layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			layoutControlItem6.Control = btnAssign;
			layoutControlItem6.Location = new System.Drawing.Point(299, 146);
			layoutControlItem6.Name = "layoutControlItem6";
			layoutControlItem6.Size = new System.Drawing.Size(79, 27);
			layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem6.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.Location = new System.Drawing.Point(0, 146);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new System.Drawing.Size(299, 27);
			emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// ep
			// 
			ep.ContainerControl = this;
			// 
			// EnterActiveDirectorySearch
			// 
			AcceptButton = btnAssign;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ControlBox = false;
			Controls.Add(pnlBackground);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			IconOptions.ShowIcon = false;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EnterActiveDirectorySearch";
			ShowInTaskbar = false;
			((ISupportInitialize)pnlBackground).EndInit();
			pnlBackground.ResumeLayout(false);
			((ISupportInitialize)txtForestName.Properties).EndInit();
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)layoutControlItem1).EndInit();
			((ISupportInitialize)layoutControlItem2).EndInit();
			((ISupportInitialize)layoutControlItem3).EndInit();
			((ISupportInitialize)layoutControlItem4).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)layoutControlItem5).EndInit();
			((ISupportInitialize)layoutControlItem6).EndInit();
			((ISupportInitialize)emptySpaceItem2).EndInit();
			((ISupportInitialize)ep).EndInit();
			ResumeLayout(false);
		}
	}
}
