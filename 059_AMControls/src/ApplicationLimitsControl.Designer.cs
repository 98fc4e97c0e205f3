using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AM.Controls
{
    partial class ApplicationLimitsControl
    {
        private LayoutControlItem spinEdititem;
        private LayoutControlItem checkUseAppLimitsitem;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControl ApplicationLimitsControllayoutControl;
        private SpinEdit spinEdit;
        private CheckEdit checkUseAppLimits;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationLimitsControl));
            this.checkUseAppLimits = new DevExpress.XtraEditors.CheckEdit();
            this.ApplicationLimitsControllayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.checkUseAppLimitsitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spinEdititem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAppLimits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApplicationLimitsControllayoutControl)).BeginInit();
            this.ApplicationLimitsControllayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAppLimitsitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdititem)).BeginInit();
            this.SuspendLayout();
            // 
            // checkUseAppLimits
            // 
            resources.ApplyResources(this.checkUseAppLimits, "checkUseAppLimits");
            this.checkUseAppLimits.Name = "checkUseAppLimits";
            this.checkUseAppLimits.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseAppLimits.Properties.Appearance.Options.UseFont = true;
            this.checkUseAppLimits.Properties.Caption = resources.GetString("checkUseAppLimits.Properties.Caption");
            this.checkUseAppLimits.StyleController = this.ApplicationLimitsControllayoutControl;
            this.checkUseAppLimits.CheckedChanged += new System.EventHandler(this.checkUseAppLimits_CheckedChanged);
            // 
            // ApplicationLimitsControllayoutControl
            // 
            this.ApplicationLimitsControllayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.ApplicationLimitsControllayoutControl, "ApplicationLimitsControllayoutControl");
            this.ApplicationLimitsControllayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.ApplicationLimitsControllayoutControl.Controls.Add(this.spinEdit);
            this.ApplicationLimitsControllayoutControl.Controls.Add(this.checkUseAppLimits);
            this.ApplicationLimitsControllayoutControl.Name = "ApplicationLimitsControllayoutControl";
            this.ApplicationLimitsControllayoutControl.Root = this.layoutControlGroup1;
            // 
            // spinEdit
            // 
            resources.ApplyResources(this.spinEdit, "spinEdit");
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit.Properties.IsFloatValue = false;
            this.spinEdit.Properties.Mask.EditMask = resources.GetString("spinEdit.Properties.Mask.EditMask");
            this.spinEdit.Properties.MaxValue = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.spinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEdit.StyleController = this.ApplicationLimitsControllayoutControl;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AllowCustomizeChildren = false;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.checkUseAppLimitsitem,
            this.spinEdititem});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.ShowInCustomizationForm = false;
            this.layoutControlGroup1.Size = new System.Drawing.Size(714, 289);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // checkUseAppLimitsitem
            // 
            this.checkUseAppLimitsitem.Control = this.checkUseAppLimits;
            this.checkUseAppLimitsitem.Location = new System.Drawing.Point(0, 0);
            this.checkUseAppLimitsitem.Name = "checkUseAppLimitsitem";
            this.checkUseAppLimitsitem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 10);
            this.checkUseAppLimitsitem.ShowInCustomizationForm = false;
            this.checkUseAppLimitsitem.Size = new System.Drawing.Size(694, 39);
            this.checkUseAppLimitsitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.checkUseAppLimitsitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkUseAppLimitsitem.TextVisible = false;
            // 
            // spinEdititem
            // 
            this.spinEdititem.Control = this.spinEdit;
            this.spinEdititem.FillControlToClientArea = false;
            this.spinEdititem.Location = new System.Drawing.Point(0, 39);
            this.spinEdititem.MaxSize = new System.Drawing.Size(303, 24);
            this.spinEdititem.MinSize = new System.Drawing.Size(263, 24);
            this.spinEdititem.Name = "spinEdititem";
            this.spinEdititem.ShowInCustomizationForm = false;
            this.spinEdititem.Size = new System.Drawing.Size(694, 230);
            this.spinEdititem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.spinEdititem, "spinEdititem");
            this.spinEdititem.TextLocation = DevExpress.Utils.Locations.Left;
            this.spinEdititem.TextSize = new System.Drawing.Size(245, 13);
            // 
            // ApplicationLimitsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ApplicationLimitsControllayoutControl);
            this.Name = "ApplicationLimitsControl";
            this.Load += new System.EventHandler(this.ApplicationLimitsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAppLimits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApplicationLimitsControllayoutControl)).EndInit();
            this.ApplicationLimitsControllayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseAppLimitsitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdititem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
