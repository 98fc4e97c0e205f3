#nullable disable
namespace MELRERO.Protect.Forms.AgentPolicy.Nix;

internal sealed partial class EditNixPatchTask : MELRERO.UI.UserControls.STUserControl
{
    private global::System.ComponentModel.IContainer components;
    private global::MELRERO.UI.UserControls.STTabControl navEditPatchTask;
    private global::DevExpress.XtraTab.XtraTabPage tpPatchOperations;
    private global::DevExpress.XtraTab.XtraTabPage tpPatchSchedule;
    private global::MELRERO.UI.UserControls.STLayoutControl pnlPatchOperation;
    private global::MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
    private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code


    private void InitializeComponent()
    {
        var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::MELRERO.Protect.Forms.AgentPolicy.Nix.EditNixPatchTask));
        this.deploymentConfiguration = new global::MELRERO.Protect.Forms.AgentPolicy.Nix.EditNixPatchDeploymentConfiguration();
        this.scanConfiguration = new global::MELRERO.Protect.Forms.AgentPolicy.Nix.EditNixPatchScanConfiguration();
        this.schedule = new global::MELRERO.Protect.Forms.AgentPolicy.TaskSchedule();
        this.navEditPatchTask = new global::MELRERO.UI.UserControls.STTabControl();
        this.tpPatchSchedule = new global::DevExpress.XtraTab.XtraTabPage();
        this.tpPatchOperations = new global::DevExpress.XtraTab.XtraTabPage();
        this.pnlPatchOperation = new global::MELRERO.UI.UserControls.STLayoutControl();
        this.layoutControlGroup1 = new global::MELRERO.UI.UserControls.STLayoutControlGroup();
        this.layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem2 = new global::DevExpress.XtraLayout.LayoutControlItem();
        ((global::System.ComponentModel.ISupportInitialize)this.navEditPatchTask).BeginInit();
        this.navEditPatchTask.SuspendLayout();
        this.tpPatchSchedule.SuspendLayout();
        this.tpPatchOperations.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)this.pnlPatchOperation).BeginInit();
        this.pnlPatchOperation.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)this.layoutControlItem1).BeginInit();
        ((global::System.ComponentModel.ISupportInitialize)this.layoutControlItem2).BeginInit();
        this.SuspendLayout();
        // 
        // deploymentConfiguration
        // 
        resources.ApplyResources(this.deploymentConfiguration, "deploymentConfiguration");
        this.deploymentConfiguration.Name = "deploymentConfiguration";
        // 
        // scanConfiguration
        // 
        resources.ApplyResources(this.scanConfiguration, "scanConfiguration");
        this.scanConfiguration.Name = "scanConfiguration";
        // 
        // schedule
        // 
        resources.ApplyResources(this.schedule, "schedule");
        this.schedule.Name = "schedule";
        // 
        // navEditPatchTask
        // 
        resources.ApplyResources(this.navEditPatchTask, "navEditPatchTask");
        this.navEditPatchTask.Name = "navEditPatchTask";
        this.navEditPatchTask.SelectedTabPage = this.tpPatchSchedule;
        this.navEditPatchTask.TabPages.AddRange(new global::DevExpress.XtraTab.XtraTabPage[] {
            this.tpPatchSchedule,
            this.tpPatchOperations});
        // 
        // tpPatchSchedule
        // 
        this.tpPatchSchedule.Controls.Add(this.schedule);
        this.tpPatchSchedule.Name = "tpPatchSchedule";
        resources.ApplyResources(this.tpPatchSchedule, "tpPatchSchedule");
        // 
        // tpPatchOperations
        // 
        resources.ApplyResources(this.tpPatchOperations, "tpPatchOperations");
        this.tpPatchOperations.Controls.Add(this.pnlPatchOperation);
        this.tpPatchOperations.Name = "tpPatchOperations";
        // 
        // pnlPatchOperation
        // 
        this.pnlPatchOperation.AllowCustomization = false;
        this.pnlPatchOperation.Controls.Add(this.deploymentConfiguration);
        this.pnlPatchOperation.Controls.Add(this.scanConfiguration);
        resources.ApplyResources(this.pnlPatchOperation, "pnlPatchOperation");
        this.pnlPatchOperation.Name = "pnlPatchOperation";
        this.pnlPatchOperation.Root = this.layoutControlGroup1;
        // 
        // layoutControlGroup1
        // 
        resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
        this.layoutControlGroup1.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.False;
        this.layoutControlGroup1.GroupBordersVisible = false;
        this.layoutControlGroup1.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
        this.layoutControlGroup1.Name = "layoutControlGroup1";
        this.layoutControlGroup1.Size = new global::System.Drawing.Size(478, 428);
        this.layoutControlGroup1.TextVisible = false;
        // 
        // layoutControlItem1
        // 
        this.layoutControlItem1.Control = this.scanConfiguration;
        this.layoutControlItem1.Location = new global::System.Drawing.Point(0, 0);
        this.layoutControlItem1.MinSize = new global::System.Drawing.Size(404, 60);
        this.layoutControlItem1.Name = "layoutControlItem1";
        this.layoutControlItem1.Size = new global::System.Drawing.Size(458, 60);
        this.layoutControlItem1.SizeConstraintsType = global::DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem1.TextSize = new global::System.Drawing.Size(0, 0);
        this.layoutControlItem1.TextVisible = false;
        // 
        // layoutControlItem2
        // 
        this.layoutControlItem2.Control = this.deploymentConfiguration;
        this.layoutControlItem2.Location = new global::System.Drawing.Point(0, 60);
        this.layoutControlItem2.Name = "layoutControlItem2";
        this.layoutControlItem2.Size = new global::System.Drawing.Size(458, 348);
        this.layoutControlItem2.TextSize = new global::System.Drawing.Size(0, 0);
        this.layoutControlItem2.TextVisible = false;
        // 
        // EditNixPatchTask
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.navEditPatchTask);
        this.Name = "EditNixPatchTask";
        ((global::System.ComponentModel.ISupportInitialize)this.navEditPatchTask).EndInit();
        this.navEditPatchTask.ResumeLayout(false);
        this.tpPatchSchedule.ResumeLayout(false);
        this.tpPatchSchedule.PerformLayout();
        this.tpPatchOperations.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)this.pnlPatchOperation).EndInit();
        this.pnlPatchOperation.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)this.layoutControlGroup1).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)this.layoutControlItem1).EndInit();
        ((global::System.ComponentModel.ISupportInitialize)this.layoutControlItem2).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
