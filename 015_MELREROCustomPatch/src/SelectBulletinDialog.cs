/*
 * Shows a checkbox list of bulletins in two groups: those in the patch's containing file and those
 * in the loaded catalog data. The user picks one bulletin for the patch. The state-and-patch
 * constructor fills the list and pre-checks the patch's current bulletin. The check handler,
 * SelectBulletinByName and SetItemCheckState share _checkedItem and _isSettingCheckState, so
 * checking one item unchecks the one checked before it without re-entering the handler. Clicking
 * OK copies the checked name into the patch's Bulletin.
 */
namespace MELRERO.CustomPatch
{
    using DevExpress.Skins;

    using MELRERO.CustomPatch.Data;
    using MELRERO.UI.UserControls;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed class SelectBulletinDialog : STForm
    {
        #region Members

        private readonly PatchEditorApplicationState _appState;
        private readonly UserGeneratedPatch _patch;
        /// <summary>
        /// Name of the item that the code last checked, or null or empty when there is none;
        /// compared ordinally to skip re-checking the same item.
        /// </summary>
        private string _checkedItem;
        /// <summary>
        /// True only while SetItemCheckState changes a check box, so ItemChecked events raised by
        /// that change are ignored.
        /// </summary>
        private bool _isSettingCheckState;
        private IContainer components;
        private ListView lvBulletins;
        private ColumnHeader colName;
        private ColumnHeader colTItle;
        private STSimpleButton btnCancel;
        private STSimpleButton btnOk;
        private STLayoutControl stLayoutControl1;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcBulletins;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Methods
        /// <summary>
        /// Builds the controls only; the list stays empty and the state and patch fields stay null.
        /// </summary>
        public SelectBulletinDialog()
        {
            this.InitializeComponent();
        }

        public SelectBulletinDialog(PatchEditorApplicationState state, UserGeneratedPatch value)
            : this()
        {
            this._appState = state;
            this._patch = value;
            // Needs a non-null state, because LoadDefaultView reads IsCalvavexDataFilesLoaded
            // without a null check.
            this.LoadDefaultView();
        }

        private void LoadDefaultView()
        {
            ListViewGroup grpCustomBulletin = new ListViewGroup(FormResources.CustomBulletins);
            ListViewGroup grpCalvavexBulletin = new ListViewGroup(FormResources.StandardBulletins);

            this.lvBulletins.BeginUpdate();
            // Skipped when IsActuallyDesignMode returns true; otherwise the list takes the window
            // text color, window color and default font of the active skin.
            if (!this.IsActuallyDesignMode())
            {
                SkinColors skinColors = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel).Colors;
                this.lvBulletins.ForeColor = skinColors.GetColor(CommonColors.WindowText);
                this.lvBulletins.BackColor = skinColors.GetColor(CommonColors.Window);
                this.lvBulletins.Font = STUserLookAndFeel.CreateDefaultFontInstance();
            }

            // Clearing items and groups first means a repeated call rebuilds the list instead of
            // appending to it.
            this.lvBulletins.Items.Clear();
            this.lvBulletins.Groups.Clear();
            this.lvBulletins.Groups.Add(grpCustomBulletin);
            this.lvBulletins.Groups.Add(grpCalvavexBulletin);

            // A null patch or containing file leaves the custom group empty.
            if (this._patch?.ContainingFile != null)
            {
                foreach (CustomBulletin customBulletin in this._patch.ContainingFile.Bulletins.OrderBy(b => b.Name, MELRERO.Core.LogicalStringComparer.Default))
                {
                    // The item Name is set to the bulletin name so that Items.Find can locate it
                    // by key; the title goes into the second column.
                    ListViewItem lvi = new ListViewItem(customBulletin.Name) { Name = customBulletin.Name };
                    lvi.SubItems.Add(customBulletin.Title);
                    lvi.Group = grpCustomBulletin;
                    this.lvBulletins.Items.Add(lvi);
                }
            }

            // Catalog bulletins are listed, keyed by BulletinId, only when
            // IsCalvavexDataFilesLoaded is true.
            if (this._appState.IsCalvavexDataFilesLoaded)
            {
                foreach (MELRERO.Data.CatalogData.Assessment.Bulletin bulletin in this._appState.ModelWrapper.Bulletins.OrderBy(b => b.BulletinId, MELRERO.Core.LogicalStringComparer.Default))
                {
                    ListViewItem lvi = new ListViewItem(bulletin.BulletinId) { Name = bulletin.BulletinId };
                    lvi.SubItems.Add(bulletin.Title);
                    lvi.Group = grpCalvavexBulletin;
                    this.lvBulletins.Items.Add(lvi);
                }
            }

            // If no item has the patch's bulletin name, nothing is checked and _checkedItem stays
            // unset.
            if (!string.IsNullOrEmpty(this._patch?.Bulletin))
                this.SelectBulletinByName(this._patch.Bulletin);

            this.lvBulletins.EndUpdate();

        }
        /// <summary>
        /// Acts only when an item becomes checked. Unchecks are ignored, so unchecking the current
        /// item by hand leaves _checkedItem set. Checks raised from inside SetItemCheckState are
        /// filtered out by _isSettingCheckState.
        /// </summary>
        private void m_BulletinsList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                if (e.Item.Text != this._checkedItem && !this._isSettingCheckState)
                {
                    this.SelectBulletinByName(e.Item.Text);
                }
            }
        }

        /// <summary>
        /// Stores whatever name was last checked, which stays null or empty if nothing was ever
        /// checked.
        /// </summary>
        private void m_OkBtn_Click(object sender, EventArgs e)
        {
            this._patch.Bulletin = this._checkedItem;
        }

        /// <summary>
        /// Returns early when name is already the checked item; otherwise the previous item is
        /// unchecked before the new one is checked. Example: with A checked, selecting B unchecks
        /// A, then checks and selects B, and _checkedItem becomes B.
        /// </summary>
        private void SelectBulletinByName(string name)
        {
            if (name.Equals(this._checkedItem, StringComparison.Ordinal))
                return;

            if (!string.IsNullOrEmpty(this._checkedItem))
                this.UncheckSelectedItem();

            this.SetItemCheckState(name, true);
        }

        /// <summary>
        /// Changes only the first item whose Name key matches, searching subitems too. If nothing
        /// matches, _checkedItem keeps its old value. Checking also selects the item and stores its
        /// Name; unchecking stores an empty string. Groups are hidden around the change and then
        /// shown again.
        /// </summary>
        private void SetItemCheckState(string name, bool state)
        {
            this._isSettingCheckState = true;
            this.lvBulletins.ShowGroups = false;
            ListViewItem[] item = this.lvBulletins.Items.Find(name, true);
            if (item.Length > 0)
            {
                item[0].Checked = state;
                item[0].Selected = state;
                this._checkedItem = state ? item[0].Name : "";
            }
            this.lvBulletins.ShowGroups = true;
            this._isSettingCheckState = false;
        }

        /// <summary>
        /// Does nothing when no item is checked.
        /// </summary>
        private void UncheckSelectedItem()
        {
            if (!string.IsNullOrEmpty(this._checkedItem))
                this.SetItemCheckState(this._checkedItem, false);
        }

        /// <summary>
        /// Disposes the component container only on an explicit Dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a checkbox list in details view with single selection and ascending sorting,
        /// plus OK and Cancel as the form's accept and cancel buttons, with texts and sizes taken
        /// from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBulletinDialog));
            this.lvBulletins = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colTItle = new System.Windows.Forms.ColumnHeader();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.stLayoutControl1 = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnOk = new MELRERO.UI.UserControls.STSimpleButton();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBulletins = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl1)).BeginInit();
            this.stLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // lvBulletins
            // 
            resources.ApplyResources(this.lvBulletins, "lvBulletins");
            this.lvBulletins.CheckBoxes = true;
            this.lvBulletins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colTItle});
            this.lvBulletins.FullRowSelect = true;
            this.lvBulletins.MultiSelect = false;
            this.lvBulletins.Name = "lvBulletins";
            this.lvBulletins.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvBulletins.UseCompatibleStateImageBehavior = false;
            this.lvBulletins.View = System.Windows.Forms.View.Details;
            this.lvBulletins.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_BulletinsList_ItemChecked);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colTItle
            // 
            resources.ApplyResources(this.colTItle, "colTItle");
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.stLayoutControl1;
            // 
            // stLayoutControl1
            // 
            this.stLayoutControl1.AllowCustomization = false;
            this.stLayoutControl1.Controls.Add(this.btnOk);
            this.stLayoutControl1.Controls.Add(this.lvBulletins);
            this.stLayoutControl1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.stLayoutControl1, "stLayoutControl1");
            this.stLayoutControl1.Name = "stLayoutControl1";
            this.stLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1180, 213, 250, 350);
            this.stLayoutControl1.Root = this.layoutControlGroup1;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.StyleController = this.stLayoutControl1;
            this.btnOk.Click += new System.EventHandler(this.m_OkBtn_Click);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBulletins,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(609, 411);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcBulletins
            // 
            this.lcBulletins.Control = this.lvBulletins;
            this.lcBulletins.Location = new System.Drawing.Point(0, 0);
            this.lcBulletins.Name = "lcBulletins";
            this.lcBulletins.Size = new System.Drawing.Size(589, 364);
            resources.ApplyResources(this.lcBulletins, "lcBulletins");
            this.lcBulletins.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcBulletins.TextSize = new System.Drawing.Size(89, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnCancel;
            this.layoutControlItem1.Location = new System.Drawing.Point(510, 364);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnOk;
            this.layoutControlItem2.Location = new System.Drawing.Point(431, 364);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 364);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(431, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SelectBulletinDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.stLayoutControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBulletinDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl1)).EndInit();
            this.stLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
