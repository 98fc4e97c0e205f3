using DevExpress.XtraEditors;

namespace AMConsole.Views
{
    using System.Windows.Forms;
    using AM.Language;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Represents a view with device configurations.
    /// </summary>
    public partial class AMConfigDeviceDataView : XtraUserControl
    {
        #region Constructors and destructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigDeviceDataView"/> class.
        /// </summary>
        public AMConfigDeviceDataView()
        {
            this.InitializeComponent();
            this.SecurityLevelImageComboBox.Closed += this.SecurityLevelImageComboBox_Closed;
            this.GridView.ValidatingEditor += this.GridView_ValidatingEditor;

            this.viewBanner.LeftImage = Properties.Resources.Active_device_rules_48;
            this.viewBanner.Title = Phrase.DeviceRulesViewTitle;

            this.columnSecurityLevel.OptionsColumn.AllowFocus = true;
            this.columnSecurityLevel.Visible = AM.Utilities.FeatureVisibility.SecurityLevelColumnEnabled;

            this.mainGridView.SuppressMouseInlineEditTriggerForColumn(this.columnDeviceRuleName);
        }
        #endregion

        #region Events.

        /// <summary>
        /// The event fires when the group name can't be accepted.
        /// <para>Имя группы правил не может быть принято.</para>
        /// </summary>
        public event System.EventHandler<GroupNameEditorValidateEventArgs> DeviceRuleNameChanged;
        #endregion

        #region Properties.

        /// <summary>
        /// Gets the grid view of the device rules.
        /// </summary>
        public GridView GridView => this.mainGridView;

        /// <summary>
        /// Gets the grid view control of the device rules.
        /// </summary>
        public GridControl GridViewControl => this.deviceRulesGridControl;

        /// <summary>
        /// Gets a list of all the protection levels.
        /// </summary>
        public ImageComboBoxItemCollection SecurityItems => this.SecurityLevelImageComboBox.Items;
        #endregion

        #region Event handlers.

        /// <summary>
        /// The event occurs when the name of the group does not pass validation.
        /// <para>Событие срабатывает когда имя группы не проходить валидацию.</para>
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// <para>Ссылка на объект вызвавший событие.</para>
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// <para>Аргументы события.</para>
        /// </param>
        private void GridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (this.GridViewControl.MainView is ColumnView gridView 
                && gridView.FocusedColumn == this.columnDeviceRuleName)
            {
                int[] rows = gridView.GetSelectedRows();
                if (rows.Length == 0)
                {
                    return;
                }

                int index = gridView.FocusedRowHandle;
                this.DeviceRuleNameChanged?.Invoke(sender, new GroupNameEditorValidateEventArgs(index, e));
            }
        }

        /// <summary>
        /// Occurs when the value specifying the device rules changed.
        /// <para>Происходит, когда изменяется значение определяющее правило устройств.</para>
        /// </summary>
        /// <param name="sender">
        /// Represents an instance of a class from which events occur.
        /// <para>Представляет ссылку на класс из которого происходят события.</para>
        /// </param>
        /// <param name="e">
        /// Represent return an parameters from event.
        /// <para>Представляет параметры возвращаемых значений события.</para>
        /// </param>
        private void SecurityLevelImageComboBox_Closed(object sender, ClosedEventArgs e)
        {
            this.mainGridView.CloseEditor();
        }
        #endregion

        #region Methods.

