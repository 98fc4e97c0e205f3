/*
 * Collects one organizational-unit path and leaves the work to its host, which it tells through
 * three events. Add checks that the text box is not empty and shows an error icon if it is.
 * Otherwise it raises NewItemAdded with a temporary OU filter and clears the box for the next
 * entry. Browse raises BrowseNetworkClick inside a Disable scope on the browse button, and Cancel
 * raises CancelClick. Pressing Enter in the box runs the same path as Add. Hosts can prefill the
 * box, relabel Add and hide Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
	internal sealed class AddOrganizationalUnit : STUserControl
	{
		private IContainer components;
		private STSimpleButton btnBrowse;
		private STSimpleButton btnAdd;
		private STTextBox txtOU;
		private STLayoutControl pnlOrganizationalUnit;
		private STLayoutControlGroup layoutControlGroup1;
		private LayoutControlItem lcOu;
		private LayoutControlItem layoutControlItem1;
		private STLabel lblImport;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem3;
		private DXErrorProvider errorProvider;
		private STSimpleButton btnCancel;
		private LayoutControlItem lcCancel;

		public AddOrganizationalUnit() { InitializeComponent(); }

		internal event EventHandler<BrowseNetworkEventArgs> BrowseNetworkClick;
		internal event EventHandler<DiscoveryFilterType> CancelClick;
		internal event EventHandler<NewDiscoveryFilterEventArgs> NewItemAdded;

		public void Clear()
		{
			ClearErrorProvider();
			txtOU.Text = string.Empty;
		}

		public void SetAddButtonText(string text) { btnAdd.Text = text; }
		public void SetCancelBtnVisibility(bool makeVisible)
		{
			lcCancel.SetVisibility(makeVisible);
		}

		/// <summary>
		/// Clears any shown error first, then selects the whole loaded text so that typing replaces
		/// it.
		/// </summary>
		public void SetValue(string value)
		{
			Clear();
			txtOU.Text = value;
			txtOU.Focus();
			txtOU.SelectAll();
		}

		/// <summary>
		/// Only null or empty text is rejected; the error icon stays until Clear runs or the next
		/// key press in the box.
		/// </summary>
		private void BtnAddClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(txtOU.Text))
			{
				errorProvider.SetIconAlignment(txtOU, ErrorIconAlignment.MiddleLeft);
				errorProvider.SetError(txtOU, string.Format(CultureInfo.CurrentCulture, FormResources.AddBlankPriortoClickingAddButton_1, FormResources.OrganizationalUnit));
				txtOU.Focus();
				return;
			}

			var filter = new TemporaryDiscoveryFilter(txtOU.Text, DiscoveryFilterType.OrganizationalUnit, false);
			NewItemAdded?.Invoke(this, new NewDiscoveryFilterEventArgs(filter));
			Clear();
			txtOU.Text = string.Empty;
			txtOU.Focus();
		}

		private void BtnBrowseNetworkClick(object sender, EventArgs e)
		{
			// Subscribers run inside the using block, so the Disable scope lasts until every
			// handler has returned.
			using (var d = new Disable(btnBrowse))
			{
				BrowseNetworkClick?.Invoke(this, new BrowseNetworkEventArgs(DiscoveryFilterType.OrganizationalUnit, false));
				Clear();
			}
		}

		private void BtnCancelClick(object sender, EventArgs e) { CancelClick?.Invoke(this, DiscoveryFilterType.OrganizationalUnit); }
		private void ClearErrorProvider()
		{
			errorProvider.SetError(txtOU, String.Empty);
			errorProvider.ClearErrors();
		}

		/// <summary>
		/// Every key press clears the error, so the message goes away once the user edits. Enter is
		/// sent through PerformClick, so it gets the same validation as a mouse click.
		/// </summary>
		private void OuImportKeyDown(object sender, KeyEventArgs e)
		{
			ClearErrorProvider();
			if (e.KeyCode == Keys.Return)
			{
				btnAdd.PerformClick();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(AddOrganizationalUnit));
			btnAdd = new STSimpleButton();
			pnlOrganizationalUnit = new STLayoutControl();
			btnCancel = new STSimpleButton();
			btnBrowse = new STSimpleButton();
			lblImport = new STLabel();
			txtOU = new STTextBox();
			layoutControlGroup1 = new STLayoutControlGroup();
			lcOu = new LayoutControlItem();
			layoutControlItem1 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			layoutControlItem3 = new LayoutControlItem();
			lcCancel = new LayoutControlItem();
			errorProvider = new DXErrorProvider(components);
			((ISupportInitialize)pnlOrganizationalUnit).BeginInit();
			pnlOrganizationalUnit.SuspendLayout();
			((ISupportInitialize)txtOU.Properties).BeginInit();
			((ISupportInitialize)layoutControlGroup1).BeginInit();
			((ISupportInitialize)lcOu).BeginInit();
			((ISupportInitialize)layoutControlItem1).BeginInit();
			((ISupportInitialize)layoutControlItem2).BeginInit();
			((ISupportInitialize)layoutControlItem3).BeginInit();
			((ISupportInitialize)lcCancel).BeginInit();
			((ISupportInitialize)errorProvider).BeginInit();
			SuspendLayout();
			// btnAdd
			btnAdd.AutoWidthInLayoutControl = true;
			resources.ApplyResources(btnAdd, "btnAdd");
			btnAdd.Name = "btnAdd";
			btnAdd.StyleController = pnlOrganizationalUnit;
			btnAdd.Click += BtnAddClick;
			// pnlOrganizationalUnit
			pnlOrganizationalUnit.AllowCustomization = false;
			pnlOrganizationalUnit.Controls.Add(btnCancel);
			pnlOrganizationalUnit.Controls.Add(btnBrowse);
			pnlOrganizationalUnit.Controls.Add(lblImport);
			pnlOrganizationalUnit.Controls.Add(txtOU);
			pnlOrganizationalUnit.Controls.Add(btnAdd);
			resources.ApplyResources(pnlOrganizationalUnit, "pnlOrganizationalUnit");
			pnlOrganizationalUnit.Name = "pnlOrganizationalUnit";
			pnlOrganizationalUnit.Root = layoutControlGroup1;
			// btnCancel
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.AutoWidthInLayoutControl = true;
			btnCancel.Name = "btnCancel";
			btnCancel.StyleController = pnlOrganizationalUnit;
			btnCancel.Click += BtnCancelClick;
			// btnBrowse
			resources.ApplyResources(btnBrowse, "btnBrowse");
			btnBrowse.AutoWidthInLayoutControl = true;
			btnBrowse.Name = "btnBrowse";
			btnBrowse.StyleController = pnlOrganizationalUnit;
			btnBrowse.Click += BtnBrowseNetworkClick;
			// lblImport
			resources.ApplyResources(lblImport, "lblImport");
			lblImport.Name = "lblImport";
			lblImport.StyleController = pnlOrganizationalUnit;
			// txtOU
			resources.ApplyResources(txtOU, "txtOU");
			txtOU.MaxLength = 0;
			txtOU.Name = "txtOU";
			txtOU.StyleController = pnlOrganizationalUnit;
			txtOU.UseSystemPasswordChar = false;
			txtOU.KeyDown += OuImportKeyDown;
			// layoutControlGroup1
			resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
			layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { lcOu, layoutControlItem1, layoutControlItem2, layoutControlItem3, lcCancel });
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Size = new Size(582, 137);
			layoutControlGroup1.TextVisible = false;
			// lcOu
			lcOu.Control = txtOU;
			lcOu.Location = new Point(0, 0);
			lcOu.Name = "lcOu";
			lcOu.Size = new Size(404, 40);
			resources.ApplyResources(lcOu, "lcOu");
			lcOu.TextLocation = Locations.Top;
			lcOu.TextSize = new Size(139, 13);
			// layoutControlItem1
			layoutControlItem1.ContentVertAlignment = VertAlignment.Bottom;
			layoutControlItem1.Control = btnAdd;
			resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
			layoutControlItem1.Location = new Point(404, 0);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(79, 40);
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// layoutControlItem2
			layoutControlItem2.Control = lblImport;
			layoutControlItem2.Location = new Point(0, 40);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(562, 17);
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// layoutControlItem3
			layoutControlItem3.Control = btnBrowse;
			layoutControlItem3.Location = new Point(0, 57);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(562, 60);
			layoutControlItem3.TextSize = new Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// lcCancel
			lcCancel.ContentVertAlignment = VertAlignment.Bottom;
			lcCancel.Control = btnCancel;
			resources.ApplyResources(lcCancel, "lcCancel");
			lcCancel.Location = new Point(483, 0);
			lcCancel.Name = "lcCancel";
			lcCancel.Size = new Size(79, 40);
			lcCancel.TextSize = new Size(0, 0);
			lcCancel.TextVisible = false;
			// errorProvider
			errorProvider.ContainerControl = this;
			// AddOrganizationalUnit
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlOrganizationalUnit);
			Name = "AddOrganizationalUnit";
			((ISupportInitialize)pnlOrganizationalUnit).EndInit();
			pnlOrganizationalUnit.ResumeLayout(false);
			((ISupportInitialize)txtOU.Properties).EndInit();
			((ISupportInitialize)layoutControlGroup1).EndInit();
			((ISupportInitialize)lcOu).EndInit();
			((ISupportInitialize)layoutControlItem1).EndInit();
			((ISupportInitialize)layoutControlItem2).EndInit();
			((ISupportInitialize)layoutControlItem3).EndInit();
			((ISupportInitialize)lcCancel).EndInit();
			((ISupportInitialize)errorProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
