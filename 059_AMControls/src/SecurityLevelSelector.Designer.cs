using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace AM.Controls
{
    partial class SecurityLevelSelector
    {
        private LayoutControlGroup lcSecuritySliderGroup;
        private LayoutControl baseLayoutControl;
        private DevExpress.XtraEditors.RadioGroup securityLevelRadioGroup;
        private LayoutControlItem lcSecurityLevelRadioGroup;
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityLevelSelector));
            this.baseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.securityLevelRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.lcSecuritySliderGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcSecurityLevelRadioGroup = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).BeginInit();
            this.baseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.securityLevelRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSecuritySliderGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSecurityLevelRadioGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // baseLayoutControl
            // 
            this.baseLayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.baseLayoutControl, "baseLayoutControl");
            this.baseLayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.baseLayoutControl.Controls.Add(this.securityLevelRadioGroup);
            this.baseLayoutControl.Name = "baseLayoutControl";
            this.baseLayoutControl.OptionsView.AutoSizeInLayoutControl = DevExpress.XtraLayout.AutoSizeModes.UseMinAndMaxSize;
            this.baseLayoutControl.Root = this.lcSecuritySliderGroup;
            // 
            // securityLevelRadioGroup
            // 
            this.securityLevelRadioGroup.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.securityLevelRadioGroup, "securityLevelRadioGroup");
            this.securityLevelRadioGroup.Name = "securityLevelRadioGroup";
            this.securityLevelRadioGroup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("securityLevelRadioGroup.Properties.Appearance.BackColor")));
            this.securityLevelRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.securityLevelRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.securityLevelRadioGroup.Properties.ColumnIndent = 40;
            this.securityLevelRadioGroup.Properties.Columns = 4;
            this.securityLevelRadioGroup.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.securityLevelRadioGroup.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            this.securityLevelRadioGroup.StyleController = this.baseLayoutControl;
            this.securityLevelRadioGroup.EditValueChanged += new System.EventHandler(this.securityLevelRadioGroup_EditValueChanged);
            // 
            // lcSecuritySliderGroup
            // 
            this.lcSecuritySliderGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcSecuritySliderGroup.GroupBordersVisible = false;
            this.lcSecuritySliderGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSecurityLevelRadioGroup});
            this.lcSecuritySliderGroup.Name = "lcSecuritySliderGroup";
            this.lcSecuritySliderGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcSecuritySliderGroup.Size = new System.Drawing.Size(200, 18);
            resources.ApplyResources(this.lcSecuritySliderGroup, "lcSecuritySliderGroup");
            this.lcSecuritySliderGroup.TextVisible = false;
            // 
            // lcSecurityLevelRadioGroup
            // 
            this.lcSecurityLevelRadioGroup.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lcSecurityLevelRadioGroup.AppearanceItemCaption.FontSizeDelta")));
            this.lcSecurityLevelRadioGroup.AppearanceItemCaption.Options.UseFont = true;
            this.lcSecurityLevelRadioGroup.Control = this.securityLevelRadioGroup;
            this.lcSecurityLevelRadioGroup.Location = new System.Drawing.Point(0, 0);
            this.lcSecurityLevelRadioGroup.Name = "lcSecurityLevelRadioGroup";
            this.lcSecurityLevelRadioGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcSecurityLevelRadioGroup.Size = new System.Drawing.Size(200, 18);
            resources.ApplyResources(this.lcSecurityLevelRadioGroup, "lcSecurityLevelRadioGroup");
            this.lcSecurityLevelRadioGroup.TextSize = new System.Drawing.Size(94, 18);
            // 
            // SecurityLevelSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseLayoutControl);
            this.DoubleBuffered = true;
            this.Name = "SecurityLevelSelector";
            ((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).EndInit();
            this.baseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.securityLevelRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSecuritySliderGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSecurityLevelRadioGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
