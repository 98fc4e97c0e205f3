namespace MELRERO.Protect.Reports
{
    partial class RptDeploymentDetails
    {
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter DeploymentFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader DeploymentHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDeploymentDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRunBy;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStatusHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtInstallType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDeploymentTemplateUsed;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBeforePatchExecution;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox lblAfterDeployment;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRemoveTempFiles;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRemoteDialog;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtShowREmoteDialogLabel;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRestartAfterHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRemoveTempFilesyn;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtShutdownIIS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtShutdownIISyn;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtShutdownSql;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtShutdownSQLyn;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter MachineFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader MachineHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox TextBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtdsilStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtInstallStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtmachinename;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatch;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtpdDateTime;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtpdInstallType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtpdName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtpdStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtpdUserName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRestartAfter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRestartBefore;
        private GrapeCity.ActiveReports.SectionReportModel.SubReport srpMachineDeploymentStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtShowRemoteDialog;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRestartAfterDetails;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtRestartBeforeDetails;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStageType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStageTypeValue;

        #region ActiveReport Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptDeploymentDetails));
			this.txtdsilStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatch = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtInstallStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRestartAfterHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDeploymentDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtpdDateTime = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRunBy = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtpdUserName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtStatusHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtpdStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtInstallType = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtpdInstallType = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDeploymentTemplateUsed = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtpdName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBeforePatchExecution = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtShutdownSql = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtShutdownIIS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.lblAfterDeployment = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRemoveTempFiles = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRemoteDialog = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtShowREmoteDialogLabel = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtShutdownSQLyn = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtShutdownIISyn = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRemoveTempFilesyn = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.TextBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRestartBefore = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRestartAfter = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtmachinename = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.srpMachineDeploymentStatus = new GrapeCity.ActiveReports.SectionReportModel.SubReport();
			this.txtShowRemoteDialog = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRestartAfterDetails = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtRestartBeforeDetails = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.DeploymentHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.txtStageType = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtStageTypeValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.DeploymentFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.MachineHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.MachineFooter = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtdsilStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartAfterHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDeploymentDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdDateTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRunBy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdUserName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatusHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdInstallType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDeploymentTemplateUsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBeforePatchExecution)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownSql)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownIIS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAfterDeployment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRemoveTempFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRemoteDialog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShowREmoteDialogLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownSQLyn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownIISyn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRemoveTempFilesyn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartBefore)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartAfter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtmachinename)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShowRemoteDialog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartAfterDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartBeforeDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStageType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStageTypeValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtdsilStatus
			// 
			resources.ApplyResources(this.txtdsilStatus, "txtdsilStatus");
			this.txtdsilStatus.Name = "txtdsilStatus";
			// 
			// txtPatch
			// 
			resources.ApplyResources(this.txtPatch, "txtPatch");
			this.txtPatch.Name = "txtPatch";
			// 
			// txtInstallStatus
			// 
			resources.ApplyResources(this.txtInstallStatus, "txtInstallStatus");
			this.txtInstallStatus.Name = "txtInstallStatus";
			// 
			// txtRestartAfterHeader
			// 
			resources.ApplyResources(this.txtRestartAfterHeader, "txtRestartAfterHeader");
			this.txtRestartAfterHeader.Name = "txtRestartAfterHeader";
			// 
			// txtDeploymentDate
			// 
			resources.ApplyResources(this.txtDeploymentDate, "txtDeploymentDate");
			this.txtDeploymentDate.Name = "txtDeploymentDate";
			// 
			// txtpdDateTime
			// 
			resources.ApplyResources(this.txtpdDateTime, "txtpdDateTime");
			this.txtpdDateTime.Name = "txtpdDateTime";
			// 
			// txtRunBy
			// 
			resources.ApplyResources(this.txtRunBy, "txtRunBy");
			this.txtRunBy.Name = "txtRunBy";
			// 
			// txtpdUserName
			// 
			this.txtpdUserName.DataField = "pdUserName";
			resources.ApplyResources(this.txtpdUserName, "txtpdUserName");
			this.txtpdUserName.Name = "txtpdUserName";
			// 
			// txtStatusHeader
			// 
			resources.ApplyResources(this.txtStatusHeader, "txtStatusHeader");
			this.txtStatusHeader.Name = "txtStatusHeader";
			// 
			// txtpdStatus
			// 
			this.txtpdStatus.DataField = "pdStatus";
			resources.ApplyResources(this.txtpdStatus, "txtpdStatus");
			this.txtpdStatus.Name = "txtpdStatus";
			// 
			// txtInstallType
			// 
			resources.ApplyResources(this.txtInstallType, "txtInstallType");
			this.txtInstallType.Name = "txtInstallType";
			// 
			// txtpdInstallType
			// 
			this.txtpdInstallType.DataField = "pdInstallType";
			resources.ApplyResources(this.txtpdInstallType, "txtpdInstallType");
			this.txtpdInstallType.Name = "txtpdInstallType";
			// 
			// txtDeploymentTemplateUsed
			// 
			resources.ApplyResources(this.txtDeploymentTemplateUsed, "txtDeploymentTemplateUsed");
			this.txtDeploymentTemplateUsed.Name = "txtDeploymentTemplateUsed";
			// 
			// txtpdName
			// 
			resources.ApplyResources(this.txtpdName, "txtpdName");
			this.txtpdName.Name = "txtpdName";
			// 
			// txtBeforePatchExecution
			// 
			resources.ApplyResources(this.txtBeforePatchExecution, "txtBeforePatchExecution");
			this.txtBeforePatchExecution.Name = "txtBeforePatchExecution";
			// 
			// txtShutdownSql
			// 
			resources.ApplyResources(this.txtShutdownSql, "txtShutdownSql");
			this.txtShutdownSql.Name = "txtShutdownSql";
			// 
			// txtShutdownIIS
			// 
			resources.ApplyResources(this.txtShutdownIIS, "txtShutdownIIS");
			this.txtShutdownIIS.Name = "txtShutdownIIS";
			// 
			// lblAfterDeployment
			// 
			resources.ApplyResources(this.lblAfterDeployment, "lblAfterDeployment");
			this.lblAfterDeployment.Name = "lblAfterDeployment";
			// 
			// txtRemoveTempFiles
			// 
			resources.ApplyResources(this.txtRemoveTempFiles, "txtRemoveTempFiles");
			this.txtRemoveTempFiles.Name = "txtRemoveTempFiles";
			// 
			// txtRemoteDialog
			// 
			resources.ApplyResources(this.txtRemoteDialog, "txtRemoteDialog");
			this.txtRemoteDialog.Name = "txtRemoteDialog";
			// 
			// txtShowREmoteDialogLabel
			// 
			resources.ApplyResources(this.txtShowREmoteDialogLabel, "txtShowREmoteDialogLabel");
			this.txtShowREmoteDialogLabel.Name = "txtShowREmoteDialogLabel";
			// 
			// txtShutdownSQLyn
			// 
			resources.ApplyResources(this.txtShutdownSQLyn, "txtShutdownSQLyn");
			this.txtShutdownSQLyn.Name = "txtShutdownSQLyn";
			// 
			// txtShutdownIISyn
			// 
			resources.ApplyResources(this.txtShutdownIISyn, "txtShutdownIISyn");
			this.txtShutdownIISyn.Name = "txtShutdownIISyn";
			// 
			// txtRemoveTempFilesyn
			// 
			resources.ApplyResources(this.txtRemoveTempFilesyn, "txtRemoveTempFilesyn");
			this.txtRemoveTempFilesyn.Name = "txtRemoveTempFilesyn";
			// 
			// Line2
			// 
			resources.ApplyResources(this.Line2, "Line2");
			this.Line2.LineWeight = 2F;
			this.Line2.Name = "Line2";
			this.Line2.X1 = 0F;
			this.Line2.X2 = 7.4375F;
			this.Line2.Y1 = 0.5F;
			this.Line2.Y2 = 0.5F;
			// 
			// TextBox1
			// 
			resources.ApplyResources(this.TextBox1, "TextBox1");
			this.TextBox1.Name = "TextBox1";
			// 
			// txtRestartBefore
			// 
			resources.ApplyResources(this.txtRestartBefore, "txtRestartBefore");
			this.txtRestartBefore.Name = "txtRestartBefore";
			// 
			// txtRestartAfter
			// 
			this.txtRestartAfter.CanShrink = true;
			resources.ApplyResources(this.txtRestartAfter, "txtRestartAfter");
			this.txtRestartAfter.Name = "txtRestartAfter";
			// 
			// txtmachinename
			// 
			resources.ApplyResources(this.txtmachinename, "txtmachinename");
			this.txtmachinename.Name = "txtmachinename";
			// 
			// Line1
			// 
			resources.ApplyResources(this.Line1, "Line1");
			this.Line1.LineWeight = 2F;
			this.Line1.Name = "Line1";
			this.Line1.X1 = 0F;
			this.Line1.X2 = 7.4375F;
			this.Line1.Y1 = 0.4375F;
			this.Line1.Y2 = 0.4375F;
			// 
			// srpMachineDeploymentStatus
			// 
			this.srpMachineDeploymentStatus.CloseBorder = false;
			resources.ApplyResources(this.srpMachineDeploymentStatus, "srpMachineDeploymentStatus");
			this.srpMachineDeploymentStatus.Name = "srpMachineDeploymentStatus";
			this.srpMachineDeploymentStatus.Report = null;
			// 
			// txtShowRemoteDialog
			// 
			resources.ApplyResources(this.txtShowRemoteDialog, "txtShowRemoteDialog");
			this.txtShowRemoteDialog.Name = "txtShowRemoteDialog";
			// 
			// txtRestartAfterDetails
			// 
			resources.ApplyResources(this.txtRestartAfterDetails, "txtRestartAfterDetails");
			this.txtRestartAfterDetails.Name = "txtRestartAfterDetails";
			// 
			// txtRestartBeforeDetails
			// 
			resources.ApplyResources(this.txtRestartBeforeDetails, "txtRestartBeforeDetails");
			this.txtRestartBeforeDetails.Name = "txtRestartBeforeDetails";
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtdsilStatus,
            this.txtPatch,
            this.txtInstallStatus,
            this.txtRestartAfterHeader});
			this.Detail.Height = 0.9256945F;
			this.Detail.KeepTogether = true;
			this.Detail.Name = "Detail";
			this.Detail.Format += new System.EventHandler(this.DetailFormat);
			// 
			// ReportHeader
			// 
			this.ReportHeader.Height = 0F;
			this.ReportHeader.Name = "ReportHeader";
			// 
			// ReportFooter
			// 
			this.ReportFooter.Height = 0F;
			this.ReportFooter.Name = "ReportFooter";
			this.ReportFooter.Visible = false;
			// 
			// PageHeader
			// 
			this.PageHeader.CanShrink = true;
			this.PageHeader.Height = 0F;
			this.PageHeader.Name = "PageHeader";
			this.PageHeader.Visible = false;
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0F;
			this.PageFooter.Name = "PageFooter";
			// 
			// DeploymentHeader
			// 
			this.DeploymentHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtDeploymentDate,
            this.txtpdDateTime,
            this.txtRunBy,
            this.txtpdUserName,
            this.txtStatusHeader,
            this.txtpdStatus,
            this.txtInstallType,
            this.txtpdInstallType,
            this.txtDeploymentTemplateUsed,
            this.txtpdName,
            this.txtBeforePatchExecution,
            this.txtShutdownSql,
            this.txtShutdownIIS,
            this.lblAfterDeployment,
            this.txtRemoveTempFiles,
            this.txtRemoteDialog,
            this.txtShowREmoteDialogLabel,
            this.txtShutdownSQLyn,
            this.txtShutdownIISyn,
            this.txtRemoveTempFilesyn,
            this.Line2,
            this.TextBox1,
            this.txtRestartBefore,
            this.txtRestartAfter,
            this.txtShowRemoteDialog,
            this.txtRestartAfterDetails,
            this.txtRestartBeforeDetails,
            this.txtStageType,
            this.txtStageTypeValue});
			this.DeploymentHeader.DataField = "pdID";
			this.DeploymentHeader.Height = 4.510417F;
			this.DeploymentHeader.Name = "DeploymentHeader";
			this.DeploymentHeader.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
			this.DeploymentHeader.Format += new System.EventHandler(this.DeploymentHeaderFormat);
			// 
			// txtStageType
			// 
			this.txtStageType.DataField = "";
			resources.ApplyResources(this.txtStageType, "txtStageType");
			this.txtStageType.Name = "txtStageType";
			// 
			// txtStageTypeValue
			// 
			this.txtStageTypeValue.DataField = "";
			resources.ApplyResources(this.txtStageTypeValue, "txtStageTypeValue");
			this.txtStageTypeValue.Name = "txtStageTypeValue";
			// 
			// DeploymentFooter
			// 
			this.DeploymentFooter.Height = 0F;
			this.DeploymentFooter.Name = "DeploymentFooter";
			this.DeploymentFooter.Visible = false;
			// 
			// MachineHeader
			// 
			this.MachineHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtmachinename,
            this.Line1,
            this.srpMachineDeploymentStatus});
			this.MachineHeader.DataField = "deployMachineGroup";
			this.MachineHeader.Height = 0.90575F;
			this.MachineHeader.Name = "MachineHeader";
			this.MachineHeader.Format += new System.EventHandler(this.MachineHeaderFormat);
			// 
			// MachineFooter
			// 
			this.MachineFooter.Height = 0F;
			this.MachineFooter.Name = "MachineFooter";
			this.MachineFooter.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
			// 
			// RptDeploymentDetails
			// 
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.5F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.DeploymentHeader);
			this.Sections.Add(this.MachineHeader);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.MachineFooter);
			this.Sections.Add(this.DeploymentFooter);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-" +
                    "size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1" +
                    "", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtdsilStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartAfterHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDeploymentDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdDateTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRunBy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdUserName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatusHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdInstallType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDeploymentTemplateUsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtpdName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBeforePatchExecution)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownSql)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownIIS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblAfterDeployment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRemoveTempFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRemoteDialog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShowREmoteDialogLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownSQLyn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShutdownIISyn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRemoveTempFilesyn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartBefore)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartAfter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtmachinename)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShowRemoteDialog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartAfterDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRestartBeforeDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStageType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStageTypeValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
