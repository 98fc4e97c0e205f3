using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraEditors;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    public partial class ChartsPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartsPanel));
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.dm = new MELRERO.UI.UserControls.STDocumentManager(this.components);
            this.wv = new MELRERO.UI.UserControls.STWidgetView(this.components);
            this.columnDefinition1 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition2 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.columnDefinition3 = new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition();
            this.TopTenMissingPatches = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.TopTenVulnerableMachines = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.OSDistribution = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.AgentVsAgentless = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.MissingPatchesBySeverity = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.MissingPatchesByAgeRange = new DevExpress.XtraBars.Docking2010.Views.Widget.Document(this.components);
            this.rowDefinition1 = new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition();
            this.rowDefinition2 = new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition();
            ((System.ComponentModel.ISupportInitialize)(this.dm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopTenMissingPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopTenVulnerableMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OSDistribution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AgentVsAgentless)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MissingPatchesBySeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MissingPatchesByAgeRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition2)).BeginInit();
            this.SuspendLayout();
            // 
            // dm
            // 
            this.dm.ContainerControl = this;
            this.dm.View = this.wv;
            this.dm.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.wv});
            // 
            // wv
            // 
            this.wv.AllowResizeAnimation = DevExpress.Utils.DefaultBoolean.False;
            this.wv.AllowStartupAnimation = DevExpress.Utils.DefaultBoolean.False;
            this.wv.Columns.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.ColumnDefinition[] {
            this.columnDefinition1,
            this.columnDefinition2,
            this.columnDefinition3});
            this.wv.DocumentProperties.AllowClose = false;
            this.wv.DocumentProperties.AllowFloat = false;
            this.wv.DocumentProperties.ShowCloseButton = false;
            this.wv.Documents.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseDocument[] {
            this.TopTenMissingPatches,
            this.TopTenVulnerableMachines,
            this.OSDistribution,
            this.AgentVsAgentless,
            this.MissingPatchesBySeverity,
            this.MissingPatchesByAgeRange});
            this.wv.DocumentSpacing = 8;
            this.wv.LayoutMode = DevExpress.XtraBars.Docking2010.Views.Widget.LayoutMode.TableLayout;
            this.wv.LoadingIndicatorProperties.Caption = resources.GetString("wv.LoadingIndicatorProperties.Caption");
            this.wv.LoadingIndicatorProperties.ShowDescription = false;
            this.wv.RootContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.wv.Rows.AddRange(new DevExpress.XtraBars.Docking2010.Views.Widget.RowDefinition[] {
            this.rowDefinition1,
            this.rowDefinition2});
            this.wv.UseLoadingIndicator = DevExpress.Utils.DefaultBoolean.False;
            this.wv.QueryControl += new DevExpress.XtraBars.Docking2010.Views.QueryControlEventHandler(this.WvQueryControl);
            // 
            // TopTenMissingPatches
            // 
            resources.ApplyResources(this.TopTenMissingPatches, "TopTenMissingPatches");
            this.TopTenMissingPatches.RowIndex = 1;
            this.TopTenMissingPatches.Tag = "TopTenMissingPatches";
            // 
            // TopTenVulnerableMachines
            // 
            resources.ApplyResources(this.TopTenVulnerableMachines, "TopTenVulnerableMachines");
            this.TopTenVulnerableMachines.ColumnIndex = 1;
            this.TopTenVulnerableMachines.Tag = "TopTenVulnerableMachines";
            // 
            // OSDistribution
            // 
            resources.ApplyResources(this.OSDistribution, "OSDistribution");
            this.OSDistribution.Tag = "OSDistribution";
            // 
            // AgentVsAgentless
            // 
            resources.ApplyResources(this.AgentVsAgentless, "AgentVsAgentless");
            this.AgentVsAgentless.ColumnIndex = 2;
            this.AgentVsAgentless.Tag = "AgentVsAgentless";
            // 
            // MissingPatchesBySeverity
            // 
            resources.ApplyResources(this.MissingPatchesBySeverity, "MissingPatchesBySeverity");
            this.MissingPatchesBySeverity.ColumnIndex = 2;
            this.MissingPatchesBySeverity.RowIndex = 1;
            this.MissingPatchesBySeverity.Tag = "MissingPatchesBySeverity";
            // 
            // MissingPatchesByAgeRange
            // 
            resources.ApplyResources(this.MissingPatchesByAgeRange, "MissingPatchesByAgeRange");
            this.MissingPatchesByAgeRange.ColumnIndex = 1;
            this.MissingPatchesByAgeRange.ControlName = "";
            this.MissingPatchesByAgeRange.RowIndex = 1;
            this.MissingPatchesByAgeRange.Tag = "MissingPatchesByAgeRange";
            // 
            // ChartsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartsPanel";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.dm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnDefinition3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopTenMissingPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopTenVulnerableMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OSDistribution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AgentVsAgentless)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MissingPatchesBySeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MissingPatchesByAgeRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowDefinition2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
