/*
 * Two DevExpress grid views and their event-argument types. AMConfigAppGroupManagementDataView
 * shows groups in a grid bound to Path and Description, under a banner. It forwards the grid's
 * mouse events to outside subscribers. When a cell is edited, a name edit is passed out through
 * AppGroupNameEditorClosed so a subscriber can accept or reject it, while a description edit is
 * length-checked in place. AMConfigGroupDataView shows read-only Name and SID columns and a
 * security-level column edited with an image combo box. In both controls, InitializeComponent must
 * run before the constructor touches any designer field.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using UIFramework.ViewBanner.Views;
using AM.Language;
using AM.Utilities;
using AMConsole.Properties;
using Resources = AMConsole.Properties.Resources;
#endregion

namespace AMConsole.Views
{

/// <summary>
///     Application group management view
/// </summary>
public class AMConfigAppGroupManagementDataView : XtraUserControl
{
    #region Fields

    /// <summary>
    /// Created in InitializeComponent and disposed in Dispose when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.Columns.GridColumn groupNameColumn;
    private DevExpress.XtraGrid.GridControl appGroupsGridControl;
    private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
    /// <summary>
    /// The grid's only view; MultiSelect is on, and its ValidatingEditor event drives
    /// OnValidatingEditor.
    /// </summary>
    private GridViewCustomized appGroupsMainView;
    private V10ViewBanner viewBanner;
    private DevExpress.XtraLayout.LayoutControl lcAMConfigAppGroupManagementDataView;
    private DevExpress.XtraLayout.LayoutControlGroup lcGroupMain;
    private DevExpress.XtraLayout.LayoutControlItem appGroupsGridControlitem;
    private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;


    /// <summary>
    ///     Control that will allow for language support
    /// </summary>
    private LanguageSupport language = new LanguageSupport();
    #endregion
    #region Public Events

    /// <summary>
    /// Subscribers get the grid's own validation args, so setting Valid to false and ErrorText on
    /// them rejects the new name.
    /// </summary>
    public event EventHandler<GroupNameEditorValidateEventArgs> AppGroupNameEditorClosed;
    /// <summary>
    /// These four events relay the grid control's mouse events with the grid control as sender, and
    /// are raised only when something is subscribed.
    /// </summary>
    public event MouseEventHandler OnGridControlMouseDoubleClick;
    public event MouseEventHandler OnGridControlMouseDown;
    public event MouseEventHandler OnGridControlMouseMove;
    public event MouseEventHandler OnGridControlMouseUp;
    #endregion
    #region Properties

    public GridControl AppGroupsControl
    {
        get
        {
            return appGroupsGridControl;
        }
    }
    public V10ViewBanner Banner
    {
        get
        {
            return viewBanner;
        }
    }
    public GridView MainView
    {
        get
        {
            return appGroupsMainView;
        }
    }
    /// <summary>
    /// The column bound to the Path field, compared against FocusedColumn to tell name edits from
    /// description edits.
    /// </summary>
    public GridColumn GroupNameColumn
    {
        get
        {
            return groupNameColumn;
        }
    }
    #endregion
    #region Public Constructors

    //Constructor
    public AMConfigAppGroupManagementDataView()
    {
        // Must come first: the lines below dereference viewBanner and appGroupsGridControl, which
        // are still null until InitializeComponent creates them.
        InitializeComponent();
        //set up banner
        viewBanner.LeftImage = Resources.Active_AppGroup_48;
        viewBanner.Title = Phrase.LibraryViewTitle;
        // Each handler subscribed here forwards to its matching public event, so outside code
        // never has to subscribe to the grid directly.
        appGroupsGridControl.MouseDown += gridControl_MouseDown;
        appGroupsGridControl.MouseUp += gridControl_MouseUp;
        appGroupsGridControl.MouseMove += gridControl_MouseMove;
        appGroupsGridControl.MouseDoubleClick += gridControl_MouseDoubleClick;
    }
    #endregion
    #region Private Methods

    /// <summary>
    ///     Grid control event on mouse double click event
    ///     Send arguments of the mouse event to mainform class through OnGridControlMouseDoubleClick event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gridControl_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Raising an event with no subscribers would throw a NullReferenceException, so the event
        // is checked first.
        if (OnGridControlMouseDoubleClick != null)
        {
            OnGridControlMouseDoubleClick(sender, e);
        }
    }
    /// <summary>
    ///     Grid control event on mouse down event
    ///     Send arguments of the mouse event to mainform class through OnGridControlMouseDown event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gridControl_MouseDown(object sender, MouseEventArgs e)
    {
        if (OnGridControlMouseDown != null)
        {
            OnGridControlMouseDown(sender, e);
        }
    }
    /// <summary>
    ///     Grid control event on mouse move event
    ///     Send args to main form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gridControl_MouseMove(object sender, MouseEventArgs e)
    {
        if (OnGridControlMouseMove != null)
        {
            OnGridControlMouseMove(sender, e);
        }
    }
    /// <summary>
    ///     Grid control event on mouse up event
    ///     Send arguments of the mouse event to main form through OnGridControlMouseUp event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gridControl_MouseUp(object sender, MouseEventArgs e)
    {
        if (OnGridControlMouseUp != null)
        {
            OnGridControlMouseUp(sender, e);
        }
    }
    /// <summary>
    ///     Validating grid control editor event
    ///     Send arguments of the event to main form class through AppGroupNameEditorClosed event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
        // Only the name column raises AppGroupNameEditorClosed, and only when something
        // subscribes. The event carries the focused row handle and the original editor
        // args, so the subscriber can set Valid and ErrorText on the same args the grid reads
        // back.
        if (AppGroupNameEditorClosed != null && appGroupsMainView.FocusedColumn == groupNameColumn)
        {
            // Stays 0 when the main view is not a ColumnView or no row is selected.
            var selectedItem = 0;
            // MainView is appGroupsMainView, set in InitializeComponent, so this cast normally
            // succeeds.
            var gridView = AppGroupsControl.MainView as ColumnView;
        
            if (gridView != null)
            {
                // MultiSelect is on, so several rows may be selected. The focused row, the
                // one being edited, is passed on.
                var selectedItems = gridView.GetSelectedRows();
                if (selectedItems.Length != 0)
                {
                    // The selection only gates this step, and its contents are not read. With rows
                    // 2 and 5 selected and row 5 focused, 5 is passed; with an empty selection the
                    // default 0 stays.
                    selectedItem = gridView.FocusedRowHandle;
                }
            }
            AppGroupNameEditorClosed(sender,new GroupNameEditorValidateEventArgs(selectedItem, e));
            }
            else if (appGroupsMainView.FocusedColumn == descriptionColumn)
            {
                // Reached only when the description column is focused. A name edit with no
                // subscriber falls through both branches and is accepted without checks.
                var descriptionMaximumLength = Settings.MAX_DESCRIPTION_LENGTH;
                //Check whether the length of the group description is more than the maximum
                if (e.Value.ToString().Length > descriptionMaximumLength)
                {
                    // An invalid value keeps the editor open and shows ErrorText. If the limit
                    // were 100, a 101-character description is rejected and a 100-character one
                    // passes.
                    e.Valid = false;
                    // The limit is passed as the single format argument to the localized message
                    // and formatted with the current culture.
                    e.ErrorText = string.Format(CultureInfo.CurrentCulture,language.GetString("GroupDescriptionTooLong"), descriptionMaximumLength);
                }
        }
    }
    #endregion
    #region Designer

    /// <summary>
    /// components holds the non-visual components; base.Dispose releases the child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Each component is wrapped in BeginInit/EndInit and
    /// SuspendLayout/ResumeLayout so its settings are applied together. It wires ValidatingEditor
    /// to OnValidatingEditor and shows editors on mouse up. The banner fills the top 79 pixels and
    /// the grid fills the rest.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(AMConfigAppGroupManagementDataView));
        groupNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        appGroupsGridControl = new DevExpress.XtraGrid.GridControl();
        appGroupsMainView = new GridViewCustomized();
        descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        viewBanner = new V10ViewBanner();
        lcAMConfigAppGroupManagementDataView = new DevExpress.XtraLayout.LayoutControl();
        lcGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
        appGroupsGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
        V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
        ((ISupportInitialize)appGroupsGridControl).BeginInit();
        ((ISupportInitialize)appGroupsMainView).BeginInit();
        ((ISupportInitialize)lcAMConfigAppGroupManagementDataView).BeginInit();
        lcAMConfigAppGroupManagementDataView.SuspendLayout();
        ((ISupportInitialize)lcGroupMain).BeginInit();
        ((ISupportInitialize)appGroupsGridControlitem).BeginInit();
        ((ISupportInitialize)V10ViewBanneritem).BeginInit();
        SuspendLayout();
        // 
        // groupNameColumn
        // 
        resources.ApplyResources(groupNameColumn, "groupNameColumn");
        groupNameColumn.FieldName = "Path";
        groupNameColumn.Name = "groupNameColumn";
        groupNameColumn.OptionsFilter.AllowFilter = false;
        // 
        // appGroupsGridControl
        // 
        resources.ApplyResources(appGroupsGridControl, "appGroupsGridControl");
        appGroupsGridControl.MainView = appGroupsMainView;
        appGroupsGridControl.Name = "appGroupsGridControl";
        appGroupsGridControl.ViewCollection.AddRange(new BaseView[] { appGroupsMainView });
        // 
        // appGroupsMainView
        // 
        appGroupsMainView.Columns.AddRange(new GridColumn[] { groupNameColumn, descriptionColumn });
        appGroupsMainView.FocusRectStyle = DrawFocusRectStyle.None;
        appGroupsMainView.GridControl = appGroupsGridControl;
        appGroupsMainView.Name = "appGroupsMainView";
        appGroupsMainView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
        appGroupsMainView.OptionsCustomization.AllowGroup = false;
        appGroupsMainView.OptionsNavigation.AutoFocusNewRow = true;
        appGroupsMainView.OptionsSelection.EnableAppearanceFocusedCell = false;
        appGroupsMainView.OptionsSelection.MultiSelect = true;
        appGroupsMainView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
        appGroupsMainView.OptionsView.ShowGroupPanel = false;
        appGroupsMainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
        appGroupsMainView.OptionsView.ShowIndicator = false;
        appGroupsMainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        appGroupsMainView.ValidatingEditor += OnValidatingEditor;
        // 
        // descriptionColumn
        // 
        resources.ApplyResources(descriptionColumn, "descriptionColumn");
        descriptionColumn.FieldName = "Description";
        descriptionColumn.Name = "descriptionColumn";
        // 
        // viewBanner
        // 
        viewBanner.Appearance.BackColor = (Color)resources.GetObject("viewBanner.Appearance.BackColor");
        viewBanner.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(viewBanner, "viewBanner");
        viewBanner.Name = "viewBanner";
        // 
        // lcAMConfigAppGroupManagementDataView
        // 
        lcAMConfigAppGroupManagementDataView.AllowCustomization = false;
        lcAMConfigAppGroupManagementDataView.Controls.Add(appGroupsGridControl);
        lcAMConfigAppGroupManagementDataView.Controls.Add(viewBanner);
        resources.ApplyResources(lcAMConfigAppGroupManagementDataView, "lcAMConfigAppGroupManagementDataView");
        lcAMConfigAppGroupManagementDataView.Name = "lcAMConfigAppGroupManagementDataView";
        lcAMConfigAppGroupManagementDataView.Root = lcGroupMain;
        // 
        // lcGroupMain
        // 
        lcGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        lcGroupMain.GroupBordersVisible = false;
        lcGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { appGroupsGridControlitem, V10ViewBanneritem });
        lcGroupMain.Name = "lcGroupMain";
        lcGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        lcGroupMain.Size = new Size(525, 446);
        lcGroupMain.TextVisible = false;
        // 
        // appGroupsGridControlitem
        // 
        appGroupsGridControlitem.Control = appGroupsGridControl;
        appGroupsGridControlitem.Location = new Point(0, 79);
        appGroupsGridControlitem.Name = "appGroupsGridControlitem";
        appGroupsGridControlitem.Size = new Size(525, 367);
        appGroupsGridControlitem.TextSize = new Size(0, 0);
        appGroupsGridControlitem.TextVisible = false;
        // 
        // V10ViewBanneritem
        // 
        V10ViewBanneritem.Control = viewBanner;
        V10ViewBanneritem.Location = new Point(0, 0);
        V10ViewBanneritem.Name = "V10ViewBanneritem";
        V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        V10ViewBanneritem.Size = new Size(525, 79);
        V10ViewBanneritem.TextSize = new Size(0, 0);
        V10ViewBanneritem.TextVisible = false;
        // 
        // AMConfigAppGroupManagementDataView
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(lcAMConfigAppGroupManagementDataView);
        Name = "AMConfigAppGroupManagementDataView";
        ((ISupportInitialize)appGroupsGridControl).EndInit();
        ((ISupportInitialize)appGroupsMainView).EndInit();
        ((ISupportInitialize)lcAMConfigAppGroupManagementDataView).EndInit();
        lcAMConfigAppGroupManagementDataView.ResumeLayout(false);
        lcAMConfigAppGroupManagementDataView.PerformLayout();
        ((ISupportInitialize)lcGroupMain).EndInit();
        ((ISupportInitialize)appGroupsGridControlitem).EndInit();
        ((ISupportInitialize)V10ViewBanneritem).EndInit();
        ResumeLayout(false);
    }
    #endregion

}

/// <summary>
///     Event Argument for Group NameEditorValidate Event
/// </summary>
public class GroupNameEditorValidateEventArgs : EventArgs
{
    #region Constructors

    ///<summary>
    ///    Constructor
    ///</summary>    
    public GroupNameEditorValidateEventArgs(int selectedGroupIndex, BaseContainerValidateEditorEventArgs editorArgs)
    {
        // The value is the grid's focused row handle, or 0 when OnValidatingEditor found no
        // selection.
        this.selectedGroupIndex = selectedGroupIndex;
        this.editorArgs = editorArgs;
    }
    #endregion
    #region Properties

    /// <summary>
    ///     EditorArgs
    /// </summary>
    public BaseContainerValidateEditorEventArgs EditorArgs
    {
        // The same object the grid inspects after validation, so changes made to it by a handler
        // reach the grid.
        get
        {
            return editorArgs;
        }
        set
        {
            editorArgs = value;
        }
    }
    /// <summary>
    ///     SelectedGroupIndex
    /// </summary>
    public int SelectedGroupIndex
    {
        // Holds a grid row handle rather than a position within the selected rows.
        get
        {
            return selectedGroupIndex;
        }
        set
        {
            selectedGroupIndex = value;
        }
    }
    #endregion
    /// <summary>
    ///     EditorArgs
    /// </summary>
    #region Private Fields

    private BaseContainerValidateEditorEventArgs editorArgs;

    /// <summary>
    ///     SelectedGroupIndex
    /// </summary>
    private int selectedGroupIndex;
    #endregion
}

/// <summary>
///     Event Argument for Item Path Editor Validate Event
/// </summary>
public class ItemPathEditorValidateEventArgs : EventArgs
{
    #region Constructors

    ///<summary>
    ///    Constructor
    ///</summary>    
    public ItemPathEditorValidateEventArgs(int selectedItemIndex, BaseContainerValidateEditorEventArgs editorArgs)
    {
        // Same shape as GroupNameEditorValidateEventArgs, with an item index in place of a group
        // index.
        this.selectedItemIndex = selectedItemIndex;
        this.editorArgs = editorArgs;
    }
    #endregion
    #region Properties

    /// <summary>
    ///     EditorArgs
    /// </summary>
    public BaseContainerValidateEditorEventArgs EditorArgs
    {
        get
        {
            return editorArgs;
        }
        set
        {
            editorArgs = value;
        }
    }
    /// <summary>
    ///     SelectedItemIndex
    /// </summary>
    public int SelectedItemIndex
    {
        get
        {
            return selectedItemIndex;
        }
        set
        {
            selectedItemIndex = value;
        }
    }
    #endregion
    /// <summary>
    ///     EditorArgs
    /// </summary>
    #region Private Fields

    private BaseContainerValidateEditorEventArgs editorArgs;

    /// <summary>
    ///     SelectedItemIndex
    /// </summary>
    private int selectedItemIndex;
    #endregion
}

/// <summary>
///     Group rules data view
/// </summary>
public class AMConfigGroupDataView : XtraUserControl
{
    #region Fields

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.GridControl groupRulesGridControl;
    private DevExpress.XtraGrid.Columns.GridColumn groupNameColumn;
    private DevExpress.XtraGrid.Columns.GridColumn textualSidColumn;
    private DevExpress.XtraGrid.Columns.GridColumn columnGroupSecurityLevel;
    /// <summary>
    /// Editor for the security-level column. Its entries are filled from outside through
    /// SecurityItems.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecurityLevelImageComboBox;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private GridViewCustomized mainGridView;
    private V10ViewBanner viewBanner;
    private DevExpress.XtraLayout.LayoutControl AMConfigGroupDataViewlayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem groupRulesGridControlitem;
    private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
    #endregion
    #region Public Constructors

    /// <summary>
    ///     Constructor
    /// </summary>
    public AMConfigGroupDataView()
    {
        // Must run first, because the following lines use SecurityLevelImageComboBox, viewBanner
        // and columnGroupSecurityLevel, which it creates.
        InitializeComponent();

        // Closing the drop-down commits the chosen value straight away; see
        // SecurityLevelImageComboBox_Closed.
        SecurityLevelImageComboBox.Closed += SecurityLevelImageComboBox_Closed;

        viewBanner.LeftImage = Resources.Active_groupRule_48;
        viewBanner.Title = Resources.GroupRulesViewTitle;

        // The column is shown only when the feature flag is on. AllowFocus lets its cell take
        // focus so the combo can open.
        columnGroupSecurityLevel.Visible = FeatureVisibility.SecurityLevelColumnEnabled;
        columnGroupSecurityLevel.OptionsColumn.AllowFocus = true;
    }
    #endregion
    #region Public Properties

    public GridView GridView
    {
        get
        {
            return mainGridView;
        }
    }
    public GridControl GridViewControl
    {
        get
        {
            return groupRulesGridControl;
        }
    }
    /// <summary>
    /// Exposes the combo's item collection so callers can add the selectable security levels.
    /// </summary>
    public ImageComboBoxItemCollection SecurityItems
    {
        get
        {
            return SecurityLevelImageComboBox.Items;
        }
    }
    #endregion
    #region Private Methods

    void SecurityLevelImageComboBox_Closed(object sender, ClosedEventArgs e)
    {
        // Ends the edit and posts the value as soon as the list closes, rather than when focus
        // leaves the cell.
        mainGridView.CloseEditor();
    }
    #endregion
    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Name and SID are read-only and cannot be edited. The security column is
    /// unbound, of type Object, and edited with the combo, whose button shows in every row because
    /// ShowButtonMode is ShowAlways. The banner takes the top 79 pixels and the grid takes the
    /// remaining 481.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(AMConfigGroupDataView));
        groupRulesGridControl = new DevExpress.XtraGrid.GridControl();
        mainGridView = new GridViewCustomized();
        groupNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        textualSidColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        columnGroupSecurityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
        SecurityLevelImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
        repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        viewBanner = new V10ViewBanner();
        AMConfigGroupDataViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
        layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        groupRulesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
        V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
        ((ISupportInitialize)groupRulesGridControl).BeginInit();
        ((ISupportInitialize)mainGridView).BeginInit();
        ((ISupportInitialize)SecurityLevelImageComboBox).BeginInit();
        ((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
        ((ISupportInitialize)AMConfigGroupDataViewlayoutControl).BeginInit();
        AMConfigGroupDataViewlayoutControl.SuspendLayout();
        ((ISupportInitialize)layoutControlGroup1).BeginInit();
        ((ISupportInitialize)groupRulesGridControlitem).BeginInit();
        ((ISupportInitialize)V10ViewBanneritem).BeginInit();
        SuspendLayout();
        // 
        // groupRulesGridControl
        // 
        resources.ApplyResources(groupRulesGridControl, "groupRulesGridControl");
        groupRulesGridControl.MainView = mainGridView;
        groupRulesGridControl.Name = "groupRulesGridControl";
        groupRulesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { SecurityLevelImageComboBox, repositoryItemCheckEdit1 });
        groupRulesGridControl.ViewCollection.AddRange(new BaseView[] { mainGridView });
        // 
        // mainGridView
        // 
        mainGridView.Columns.AddRange(new GridColumn[] { groupNameColumn, textualSidColumn, columnGroupSecurityLevel });
        mainGridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        mainGridView.GridControl = groupRulesGridControl;
        mainGridView.Name = "mainGridView";
        mainGridView.OptionsCustomization.AllowGroup = false;
        mainGridView.OptionsNavigation.AutoFocusNewRow = true;
        mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        mainGridView.OptionsSelection.MultiSelect = true;
        mainGridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        mainGridView.OptionsView.ShowGroupPanel = false;
        mainGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
        mainGridView.OptionsView.ShowIndicator = false;
        mainGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        // 
        // groupNameColumn
        // 
        resources.ApplyResources(groupNameColumn, "groupNameColumn");
        groupNameColumn.FieldName = "Name";
        groupNameColumn.Name = "groupNameColumn";
        groupNameColumn.OptionsColumn.AllowEdit = false;
        groupNameColumn.OptionsColumn.ReadOnly = true;
        // 
        // textualSidColumn
        // 
        resources.ApplyResources(textualSidColumn, "textualSidColumn");
        textualSidColumn.FieldName = "SID";
        textualSidColumn.Name = "textualSidColumn";
        textualSidColumn.OptionsColumn.AllowEdit = false;
        textualSidColumn.OptionsColumn.ReadOnly = true;
        // 
        // columnGroupSecurityLevel
        // 
        resources.ApplyResources(columnGroupSecurityLevel, "columnGroupSecurityLevel");
        columnGroupSecurityLevel.ColumnEdit = SecurityLevelImageComboBox;
        columnGroupSecurityLevel.FieldName = "Temp6";
        columnGroupSecurityLevel.Name = "columnGroupSecurityLevel";
        columnGroupSecurityLevel.UnboundType = DevExpress.Data.UnboundColumnType.Object;
        // 
        // SecurityLevelImageComboBox
        // 
        resources.ApplyResources(SecurityLevelImageComboBox, "SecurityLevelImageComboBox");
        SecurityLevelImageComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("SecurityLevelImageComboBox.Buttons")) });
        SecurityLevelImageComboBox.Name = "SecurityLevelImageComboBox";
        // 
        // repositoryItemCheckEdit1
        // 
        resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
        repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
        // 
        // viewBanner
        // 
        resources.ApplyResources(viewBanner, "viewBanner");
        viewBanner.Name = "viewBanner";
        // 
        // AMConfigGroupDataViewlayoutControl
        // 
        AMConfigGroupDataViewlayoutControl.AllowCustomization = false;
        resources.ApplyResources(AMConfigGroupDataViewlayoutControl, "AMConfigGroupDataViewlayoutControl");
        AMConfigGroupDataViewlayoutControl.AutoSizeMode = AutoSizeMode.GrowOnly;
        AMConfigGroupDataViewlayoutControl.Controls.Add(groupRulesGridControl);
        AMConfigGroupDataViewlayoutControl.Controls.Add(viewBanner);
        AMConfigGroupDataViewlayoutControl.Name = "AMConfigGroupDataViewlayoutControl";
        AMConfigGroupDataViewlayoutControl.Root = layoutControlGroup1;
        // 
        // layoutControlGroup1
        // 
        layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutControlGroup1.GroupBordersVisible = false;
        layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { groupRulesGridControlitem, V10ViewBanneritem });
        layoutControlGroup1.Name = "layoutControlGroup1";
        layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        layoutControlGroup1.Size = new Size(490, 560);
        resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
        layoutControlGroup1.TextVisible = false;
        // 
        // groupRulesGridControlitem
        // 
        groupRulesGridControlitem.Control = groupRulesGridControl;
        groupRulesGridControlitem.Location = new Point(0, 79);
        groupRulesGridControlitem.Name = "groupRulesGridControlitem";
        groupRulesGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        groupRulesGridControlitem.Size = new Size(490, 481);
        groupRulesGridControlitem.TextSize = new Size(0, 0);
        groupRulesGridControlitem.TextVisible = false;
        // 
        // V10ViewBanneritem
        // 
        V10ViewBanneritem.Control = viewBanner;
        V10ViewBanneritem.Location = new Point(0, 0);
        V10ViewBanneritem.Name = "V10ViewBanneritem";
        V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        V10ViewBanneritem.Size = new Size(490, 79);
        V10ViewBanneritem.TextSize = new Size(0, 0);
        V10ViewBanneritem.TextVisible = false;
        // 
        // AMConfigGroupDataView
        // 
        Appearance.BackColor = (Color)resources.GetObject("AMConfigGroupDataView.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(AMConfigGroupDataViewlayoutControl);
        LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        Name = "AMConfigGroupDataView";
        ((ISupportInitialize)groupRulesGridControl).EndInit();
        ((ISupportInitialize)mainGridView).EndInit();
        ((ISupportInitialize)SecurityLevelImageComboBox).EndInit();
        ((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
        ((ISupportInitialize)AMConfigGroupDataViewlayoutControl).EndInit();
        AMConfigGroupDataViewlayoutControl.ResumeLayout(false);
        AMConfigGroupDataViewlayoutControl.PerformLayout();
        ((ISupportInitialize)layoutControlGroup1).EndInit();
        ((ISupportInitialize)groupRulesGridControlitem).EndInit();
        ((ISupportInitialize)V10ViewBanneritem).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
}
