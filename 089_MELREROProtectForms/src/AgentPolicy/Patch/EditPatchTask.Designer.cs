using System.Collections.Generic;

namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
	sealed partial class EditPatchTask
	{
		private global::MELRERO.UI.UserControls.STTabControl navEditPatchTask;
		private global::DevExpress.XtraTab.XtraTabPage tpPatchOperations;
		private global::DevExpress.XtraTab.XtraTabPage tpPatchSchedule;
		private global::System.ComponentModel.IContainer components;
		private TaskSchedule schedule;
		private EditScanTemplate scanTemplate;
		private EditPatchDeployment deployment;
		private global::MELRERO.UI.UserControls.STLayoutControl pnlPatchOperation;
		private global::MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
		private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPatchTask));
            this.deployment = new MELRERO.Protect.Forms.AgentPolicy.Patch.EditPatchDeployment();
            this.scanTemplate = new MELRERO.Protect.Forms.AgentPolicy.Patch.EditScanTemplate();
            this.schedule = new MELRERO.Protect.Forms.AgentPolicy.TaskSchedule();
            this.navEditPatchTask = new MELRERO.UI.UserControls.STTabControl();
            this.tpPatchSchedule = new DevExpress.XtraTab.XtraTabPage();
            this.tpPatchOperations = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPatchOperation = new MELRERO.UI.UserControls.STLayoutControl();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.navEditPatchTask)).BeginInit();
            this.navEditPatchTask.SuspendLayout();
            this.tpPatchSchedule.SuspendLayout();
            this.tpPatchOperations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchOperation)).BeginInit();
            this.pnlPatchOperation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // deployment
            // 
            resources.ApplyResources(this.deployment, "deployment");
            this.deployment.Name = "deployment";
            // 
            // scanTemplate
            // 
            resources.ApplyResources(this.scanTemplate, "scanTemplate");
            this.scanTemplate.Name = "scanTemplate";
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
            this.navEditPatchTask.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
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
            this.pnlPatchOperation.Controls.Add(this.deployment);
            this.pnlPatchOperation.Controls.Add(this.scanTemplate);
            resources.ApplyResources(this.pnlPatchOperation, "pnlPatchOperation");
            this.pnlPatchOperation.Name = "pnlPatchOperation";
            this.pnlPatchOperation.Root = this.layoutControlGroup1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(524, 501);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.scanTemplate;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(404, 60);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(504, 60);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.deployment;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(504, 421);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // EditPatchTask
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navEditPatchTask);
            this.Name = "EditPatchTask";
            ((System.ComponentModel.ISupportInitialize)(this.navEditPatchTask)).EndInit();
            this.navEditPatchTask.ResumeLayout(false);
            this.tpPatchSchedule.ResumeLayout(false);
            this.tpPatchSchedule.PerformLayout();
            this.tpPatchOperations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchOperation)).EndInit();
            this.pnlPatchOperation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion
	}
}