        /// <summary>
        /// Clean up any resources being used.
        /// <para>Освободите все используемые ресурсы.</para>
        /// </summary>
        /// <param name="disposing">If true, the managed resource.
        /// <para>Если значение true, ресурс будет управляемым.</para>
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var componentResourceManager = 
                new System.ComponentModel.ComponentResourceManager(typeof(AMConfigDeviceDataView));
            this.deviceRulesGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new GridViewCustomized();
            this.columnDeviceRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnSecurityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SecurityLevelImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.viewBanner = 
                new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.AMConfigDeviceDataViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.deviceRulesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.deviceRulesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigDeviceDataViewlayoutControl)).BeginInit();
            this.AMConfigDeviceDataViewlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceRulesGridControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            this.SuspendLayout();
            // 
            // deviceRulesGridControl
            // 
            componentResourceManager.ApplyResources(this.deviceRulesGridControl, "deviceRulesGridControl");
            this.deviceRulesGridControl.MainView = this.mainGridView;
            this.deviceRulesGridControl.Name = "deviceRulesGridControl";
            this.deviceRulesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SecurityLevelImageComboBox,
            this.repositoryItemCheckEdit1});
            this.deviceRulesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnDeviceRuleName,
            this.columnSecurityLevel});
            this.mainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainGridView.GridControl = this.deviceRulesGridControl;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainGridView.OptionsSelection.MultiSelect = true;
            this.mainGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // columnDeviceRuleName
            // 
            componentResourceManager.ApplyResources(this.columnDeviceRuleName, "columnDeviceRuleName");
            this.columnDeviceRuleName.FieldName = "Name";
            this.columnDeviceRuleName.Name = "columnDeviceRuleName";
            // 
            // columnSecurityLevel
            // 
            componentResourceManager.ApplyResources(this.columnSecurityLevel, "columnSecurityLevel");
            this.columnSecurityLevel.ColumnEdit = this.SecurityLevelImageComboBox;
            this.columnSecurityLevel.FieldName = "Temp3";
            this.columnSecurityLevel.Name = "columnSecurityLevel";
            this.columnSecurityLevel.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // SecurityLevelImageComboBox
            // 
            componentResourceManager.ApplyResources(this.SecurityLevelImageComboBox, "SecurityLevelImageComboBox");
            this.SecurityLevelImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(componentResourceManager.GetObject("SecurityLevelImageComboBox.Buttons"))))});
            this.SecurityLevelImageComboBox.Name = "SecurityLevelImageComboBox";
            // 
            // repositoryItemCheckEdit1
            // 
            componentResourceManager.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // viewBanner
            // 
            componentResourceManager.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigDeviceDataViewlayoutControl
            // 
            this.AMConfigDeviceDataViewlayoutControl.AllowCustomization = false;
            componentResourceManager.ApplyResources(this.AMConfigDeviceDataViewlayoutControl, "AMConfigDeviceDataViewlayoutControl");
            this.AMConfigDeviceDataViewlayoutControl.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.AMConfigDeviceDataViewlayoutControl.Controls.Add(this.deviceRulesGridControl);
            this.AMConfigDeviceDataViewlayoutControl.Controls.Add(this.viewBanner);
            this.AMConfigDeviceDataViewlayoutControl.Name = "AMConfigDeviceDataViewlayoutControl";
            this.AMConfigDeviceDataViewlayoutControl.Root = this.layoutControlGroupView;
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.AllowCustomizeChildren = false;
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.deviceRulesGridControlitem,
            this.V10ViewBanneritem});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(417, 374);
            this.layoutControlGroupView.TextVisible = false;
            // 
            // deviceRulesGridControlitem
            // 
            this.deviceRulesGridControlitem.Control = this.deviceRulesGridControl;
            this.deviceRulesGridControlitem.Location = new System.Drawing.Point(0, 79);
            this.deviceRulesGridControlitem.Name = "deviceRulesGridControlitem";
            this.deviceRulesGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.deviceRulesGridControlitem.ShowInCustomizationForm = false;
            this.deviceRulesGridControlitem.Size = new System.Drawing.Size(417, 295);
            this.deviceRulesGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.deviceRulesGridControlitem.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            componentResourceManager.ApplyResources(this.V10ViewBanneritem, "V10ViewBanneritem");
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(417, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // AMConfigDeviceDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(componentResourceManager.GetObject("AMConfigDeviceDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigDeviceDataViewlayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigDeviceDataView";
            ((System.ComponentModel.ISupportInitialize)(this.deviceRulesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigDeviceDataViewlayoutControl)).EndInit();
            this.AMConfigDeviceDataViewlayoutControl.ResumeLayout(false);
            this.AMConfigDeviceDataViewlayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceRulesGridControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Fields
        private DevExpress.XtraGrid.GridControl deviceRulesGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn columnDeviceRuleName;
        private DevExpress.XtraGrid.Columns.GridColumn columnSecurityLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecurityLevelImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridViewCustomized mainGridView;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControl AMConfigDeviceDataViewlayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.LayoutControlItem deviceRulesGridControlitem;
        private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
        #endregion

        #region Components.

        /// <summary>
        /// Required designer variable.
        /// <para>Обязательная переменная конструктора.</para>
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
