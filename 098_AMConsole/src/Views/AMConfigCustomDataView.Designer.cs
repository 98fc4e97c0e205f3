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
    /// Represents a view with custom configuration data.
    /// <para>Представляет вид с данными пользовательской конфигурации.</para>
    /// </summary>
    public partial class AMConfigCustomDataView : XtraUserControl
    {
        #region Constructors and destructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigCustomDataView"/> class.
        /// </summary>
        public AMConfigCustomDataView()
        {
            this.InitializeComponent();
            this.SecurityLevelImageComboBox.Closed += this.SecurityLevelImageComboBox_Closed;
            this.GridView.ValidatingEditor += this.GridView_ValidatingEditor;

            this.columnCustomSecurityLevel.OptionsColumn.AllowFocus = true;

            this.viewBanner.LeftImage = Properties.Resources.Active_custom_rules_48;
            this.viewBanner.Title = Phrase.CustomRulesViewTitle;

            this.mainGridView.SuppressMouseInlineEditTriggerForColumn(this.columnCustomRuleName);
        }
        #endregion

        #region Events.
        
        /// <summary>
        /// The event occurs when the group name can't be accepted.
        /// <para>Событие срабатывает когда имя не может быть принято.</para>
        /// </summary>
        public event System.EventHandler<GroupNameEditorValidateEventArgs> CustomRuleNameChanged;
        #endregion

        #region Properties.

        /// <summary>
        /// Gets the grid view of the custom rules.
        /// <para>Получает представление сетки пользовательских правил.</para>
        /// </summary>
        public GridView GridView => this.mainGridView;

        /// <summary>
        /// Gets the grid view control of the custom rules.
        /// <para>Получает управление видом сетки пользовательских правил.</para>
        /// </summary>
        public GridControl GridViewControl => this.customRulesGridControl;

        /// <summary>
        /// Gets a list of all the protection levels.
        /// <para>Получает список всех уровней защиты.</para>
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
                && gridView.FocusedColumn == this.columnCustomRuleName)
            {
                int[] rows = gridView.GetSelectedRows();
                if (rows.Length == 0)
                {
                    return;
                }

                int index = gridView.FocusedRowHandle;
                this.CustomRuleNameChanged?.Invoke(sender, new GroupNameEditorValidateEventArgs(index, e));
            }
        }

        /// <summary>
        /// Occurs when the value specifying the custom rules changed.
        /// <para>Происходит, когда изменяется значение определяющее пользовательские правила.</para>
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
                new System.ComponentModel.ComponentResourceManager(typeof(AMConfigCustomDataView));
            this.customRulesGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new GridViewCustomized();
            this.columnCustomRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnCustomSecurityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SecurityLevelImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            ((System.ComponentModel.ISupportInitialize)(this.customRulesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // customRulesGridControl
            // 
            componentResourceManager.ApplyResources(this.customRulesGridControl, "customRulesGridControl");
            this.customRulesGridControl.MainView = this.mainGridView;
            this.customRulesGridControl.Name = "customRulesGridControl";
            this.customRulesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SecurityLevelImageComboBox,
            this.repositoryItemCheckEdit1});
            this.customRulesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnCustomRuleName,
            this.columnCustomSecurityLevel});
            this.mainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainGridView.GridControl = this.customRulesGridControl;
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
            // columnCustomRuleName
            // 
            componentResourceManager.ApplyResources(this.columnCustomRuleName, "columnCustomRuleName");
            this.columnCustomRuleName.FieldName = "Name";
            this.columnCustomRuleName.Name = "columnCustomRuleName";
            // 
            // columnCustomSecurityLevel
            // 
            componentResourceManager.ApplyResources(this.columnCustomSecurityLevel, "columnCustomSecurityLevel");
            this.columnCustomSecurityLevel.ColumnEdit = this.SecurityLevelImageComboBox;
            this.columnCustomSecurityLevel.FieldName = "Temp4";
            this.columnCustomSecurityLevel.Name = "columnCustomSecurityLevel";
            this.columnCustomSecurityLevel.UnboundType = DevExpress.Data.UnboundColumnType.Object;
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
            this.viewBanner.Appearance.BackColor = ((System.Drawing.Color)(componentResourceManager.GetObject("viewBanner.Appearance.BackColor")));
            this.viewBanner.Appearance.ForeColor = ((System.Drawing.Color)(componentResourceManager.GetObject("viewBanner.Appearance.ForeColor")));
            this.viewBanner.Appearance.Options.UseBackColor = true;
            this.viewBanner.Appearance.Options.UseForeColor = true;
            componentResourceManager.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigCustomDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(componentResourceManager.GetObject("AMConfigCustomDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.customRulesGridControl);
            this.Controls.Add(this.viewBanner);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigCustomDataView";
            ((System.ComponentModel.ISupportInitialize)(this.customRulesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Components.

        /// <summary>
        /// Required designer variable.
        /// <para>Обязательная переменная конструктора.</para>
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        
        #region Fields
        private DevExpress.XtraGrid.GridControl customRulesGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn columnCustomRuleName;
        private DevExpress.XtraGrid.Columns.GridColumn columnCustomSecurityLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecurityLevelImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        #endregion

        private GridViewCustomized mainGridView;
    }
}
