using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    partial class ScheduledTaskItemGridView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private ScheduledTaskItemGrid gdTasks;
        private MELRERO.UI.UserControls.STGridView gvTasks;
        private STGridColumn colDescription;
        private STGridColumn colNextRunTime;
        private STGridColumn colRecurrence;
        private STGridColumn colEntity;
        private STGridColumn colType;
        private STGridColumn colLastRun;
        private STGridColumn colTemplate;
        private STGridColumn colAutoDeploy;
        private STGridColumn colTargets;
        private STGridColumn colAuthor;
        private STGridColumn colEnabled;
        private STGridColumn colHasCredentials;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(ScheduledTaskItemGridView)
                );
            ttc = new DevExpress.Utils.DefaultToolTipController();
            gdTasks = new ScheduledTaskItemGrid();
            gvTasks = new MELRERO.UI.UserControls.STGridView();
            colDescription = new STGridColumn();
            colNextRunTime = new STGridColumn();
            colRecurrence = new STGridColumn();
            colEntity = new STGridColumn();
            colType = new STGridColumn();
            colLastRun = new STGridColumn();
            colTemplate = new STGridColumn();
            colAutoDeploy = new STGridColumn();
            colTargets = new STGridColumn();
            colAuthor = new STGridColumn();
            colEnabled = new STGridColumn();
            colHasCredentials = new STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(gdTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvTasks)).BeginInit();
            SuspendLayout();
            // 
            // gdTasks
            // 
            resources.ApplyResources(gdTasks, "gdTasks");
            gdTasks.MainView = gvTasks;
            gdTasks.Name = "gdTasks";
            gdTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvTasks });
            // 
            // gvTasks
            // 
            gvTasks.Columns.AddRange(
                new DevExpress.XtraGrid.Columns.GridColumn[]
                {
                    colDescription,
                    colNextRunTime,
                    colRecurrence,
                    colEntity,
                    colType,
                    colLastRun,
                    colTemplate,
                    colAutoDeploy,
                    colTargets,
                    colAuthor,
                    colEnabled,
                    colHasCredentials
                }
            );
            gvTasks.GridControl = gdTasks;
            gvTasks.Name = "gvTasks";
            gvTasks.SortInfo.AddRange(
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo[]
                {
                    new GridColumnSortInfo(colDescription, DevExpress.Data.ColumnSortOrder.Ascending),
                    new GridColumnSortInfo(colNextRunTime, DevExpress.Data.ColumnSortOrder.Ascending)
                }
            );
            // 
            // colDescription
            // 
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            colDescription.OptionsColumn.AllowFocus = false;
            colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colNextRunTime
            // 
            resources.ApplyResources(colNextRunTime, "colNextRunTime");
            colNextRunTime.DisplayFormat.FormatString = "G";
            colNextRunTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colNextRunTime.Name = "colNextRunTime";
            colNextRunTime.OptionsColumn.AllowEdit = false;
            colNextRunTime.OptionsColumn.AllowFocus = false;
            colNextRunTime.OptionsColumn.ReadOnly = true;
            // 
            // colRecurrence
            // 
            resources.ApplyResources(colRecurrence, "colRecurrence");
            colRecurrence.Name = "colRecurrence";
            colRecurrence.OptionsColumn.AllowEdit = false;
            colRecurrence.OptionsColumn.AllowFocus = false;
            colRecurrence.OptionsColumn.ReadOnly = true;
            // 
            // colEntity
            // 
            resources.ApplyResources(colEntity, "colEntity");
            colEntity.Name = "colEntity";
            colEntity.OptionsColumn.AllowEdit = false;
            colEntity.OptionsColumn.AllowFocus = false;
            colEntity.OptionsColumn.ReadOnly = true;
            // 
            // colType
            // 
            resources.ApplyResources(colType, "colType");
            colType.Name = "colType";
            colType.OptionsColumn.AllowEdit = false;
            colType.OptionsColumn.AllowFocus = false;
            colType.OptionsColumn.ReadOnly = true;
            // 
            // colLastRun
            // 
            resources.ApplyResources(colLastRun, "colLastRun");
            colLastRun.DisplayFormat.FormatString = "G";
            colLastRun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colLastRun.Name = "colLastRun";
            colLastRun.OptionsColumn.AllowEdit = false;
            colLastRun.OptionsColumn.AllowFocus = false;
            colLastRun.OptionsColumn.ReadOnly = true;
            // 
            // colTemplate
            // 
            resources.ApplyResources(colTemplate, "colTemplate");
            colTemplate.Name = "colTemplate";
            colTemplate.OptionsColumn.AllowEdit = false;
            colTemplate.OptionsColumn.AllowFocus = false;
            colTemplate.OptionsColumn.ReadOnly = true;
            // 
            // colAutoDeploy
            // 
            resources.ApplyResources(colAutoDeploy, "colAutoDeploy");
            colAutoDeploy.Name = "colAutoDeploy";
            colAutoDeploy.OptionsColumn.AllowEdit = false;
            colAutoDeploy.OptionsColumn.AllowFocus = false;
            colAutoDeploy.OptionsColumn.ReadOnly = true;
            // 
            // colTargets
            // 
            resources.ApplyResources(colTargets, "colTargets");
            colTargets.Name = "colTargets";
            colTargets.OptionsColumn.AllowEdit = false;
            colTargets.OptionsColumn.AllowFocus = false;
            colTargets.OptionsColumn.ReadOnly = true;
            // 
            // colAuthor
            // 
            resources.ApplyResources(colAuthor, "colAuthor");
            colAuthor.Name = "colAuthor";
            colAuthor.OptionsColumn.AllowEdit = false;
            colAuthor.OptionsColumn.AllowFocus = false;
            colAuthor.OptionsColumn.ReadOnly = true;
            // 
            // colEnabled
            // 
            resources.ApplyResources(colEnabled, "colEnabled");
            colEnabled.Name = "colEnabled";
            colEnabled.OptionsColumn.AllowEdit = false;
            colEnabled.OptionsColumn.AllowFocus = false;
            colEnabled.OptionsColumn.ReadOnly = true;
            // 
            // colHasCredentials
            // 
            resources.ApplyResources(colHasCredentials, "colHasCredentials");
            colHasCredentials.Name = "colHasCredentials";
            colHasCredentials.OptionsColumn.AllowEdit = false;
            colHasCredentials.OptionsColumn.AllowFocus = false;
            colHasCredentials.OptionsColumn.ReadOnly = true;
            // 
            // ScheduledTaskItemGridView
            // 
            ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gdTasks);
            Name = "ScheduledTaskItemGridView";
            ((System.ComponentModel.ISupportInitialize)(gdTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvTasks)).EndInit();
            ResumeLayout(false);
        }
    }
}
