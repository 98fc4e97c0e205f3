using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Roles
{
	/// <summary>
	/// This form gives the user the ability to search Active Directory (Domains) for users to perform actions on.
	/// </summary>
	internal sealed class FindActiveDirectoryUser : STForm
	{
		/// <summary>
		/// Created in OnLoadAsync and used by the search and quick-search checkbox handlers.
		/// </summary>
		private ActiveDirectoryUserController _controller;
		private System.ComponentModel.IContainer components;
		private STListBox lbQuickSearch;
		private STCheckBox chkQuickSearch;
		private STSimpleButton btnSearch;
		private STComboBox cmbDomain;
		private STMarqueProgressBarControl pb;
		private STSimpleButton btnSelectUser;
		private STLayoutControl pnlBackground;
		private STLayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lcDomain;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnSearch;
		private DevExpress.XtraLayout.LayoutControlItem lcChkQuickSearch;
		private DevExpress.XtraLayout.LayoutControlItem lcWait;
		private DevExpress.XtraLayout.LayoutControlItem lcLbQuickSearch;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private STSimpleButton btnCancel;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		/// <summary>
		/// Stays empty unless a user is confirmed, so a canceled dialog yields an empty
		/// SelectedUserName.
		/// </summary>
		private string _userName = string.Empty;

		#region Constructors

		internal FindActiveDirectoryUser()
		{
			this.InitializeComponent();
			this.lbQuickSearch.SelectedIndexChanged += new System.EventHandler(this.DomainUsersListBoxSelectedIndexChanged);
			this.lbQuickSearch.DoubleClick += new System.EventHandler(this.DomainUsersListBoxDoubleClick);
			this.cmbDomain.SelectedIndexChanged += new System.EventHandler(this.DomainsComboxBoxSelectedIndexChanged);
			this.btnSelectUser.Click += new System.EventHandler(this.SelectUserButtonClick);

			this.lcWait.SetVisibility(false);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Uses the combo box text, which is the placeholder message while domain names are still
		/// loading.
		/// </summary>
		private string SelectedDomain => this.cmbDomain != null ? this.cmbDomain.Text : string.Empty;

		internal string SelectedUserName => _userName;

		#endregion

		#region Events

		#region UI Events

		/// <summary>
		/// ConfigureAwait(true) resumes on the UI thread, which the completion handlers need
		/// because they touch controls.
		/// </summary>
		protected override async Task OnLoadAsync()
		{
			this.lcWait.SetVisibility(true);
			_controller = new ActiveDirectoryUserController(false);
			// A placeholder entry is shown and the combo is locked until the real domain list
			// replaces it.
			_ = this.cmbDomain.Items.Add(FormResources.SearchingForDomainsDots);
			this.cmbDomain.SelectedIndex = 0;
			this.cmbDomain.Enabled = false;
			this.lbQuickSearch.Enabled = false;

			var names = await ActiveDirectoryUserController.FindVisibleDomainNamesAsync().ConfigureAwait(true);

			this.VisibleDomainNamesOperationCompleted(names);

			// Automatically search the selected domain when form is loaded
			this.btnSearch.PerformClick();
		}

		private void BtnCancelClick(object sender, System.EventArgs e)
		{
			this.SetCanceled();
			this.Close();
		}

		private void DomainsComboxBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Quick search is offered only for real domains, not for the local machine entry.
			this.chkQuickSearch.Enabled =
				!this.SelectedDomain.Equals(ActiveDirectoryUserController.LocalMachineName, System.StringComparison.OrdinalIgnoreCase);
		}

		private void DomainUsersListBoxDoubleClick(object sender, System.EventArgs e)
		{
			// A double-click acts as confirmation only while a list item is selected.
			if(this.btnSelectUser.Enabled)
			{
				this.SelectUserButtonClick(sender, e);
			}
		}

		private void DomainUsersListBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.btnSelectUser.Enabled = this.lbQuickSearch.SelectedItem != null;
		}

		private async void SearchButtonClick(object sender, System.EventArgs e)
		{
			string domain = this.SelectedDomain;
			// An empty domain starts no search.
			if(!string.IsNullOrEmpty(domain))
			{
				// Update the screen to indicate we are searching.
				this.btnSelectUser.Enabled = false;
				this.btnSearch.Enabled = false;
				// Old results are cleared first so a name from an earlier domain can't be chosen
				// during the search.
				this.lbQuickSearch.Items.Clear();
				this.chkQuickSearch.Enabled = false;
				this.cmbDomain.Enabled = false;
				this.lcWait.Text = FormResources.SearchingForUsersDots;
				this.lcWait.SetVisibility(true);

				// Perform the asynchronous operation to find the user name in the domain.
				var names = await _controller.FindUserNamesInDomainAsync(domain, CancellationToken.None).ConfigureAwait(true);
				this.UserNamesInDomainOperationCompletedInternal(names);
			}
		}

		private void SearchEntireDirectoryCheckboxCheckedChanged(object sender, System.EventArgs e)
		{
			// The checkbox means quick search, so the controller flag is its inverse: checked
			// gives SearchEntireDirectory false.
			_controller.SearchEntireDirectory = !this.chkQuickSearch.Checked;
		}

		private void SelectUserButtonClick(object sender, System.EventArgs e)
		{
			var user = (string)this.lbQuickSearch.SelectedItem;

			_userName = string.Format(System.Globalization.CultureInfo.InvariantCulture,
									  "{0}\\{1}",
									  this.SelectedDomain,
									  user);

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion UI Events

		#region Controller Events

		private void UserNamesInDomainOperationCompletedInternal(IReadOnlyList<string> usernames)
		{
			this.lcWait.SetVisibility(false);

			// Here the local case is detected by comparing against the DNS host name.
			if(!EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsHostname).Equals(this.SelectedDomain, System.StringComparison.OrdinalIgnoreCase))
			{
				this.chkQuickSearch.Enabled = true;
			}
			this.btnSearch.Enabled = true;
			this.cmbDomain.Enabled = true;
			this.lbQuickSearch.Enabled = true;

			// BeginUpdate and EndUpdate batch the refill into a single redraw.
			this.lbQuickSearch.BeginUpdate();
			this.lbQuickSearch.Items.Clear();
			foreach(var user in usernames)
			{
				_ = this.lbQuickSearch.Items.Add(user);
			}
			this.lbQuickSearch.EndUpdate();

			// Focus moves to the list so the user can type to jump to a name.
			_ = this.lbQuickSearch.Focus();
		}

		private void VisibleDomainNamesOperationCompleted(IReadOnlyList<string> domainNames)
		{
			// If the dialog was canceled while domains were loading, the controls are left as they
			// are.
			if(this.Canceled)
			{
				return;
			}

			this.lcWait.SetVisibility(false);
			this.cmbDomain.BeginUpdate();
			this.cmbDomain.Items.Clear();
			foreach(var domain in domainNames)
			{
				_ = this.cmbDomain.Items.Add(domain);
			}
			this.cmbDomain.EndUpdate();
			this.cmbDomain.Enabled = true;
			this.btnSearch.Enabled = true;
			// Selecting the first domain raises SelectedIndexChanged, which sets whether the
			// quick-search checkbox is enabled.
			this.cmbDomain.SelectedIndex = 0;
		}

		#endregion Controller Events

		#endregion Events

		#region Designer

		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components and is disposed only on an explicit
			// dispose.
			if(disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FindActiveDirectoryUser));
			this.btnSearch = new STSimpleButton();
			this.pnlBackground = new STLayoutControl();
			this.btnCancel = new STSimpleButton();
			this.btnSelectUser = new STSimpleButton();
			this.chkQuickSearch = new STCheckBox();
			this.lbQuickSearch = new STListBox();
			this.pb = new STMarqueProgressBarControl();
			this.cmbDomain = new STComboBox();
			this.layoutControlGroup1 = new STLayoutControlGroup();
			this.lcDomain = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnSearch = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcChkQuickSearch = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcWait = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLbQuickSearch = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)this.pnlBackground).BeginInit();
			this.pnlBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.chkQuickSearch.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lbQuickSearch).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pb.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.cmbDomain.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lcDomain).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lcBtnSearch).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lcChkQuickSearch).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lcWait).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lcLbQuickSearch).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.emptySpaceItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlItem2).BeginInit();
			this.SuspendLayout();
			// 
			// btnSearch
			// 
			this.btnSearch.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnSearch, "btnSearch");
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.StyleController = this.pnlBackground;
			this.btnSearch.Click += new System.EventHandler(this.SearchButtonClick);
			// 
			// pnlBackground
			// 
			this.pnlBackground.AllowCustomization = false;
			this.pnlBackground.Controls.Add(this.btnCancel);
			this.pnlBackground.Controls.Add(this.btnSelectUser);
			this.pnlBackground.Controls.Add(this.chkQuickSearch);
			this.pnlBackground.Controls.Add(this.lbQuickSearch);
			this.pnlBackground.Controls.Add(this.pb);
			this.pnlBackground.Controls.Add(this.btnSearch);
			this.pnlBackground.Controls.Add(this.cmbDomain);
			resources.ApplyResources(this.pnlBackground, "pnlBackground");
			this.pnlBackground.Name = "pnlBackground";
			this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(732, 268, 250, 350);
			this.pnlBackground.Root = this.layoutControlGroup1;
			// 
			// btnCancel
			// 
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.StyleController = this.pnlBackground;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnSelectUser
			// 
			resources.ApplyResources(this.btnSelectUser, "btnSelectUser");
			this.btnSelectUser.AutoWidthInLayoutControl = true;
			this.btnSelectUser.Name = "btnSelectUser";
			this.btnSelectUser.StyleController = this.pnlBackground;
			// 
			// chkQuickSearch
			// 
			this.chkQuickSearch.AutoSizeInLayoutControl = true;
			this.chkQuickSearch.CausesValidation = false;
			resources.ApplyResources(this.chkQuickSearch, "chkQuickSearch");
			this.chkQuickSearch.Name = "chkQuickSearch";
			this.chkQuickSearch.Properties.AccessibleRole = AccessibleRole.CheckButton;
			this.chkQuickSearch.Properties.AutoWidth = true;
			this.chkQuickSearch.Properties.Caption = resources.GetString("chkQuickSearch.Properties.Caption");
			this.chkQuickSearch.StyleController = this.pnlBackground;
			this.chkQuickSearch.CheckedChanged += new System.EventHandler(this.SearchEntireDirectoryCheckboxCheckedChanged);
			// 
			// lbQuickSearch
			// 
			this.lbQuickSearch.IncrementalSearch = true;
			resources.ApplyResources(this.lbQuickSearch, "lbQuickSearch");
			this.lbQuickSearch.Name = "lbQuickSearch";
			this.lbQuickSearch.StyleController = this.pnlBackground;
			// 
			// pb
			// 
			resources.ApplyResources(this.pb, "pb");
			this.pb.Name = "pb";
			this.pb.StyleController = this.pnlBackground;
			// 
			// cmbDomain
			// 
			resources.ApplyResources(this.cmbDomain, "cmbDomain");
			this.cmbDomain.Name = "cmbDomain";
			this.cmbDomain.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cmbDomain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbDomain.Properties.Buttons"))});
			this.cmbDomain.Properties.PopupFormMinSize = new System.Drawing.Size(436, 40);
			this.cmbDomain.Properties.PopupSizeable = true;
			this.cmbDomain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbDomain.StyleController = this.pnlBackground;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lcDomain,
				this.lcBtnSearch,
				this.lcChkQuickSearch,
				this.lcWait,
				this.lcLbQuickSearch,
				this.layoutControlItem1,
				this.emptySpaceItem1,
				this.emptySpaceItem2,
				this.layoutControlItem2});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(534, 291);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcDomain
			// 
			this.lcDomain.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcDomain.Control = this.cmbDomain;
			resources.ApplyResources(this.lcDomain, "lcDomain");
			this.lcDomain.Location = new System.Drawing.Point(0, 0);
			this.lcDomain.MinSize = new System.Drawing.Size(1, 1);
			this.lcDomain.Name = "lcDomain";
			this.lcDomain.Size = new System.Drawing.Size(435, 27);
			this.lcDomain.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lcDomain.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcDomain.TextSize = new System.Drawing.Size(39, 13);
			this.lcDomain.TextToControlDistance = 5;
			// 
			// lcBtnSearch
			// 
			this.lcBtnSearch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcBtnSearch.Control = this.btnSearch;
			this.lcBtnSearch.Location = new System.Drawing.Point(435, 0);
			this.lcBtnSearch.Name = "lcBtnSearch";
			this.lcBtnSearch.Size = new System.Drawing.Size(79, 27);
			this.lcBtnSearch.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnSearch.TextVisible = false;
			// 
			// lcChkQuickSearch
			// 
			this.lcChkQuickSearch.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcChkQuickSearch.Control = this.chkQuickSearch;
			resources.ApplyResources(this.lcChkQuickSearch, "lcChkQuickSearch");
			this.lcChkQuickSearch.Location = new System.Drawing.Point(0, 27);
			this.lcChkQuickSearch.Name = "lcChkQuickSearch";
			this.lcChkQuickSearch.Size = new System.Drawing.Size(88, 32);
			this.lcChkQuickSearch.TextSize = new System.Drawing.Size(0, 0);
			this.lcChkQuickSearch.TextVisible = false;
			// 
			// lcWait
			// 
			this.lcWait.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcWait.Control = this.pb;
			this.lcWait.Location = new System.Drawing.Point(210, 27);
			this.lcWait.Name = "lcWait";
			this.lcWait.Size = new System.Drawing.Size(304, 32);
			resources.ApplyResources(this.lcWait, "lcWait");
			this.lcWait.TextLocation = DevExpress.Utils.Locations.Right;
			this.lcWait.TextSize = new System.Drawing.Size(188, 13);
			// 
			// lcLbQuickSearch
			// 
			this.lcLbQuickSearch.Control = this.lbQuickSearch;
			this.lcLbQuickSearch.Location = new System.Drawing.Point(0, 59);
			this.lcLbQuickSearch.Name = "lcLbQuickSearch";
			this.lcLbQuickSearch.Size = new System.Drawing.Size(514, 185);
			this.lcLbQuickSearch.TextSize = new System.Drawing.Size(0, 0);
			this.lcLbQuickSearch.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.btnSelectUser;
			this.layoutControlItem1.Location = new System.Drawing.Point(356, 244);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(79, 27);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 244);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(356, 27);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.emptySpaceItem2.Location = new System.Drawing.Point(88, 27);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(122, 32);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.btnCancel;
			this.layoutControlItem2.Location = new System.Drawing.Point(435, 244);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(79, 27);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// FindActiveDirectoryUser
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlBackground);
			this.IconOptions.ShowIcon = false;
			this.Name = "FindActiveDirectoryUser";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)this.pnlBackground).EndInit();
			this.pnlBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.chkQuickSearch.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lbQuickSearch).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pb.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.cmbDomain.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lcDomain).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lcBtnSearch).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lcChkQuickSearch).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lcWait).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lcLbQuickSearch).EndInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.emptySpaceItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.layoutControlItem2).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Designer
	}
}
