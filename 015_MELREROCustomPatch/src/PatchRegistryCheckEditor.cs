/*
 * Shows a patch's registry checks in a grid and lets the user add, edit or remove them through a
 * RegistryCheckEditor dialog. SetPatch stores the patch and calls Render, which rebuilds the bound
 * list from the patch's RegistryChecks. OnLoad binds the grid to that list once, at run time.
 * Every change goes to the patch first, and Render then refreshes the grid from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	internal sealed class PatchRegistryCheckEditor : STUserControl
	{
		public PatchRegistryCheckEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Keyed by each item's UniqueId. It is never replaced, because OnLoad binds the grid to
		/// this same instance and Render only empties and refills it.
		/// </summary>
		private readonly ConcurrentFastBindingList<Guid, RegistryCheckItem> _items = new ConcurrentFastBindingList<Guid, RegistryCheckItem>(f => f.UniqueId);
		/// <summary>
		/// Until SetPatch is called this is null, and Render then leaves the grid empty.
		/// </summary>
		private UserGeneratedPatch _patch;

		private IContainer components;
		private STSimpleButton btnAdd;
		private STSimpleButton btnRemove;
		private STSimpleButton btnEdit;
		private STLayoutControl pnlButtons;
		private STLayoutControlGroup Root;
		private LayoutControlItem layoutControlItem3;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItem1;
		private EmptySpaceItem emptySpaceItem1;
		private RegistryCheckItemGrid gdRegistry;
		private STGridView gvRegistry;
		private STGridColumn colKey;
		private STGridColumn colValue;
		private STGridColumn colData;
		private LayoutControlItem layoutControlItem4;

		/// <summary>
		/// Edit and Remove start disabled here and are enabled again only by
		/// GvRegistrySelectionChanged.
		/// </summary>
		public void Render()
		{
			btnRemove.Enabled = false;
			btnEdit.Enabled = false;
			_items.Clear();
			if (_patch != null)
			{
				foreach (var registryCheck in _patch.RegistryChecks)
				{
					_items.AddOrUpdate(new RegistryCheckItem(registryCheck));
				}
			}

			gdRegistry.BestFitColumns();
		}

		public void SetPatch(UserGeneratedPatch patch)
		{
			_patch = patch;
			Render();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Grid setup and binding run only at run time, so the designer never binds to the live
			// list.
			if (!this.IsActuallyDesignMode())
			{
				gdRegistry.SetDefaultAppearance();
				gdRegistry.SetDefaultColumnValues();
				gdRegistry.MouseDoubleClick += GridMouseDoubleClick;
				gdRegistry.BindWithBestFit(_items);
			}

		}

		/// <summary>
		/// These field names must match RegistryCheckItem property names, or the columns stay
		/// blank.
		/// </summary>
		protected override void SetResources()
		{
			colKey.FieldName = nameof(RegistryCheckItem.Key);
			colData.FieldName = nameof(RegistryCheckItem.Data);
			colValue.FieldName = nameof(RegistryCheckItem.Value);
		}

		private void BtnAddRegistryRuleClick(object sender, EventArgs e)
		{
			var newRegistryCheck = new RegistryCheck();
			using (var editor = new RegistryCheckEditor(newRegistryCheck))
			{
				// Any dialog result other than Cancel, not only OK, adds the new check to the
				// patch.
				if (editor.ShowDialog(this) != DialogResult.Cancel)
				{
					_patch.AddRegistryCheck(newRegistryCheck);
					Render();
				}
			}
		}

		private void BtnEditRegistryRuleClick(object sender, EventArgs e)
		{
			EditRuleByItem(gdRegistry.GetSelectedEntities<Guid, RegistryCheckItem>().FirstOrDefault());
		}

		private void BtnRemoveRegistryRuleClick(object sender, EventArgs e)
		{
			// Only the first selected row is removed, even when several rows are selected.
			var check = gdRegistry.GetSelectedEntities<Guid, RegistryCheckItem>().FirstOrDefault()?.RegistryCheck;
			_patch.RemoveRegistryCheck(check);
			Render();
		}

		private void EditRuleByItem(RegistryCheckItem item)
		{
			if (item is null)
			{
				return;
			}

			using (var editor = new RegistryCheckEditor(item.RegistryCheck))
			{
				// The dialog gets the item's own RegistryCheck, and after OK the grid is rebuilt
				// from the patch to show the change.
				if (DialogResult.OK == editor.ShowDialog(this))
				{
					Render();
				}
			}
		}

		private void GridMouseDoubleClick(object sender, MouseEventArgs e)
		{
			var selectedRow = gdRegistry.GetSelectedEntities<Guid, RegistryCheckItem>().FirstOrDefault();
			if (selectedRow != null)
			{
				EditRuleByItem(selectedRow);
			}
		}

		private void GvRegistrySelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// With several rows selected both buttons are enabled, but they act only on the first
			// one.
			var anySelection = gdRegistry.GetSelectedEntities<Guid, RegistryCheckItem>().Count > 0;
			btnRemove.Enabled = anySelection;
			btnEdit.Enabled = anySelection;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the grid across the top of pnlButtons, with Add, Edit and Remove in a row beneath
		/// it followed by empty space.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(PatchRegistryCheckEditor));
			btnAdd = new STSimpleButton();
			pnlButtons = new STLayoutControl();
			gdRegistry = new RegistryCheckItemGrid();
			gvRegistry = new STGridView();
			colKey = new STGridColumn();
			colValue = new STGridColumn();
			colData = new STGridColumn();
			btnRemove = new STSimpleButton();
			btnEdit = new STSimpleButton();
			Root = new STLayoutControlGroup();
			layoutControlItem3 = new LayoutControlItem();
			layoutControlItem2 = new LayoutControlItem();
			layoutControlItem1 = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			layoutControlItem4 = new LayoutControlItem();
			((ISupportInitialize)pnlButtons).BeginInit();
			pnlButtons.SuspendLayout();
			((ISupportInitialize)gdRegistry).BeginInit();
			((ISupportInitialize)gvRegistry).BeginInit();
			((ISupportInitialize)Root).BeginInit();
			((ISupportInitialize)layoutControlItem3).BeginInit();
			((ISupportInitialize)layoutControlItem2).BeginInit();
			((ISupportInitialize)layoutControlItem1).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)layoutControlItem4).BeginInit();
			SuspendLayout();
			// 
			// btnAdd
			// 
			resources.ApplyResources(btnAdd, "btnAdd");
			btnAdd.AutoWidthInLayoutControl = true;
			btnAdd.Name = "btnAdd";
			btnAdd.StyleController = pnlButtons;
			btnAdd.Click += BtnAddRegistryRuleClick;
			// 
			// pnlButtons
			// 
			pnlButtons.AllowCustomization = false;
			pnlButtons.Controls.Add(gdRegistry);
			pnlButtons.Controls.Add(btnRemove);
			pnlButtons.Controls.Add(btnAdd);
			pnlButtons.Controls.Add(btnEdit);
			resources.ApplyResources(pnlButtons, "pnlButtons");
			pnlButtons.Name = "pnlButtons";
			pnlButtons.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1363, 339, 250, 350);
			pnlButtons.Root = Root;
			// 
			// gdRegistry
			// 
			resources.ApplyResources(gdRegistry, "gdRegistry");
			gdRegistry.MainView = gvRegistry;
			gdRegistry.Name = "gdRegistry";
			gdRegistry.ViewCollection.AddRange(new BaseView[] { gvRegistry });
			// 
			// gvRegistry
			// 
			gvRegistry.Columns.AddRange(new GridColumn[] { colKey, colValue, colData });
			gvRegistry.GridControl = gdRegistry;
			gvRegistry.Name = "gvRegistry";
			gvRegistry.SelectionChanged += GvRegistrySelectionChanged;
			// 
			// colKey
			// 
			resources.ApplyResources(colKey, "colKey");
			colKey.Name = "colKey";
			// 
			// colValue
			// 
			resources.ApplyResources(colValue, "colValue");
			colValue.Name = "colValue";
			// 
			// colData
			// 
			resources.ApplyResources(colData, "colData");
			colData.Name = "colData";
			// 
			// btnRemove
			// 
			resources.ApplyResources(btnRemove, "btnRemove");
			btnRemove.AutoWidthInLayoutControl = true;
			btnRemove.Name = "btnRemove";
			btnRemove.StyleController = pnlButtons;
			btnRemove.Click += BtnRemoveRegistryRuleClick;
			// 
			// btnEdit
			// 
			resources.ApplyResources(btnEdit, "btnEdit");
			btnEdit.AutoWidthInLayoutControl = true;
			btnEdit.Name = "btnEdit";
			btnEdit.StyleController = pnlButtons;
			btnEdit.Click += BtnEditRegistryRuleClick;
			// 
			// Root
			// 
			resources.ApplyResources(Root, "Root");
			Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			Root.GroupBordersVisible = false;
			Root.Items.AddRange(new BaseLayoutItem[] { layoutControlItem3, layoutControlItem2, layoutControlItem1, emptySpaceItem1, layoutControlItem4 });
			Root.Location = new Point(0, 0);
			Root.Name = "Root";
			Root.Size = new Size(924, 383);
			Root.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = btnAdd;
			resources.ApplyResources(layoutControlItem3, "layoutControlItem3");
			layoutControlItem3.Location = new Point(0, 336);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(79, 27);
			layoutControlItem3.TextSize = new Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = btnEdit;
			resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
			layoutControlItem2.Location = new Point(79, 336);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(79, 27);
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = btnRemove;
			resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
			layoutControlItem1.Location = new Point(158, 336);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new Size(79, 27);
			layoutControlItem1.TextSize = new Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
			emptySpaceItem1.Location = new Point(237, 336);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(667, 27);
			emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = gdRegistry;
			layoutControlItem4.Location = new Point(0, 0);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new Size(904, 336);
			layoutControlItem4.TextSize = new Size(0, 0);
			layoutControlItem4.TextVisible = false;
			// 
			// PatchRegistryCheckEditor
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlButtons);
			Name = "PatchRegistryCheckEditor";
			((ISupportInitialize)pnlButtons).EndInit();
			pnlButtons.ResumeLayout(false);
			((ISupportInitialize)gdRegistry).EndInit();
			((ISupportInitialize)gvRegistry).EndInit();
			((ISupportInitialize)Root).EndInit();
			((ISupportInitialize)layoutControlItem3).EndInit();
			((ISupportInitialize)layoutControlItem2).EndInit();
			((ISupportInitialize)layoutControlItem1).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)layoutControlItem4).EndInit();
			ResumeLayout(false);
		}
	}
}
