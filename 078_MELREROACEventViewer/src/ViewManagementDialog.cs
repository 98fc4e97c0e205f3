/*
 * Dialog that lists saved event viewer views and lets the user rename or delete the selected one.
 * The work itself is done by the owner-supplied ViewRenameAsync and ViewDeleteAsync callbacks,
 * whose true result asks the dialog to reload. The list is fetched from
 * ACEventViewerViewController.FindAsync, wrapped in ViewComboItem and ordered by visible text.
 * After a rename, the renamed view is selected again by id. Delete and Rename are enabled only
 * while an item is selected, and OK closes the dialog with DialogResult.OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
namespace MELRERO.AC.EventViewer
{
  internal class ViewManagementDialog : STForm
  {
    private IContainer components = ( IContainer ) null;
    private STLayoutControl pnlViewManagementDialog;
    private STLayoutControlGroup pnlRootLayout;
    private EmptySpaceItem emptySpaceItem2;
    private STSimpleButton btnOk;
    private DevExpress.XtraLayout.LayoutControlItem lciBtnOk;
    private STSimpleButton btnRename;
    private STListBox lbViews;
    private DevExpress.XtraLayout.LayoutControlItem lciLbViews;
    private DevExpress.XtraLayout.LayoutControlItem lciBtnRename;
    private STSimpleButton btnDelete;
    private DevExpress.XtraLayout.LayoutControlItem lciBtnDelete;

    public ViewManagementDialog() => this.InitializeComponent();

    /// <summary>
    /// If unset, a Delete click does nothing, and the list is reloaded only when the callback
    /// returns true.
    /// </summary>
    public ViewDeleteAsync ViewDeleteAsync { get; set; }

    public ViewRenameAsync ViewRenameAsync { get; set; }

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      // Skipped at design time so handlers and data calls don't run in the designer.
      if( ((Component) this).IsActuallyDesignMode() )
        return;
      this.AllowBuiltInCloseOnEscapeKey = true;
      this.btnRename.Click += new EventHandler( this.BtnRenameClickAsync );
      this.btnDelete.Click += new EventHandler( this.BtnDeleteClickAsync );
      this.lbViews.SelectedIndexChanged += new EventHandler( this.LbViewsSelectedIndexChanged );
      // Runs before OnLoadAsync fills the list, so the buttons start disabled.
      this.UpdateButtonState();
    }

    protected override Task OnLoadAsync() => this.UpdateViewListAsync();

    private async void BtnDeleteClickAsync( object sender, EventArgs e )
    {
      object selectedItem = (( BaseListBoxControl ) this.lbViews).SelectedItem;
      ViewComboItem selectedView = selectedItem as ViewComboItem;
      // An exception thrown from this async void handler is rethrown on the UI synchronization
      // context.
      if( selectedView == null )
        throw new InvalidOperationException( nameof( selectedView ) );
      bool reload = this.ViewDeleteAsync != null;
      // ConfigureAwait(true) keeps the continuation on the UI thread, which is required because
      // the list control is updated afterwards.
      if( reload )
        reload = await this.ViewDeleteAsync( this, selectedView.View ).ConfigureAwait( true );
      if( !reload )
        return;
      // No id is passed, so the selection after a delete falls to UpdateListBoxSelection.
      await this.UpdateViewListAsync().ConfigureAwait( true );
    }

    private async void BtnRenameClickAsync( object sender, EventArgs e )
    {
      object selectedItem = (( BaseListBoxControl ) this.lbViews).SelectedItem;
      ViewComboItem selectedView = selectedItem as ViewComboItem;
      if( selectedView == null )
        throw new InvalidOperationException( nameof( selectedView ) );
      bool reload = this.ViewRenameAsync != null;
      if( reload )
        reload = await this.ViewRenameAsync( this, selectedView.View ).ConfigureAwait( true );
      if( !reload )
        return;
      // The id is captured from the item selected before the reload and is used to find the entry
      // again in the rebuilt list.
      int? viewIdToSelect = new int?( selectedView.View.Id );
      await this.UpdateViewListAsync( viewIdToSelect ).ConfigureAwait( true );
    }

    private void LbViewsSelectedIndexChanged( object sender, EventArgs e ) => this.UpdateButtonState();

    private void UpdateButtonState()
    {
      bool hasSelection = (( BaseListBoxControl ) this.lbViews).SelectedItem != null;
      (( Control ) this.btnDelete).Enabled = hasSelection;
      (( Control ) this.btnRename).Enabled = hasSelection;
    }

    private Task UpdateViewListAsync() => this.UpdateViewListAsync( new int?() );

    private async Task UpdateViewListAsync( int? viewIdToSelect )
    {
      (( BaseListBoxControl ) this.lbViews).BeginUpdate();
      List<ViewComboItem> items = (await ACEventViewerViewController.FindAsync(System.Threading.CancellationToken.None).ConfigureAwait( true ))
        .Select<MELRERO.Data.Protect.ApplicationControl.EventViewerView, ViewComboItem>( customView => new ViewComboItem( customView, true ) )
        .OrderBy( customView => customView.VisibleText, ( IComparer<string> ) MELRERO.Core.LogicalStringComparer.Default )
        .ToList<ViewComboItem>();
      (( BaseListBoxControl ) this.lbViews).DataSource = ( object ) items;
      if( viewIdToSelect.HasValue )
      {
        BaseListBoxControl lbViews = this.lbViews;
        int viewId = viewIdToSelect.Value;
        // FindIndex returns -1 when the id is missing, which clears the selection.
        // UpdateListBoxSelection then selects the first item if any exist.
        int index = items.FindIndex( (Predicate<ViewComboItem>) (x => x.View.Id == viewId) );
        lbViews.SelectedIndex = index;
      }
      ViewManagementDialog.UpdateListBoxSelection( this.lbViews );
      (( BaseListBoxControl ) this.lbViews).EndUpdate();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing && this.components != null )
        this.components.Dispose();
      base.Dispose( disposing );
    }

    /// <summary>
    /// Layout: the list fills the top (387×179), Rename at (0,179) and Delete at (79,179) share the
    /// next row, and OK sits at (308,206) beside an empty spacer.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ViewManagementDialog));
      this.pnlViewManagementDialog = new STLayoutControl();
      this.btnDelete = new STSimpleButton();
      this.btnRename = new STSimpleButton();
      this.lbViews = new STListBox();
      this.btnOk = new STSimpleButton();
      this.pnlRootLayout = new STLayoutControlGroup();
      this.emptySpaceItem2 = new EmptySpaceItem();
      this.lciLbViews = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciBtnRename = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciBtnOk = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciBtnDelete = new DevExpress.XtraLayout.LayoutControlItem();
      ((ISupportInitialize) this.pnlViewManagementDialog).BeginInit();
      this.pnlViewManagementDialog.SuspendLayout();
      ((ISupportInitialize) this.lbViews).BeginInit();
      ((ISupportInitialize) this.pnlRootLayout).BeginInit();
      ((ISupportInitialize) this.emptySpaceItem2).BeginInit();
      ((ISupportInitialize) this.lciLbViews).BeginInit();
      ((ISupportInitialize) this.lciBtnRename).BeginInit();
      ((ISupportInitialize) this.lciBtnOk).BeginInit();
      ((ISupportInitialize) this.lciBtnDelete).BeginInit();
      ((Control) this).SuspendLayout();
      ((LayoutControl) this.pnlViewManagementDialog).AllowCustomization = false;
      componentResourceManager.ApplyResources( (object) this.pnlViewManagementDialog, "pnlViewManagementDialog" );
      ((LayoutControl) this.pnlViewManagementDialog).AutoSizeMode = AutoSizeMode.GrowOnly;
      this.pnlViewManagementDialog.Controls.Add((Control) this.btnDelete);
      this.pnlViewManagementDialog.Controls.Add((Control) this.btnRename);
      this.pnlViewManagementDialog.Controls.Add((Control) this.lbViews);
      this.pnlViewManagementDialog.Controls.Add((Control) this.btnOk);
      this.pnlViewManagementDialog.Name = "pnlViewManagementDialog";
      ((LayoutControl) this.pnlViewManagementDialog).Root = ( LayoutControlGroup ) this.pnlRootLayout;
      ((SimpleButton) this.btnDelete).AutoWidthInLayoutControl = true;
      componentResourceManager.ApplyResources( (object) this.btnDelete, "btnDelete" );
      this.btnDelete.Name = "btnDelete";
      ((BaseControl) this.btnDelete).StyleController = ( IStyleController ) this.pnlViewManagementDialog;
      ((SimpleButton) this.btnRename).AutoWidthInLayoutControl = true;
      componentResourceManager.ApplyResources( (object) this.btnRename, "btnRename" );
      this.btnRename.Name = "btnRename";
      ((BaseControl) this.btnRename).StyleController = ( IStyleController ) this.pnlViewManagementDialog;
      this.lbViews.HorizontalScrollbar = true;
      this.lbViews.IncrementalSearch = true;
      componentResourceManager.ApplyResources( (object) this.lbViews, "lbViews" );
      this.lbViews.Name = "lbViews";
      ((BaseControl) this.lbViews).StyleController = ( IStyleController ) this.pnlViewManagementDialog;
      ((SimpleButton) this.btnOk).AutoWidthInLayoutControl = true;
      ((BaseButton) this.btnOk).DialogResult = DialogResult.OK;
      componentResourceManager.ApplyResources( (object) this.btnOk, "btnOk" );
      this.btnOk.Name = "btnOk";
      ((BaseControl) this.btnOk).StyleController = ( IStyleController ) this.pnlViewManagementDialog;
      componentResourceManager.ApplyResources( (object) this.pnlRootLayout, "pnlRootLayout" );
      ((LayoutGroup) this.pnlRootLayout).EnableIndentsWithoutBorders = DefaultBoolean.True;
      ((LayoutGroup) this.pnlRootLayout).GroupBordersVisible = false;
      ((DevExpress.XtraLayout.Utils.BaseItemCollection) ((LayoutControlGroup) this.pnlRootLayout).Items).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[5]{ ( DevExpress.XtraLayout.BaseLayoutItem ) this.emptySpaceItem2, ( DevExpress.XtraLayout.BaseLayoutItem ) this.lciLbViews, ( DevExpress.XtraLayout.BaseLayoutItem ) this.lciBtnRename, ( DevExpress.XtraLayout.BaseLayoutItem ) this.lciBtnOk, ( DevExpress.XtraLayout.BaseLayoutItem ) this.lciBtnDelete });
      ((DevExpress.XtraLayout.BaseLayoutItem) this.pnlRootLayout).Name = "pnlRootLayout";
      ((DevExpress.XtraLayout.BaseLayoutItem) this.pnlRootLayout).Size = new System.Drawing.Size( 407, 253 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.pnlRootLayout).TextVisible = false;
      ((DevExpress.XtraLayout.LayoutControlItem) this.emptySpaceItem2).AllowHotTrack = false;
      ((DevExpress.XtraLayout.BaseLayoutItem) this.emptySpaceItem2).Location = new System.Drawing.Point( 0, 206 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.emptySpaceItem2).Name = "emptySpaceItem2";
      ((DevExpress.XtraLayout.BaseLayoutItem) this.emptySpaceItem2).Size = new System.Drawing.Size( 308, 27 );
      componentResourceManager.ApplyResources( (object) this.emptySpaceItem2, "emptySpaceItem2" );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.emptySpaceItem2).TextSize = new System.Drawing.Size( 0, 0 );
      this.lciLbViews.Control = ( System.Windows.Forms.Control ) this.lbViews;
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciLbViews).Location = new System.Drawing.Point( 0, 0 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciLbViews).Name = "lciLbViews";
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciLbViews).Size = new System.Drawing.Size( 387, 179 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciLbViews).TextSize = new System.Drawing.Size( 0, 0 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciLbViews).TextVisible = false;
      this.lciBtnRename.Control = ( System.Windows.Forms.Control ) this.btnRename;
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnRename).Location = new System.Drawing.Point( 0, 179 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnRename).Name = "lciBtnRename";
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnRename).Size = new System.Drawing.Size( 79, 27 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnRename).TextSize = new System.Drawing.Size( 0, 0 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnRename).TextVisible = false;
      this.lciBtnOk.Control = ( System.Windows.Forms.Control ) this.btnOk;
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnOk).Location = new System.Drawing.Point( 308, 206 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnOk).Name = "lciBtnOk";
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnOk).Size = new System.Drawing.Size( 79, 27 );
      componentResourceManager.ApplyResources( (object) this.lciBtnOk, "lciBtnOk" );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnOk).TextSize = new System.Drawing.Size( 0, 0 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnOk).TextVisible = false;
      this.lciBtnDelete.Control = ( System.Windows.Forms.Control ) this.btnDelete;
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnDelete).Location = new System.Drawing.Point( 79, 179 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnDelete).Name = "lciBtnDelete";
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnDelete).Size = new System.Drawing.Size( 308, 27 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnDelete).TextSize = new System.Drawing.Size( 0, 0 );
      ((DevExpress.XtraLayout.BaseLayoutItem) this.lciBtnDelete).TextVisible = false;
      this.AcceptButton = (IButtonControl) this.btnOk;
      componentResourceManager.ApplyResources( (object) this, "$this" );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add((Control) this.pnlViewManagementDialog);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ViewManagementDialog";
      this.ShowInTaskbar = false;
      ((ISupportInitialize) this.pnlViewManagementDialog).EndInit();
      this.pnlViewManagementDialog.ResumeLayout(false);
      ((ISupportInitialize) this.lbViews).EndInit();
      ((ISupportInitialize) this.pnlRootLayout).EndInit();
      ((ISupportInitialize) this.emptySpaceItem2).EndInit();
      ((ISupportInitialize) this.lciLbViews).EndInit();
      ((ISupportInitialize) this.lciBtnRename).EndInit();
      ((ISupportInitialize) this.lciBtnOk).EndInit();
      ((ISupportInitialize) this.lciBtnDelete).EndInit();
      ((Control) this).ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Example: an index of -1 with three items becomes 0. With no items it stays -1, and otherwise
    /// the current index is assigned again.
    /// </summary>
    internal static void UpdateListBoxSelection( ListBoxControl listbox )
    {
      int selectedIndex;
      if( listbox.SelectedIndex == -1 && listbox.Items.Count > 0 )
      {
        selectedIndex = 0;
      }
      else
      {
        BaseListBoxControl baseListBoxControl = ( BaseListBoxControl ) listbox;
        selectedIndex = baseListBoxControl.SelectedIndex;
      }
      (( BaseListBoxControl ) listbox).SelectedIndex = selectedIndex;
    }
  }
}
