using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace MELRERO.UI.UserControls
{
    partial class NoItemsMessageContainer : STUserControl
    {
        private STLabel lblMessage;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcMessage;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoItemsMessageContainer));
            this.lblMessage = new STLabel();
            this.pnlBackground = new STLayoutControl();
            this.root = new STLayoutControlGroup();
            this.lcMessage = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblMessage.Appearance.FontSizeDelta")));
            this.lblMessage.Appearance.FontStyleDelta = ((FontStyle)(resources.GetObject("lblMessage.Appearance.FontStyleDelta")));
            this.lblMessage.Appearance.Options.UseFont = true;
            this.lblMessage.Appearance.Options.UseTextOptions = true;
            this.lblMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblMessage.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.lblMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.StyleController = this.pnlBackground;
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Root = this.root;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcMessage});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new Size(408, 65);
            this.root.TextVisible = false;
            // 
            // lcMessage
            // 
            this.lcMessage.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcMessage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcMessage.Control = this.lblMessage;
            resources.ApplyResources(this.lcMessage, "lcMessage");
            this.lcMessage.Location = new Point(0, 0);
            this.lcMessage.Name = "lcMessage";
            this.lcMessage.Size = new Size(408, 65);
            this.lcMessage.TextSize = new Size(0, 0);
            this.lcMessage.TextVisible = false;
            // 
            // NoItemsMessageContainer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlBackground);
            this.Name = "NoItemsMessageContainer";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMessage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
