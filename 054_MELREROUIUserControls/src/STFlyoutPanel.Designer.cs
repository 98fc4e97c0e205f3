using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;

namespace MELRERO.UI.UserControls
{
    partial class STFlyoutPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private STLayoutControl pnlFlyoutPanel;
        private STLayoutControlGroup Root;
        private LayoutControlItem lcLblHeading;
        private STLabel lblHeading;
        private EmptySpaceItem emptySpaceItem1;
        private STLabel lblBody;
        private LayoutControlItem lcLblBody;
        private STLinkLabel lnkMoreInfo;
        private LayoutControlItem lcLnkMoreInfo;
        private STSimpleButton btnGotIt;
        private LayoutControlItem lcBtnGotIt;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STFlyoutPanel));
            this.lblHeading = new MELRERO.UI.UserControls.STLabel();
            this.pnlFlyoutPanel = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnGotIt = new MELRERO.UI.UserControls.STSimpleButton();
            this.lnkMoreInfo = new MELRERO.UI.UserControls.STLinkLabel();
            this.lblBody = new MELRERO.UI.UserControls.STLabel();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblHeading = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcLblBody = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkMoreInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnGotIt = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFlyoutPanel)).BeginInit();
            this.pnlFlyoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkMoreInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblHeading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkMoreInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnGotIt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblHeading.Appearance.Font")));
            this.lblHeading.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblHeading, "lblHeading");
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.StyleController = this.pnlFlyoutPanel;
            // 
            // pnlFlyoutPanel
            // 
            this.pnlFlyoutPanel.AllowCustomization = false;
            resources.ApplyResources(this.pnlFlyoutPanel, "pnlFlyoutPanel");
            this.pnlFlyoutPanel.Controls.Add(this.btnGotIt);
            this.pnlFlyoutPanel.Controls.Add(this.lnkMoreInfo);
            this.pnlFlyoutPanel.Controls.Add(this.lblBody);
            this.pnlFlyoutPanel.Controls.Add(this.lblHeading);
            this.pnlFlyoutPanel.Name = "pnlFlyoutPanel";
            this.pnlFlyoutPanel.Root = this.Root;
            // 
            // btnGotIt
            // 
            this.btnGotIt.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnGotIt, "btnGotIt");
            this.btnGotIt.Name = "btnGotIt";
            this.btnGotIt.StyleController = this.pnlFlyoutPanel;
            this.btnGotIt.Click += new System.EventHandler(this.BtnGotItClick);
            // 
            // lnkMoreInfo
            // 
            resources.ApplyResources(this.lnkMoreInfo, "lnkMoreInfo");
            this.lnkMoreInfo.Name = "lnkMoreInfo";
            this.lnkMoreInfo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkMoreInfo.Properties.Appearance.Options.UseBackColor = true;
            this.lnkMoreInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkMoreInfo.Properties.ReadOnly = true;
            this.lnkMoreInfo.StyleController = this.pnlFlyoutPanel;
            this.lnkMoreInfo.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LnkMoreInfoClick);
            // 
            // lblBody
            // 
            this.lblBody.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblBody.Appearance.Font")));
            this.lblBody.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblBody, "lblBody");
            this.lblBody.Name = "lblBody";
            this.lblBody.StyleController = this.pnlFlyoutPanel;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblHeading,
            this.emptySpaceItem1,
            this.lcLblBody,
            this.lcLnkMoreInfo,
            this.lcBtnGotIt});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(400, 121);
            this.Root.TextVisible = false;
            // 
            // lcLblHeading
            // 
            this.lcLblHeading.Control = this.lblHeading;
            this.lcLblHeading.Location = new System.Drawing.Point(0, 0);
            this.lcLblHeading.Name = "lcLblHeading";
            this.lcLblHeading.Size = new System.Drawing.Size(380, 21);
            this.lcLblHeading.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblHeading.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 64);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(380, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcLblBody
            // 
            this.lcLblBody.Control = this.lblBody;
            this.lcLblBody.Location = new System.Drawing.Point(0, 21);
            this.lcLblBody.Name = "lcLblBody";
            this.lcLblBody.Size = new System.Drawing.Size(380, 21);
            this.lcLblBody.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblBody.TextVisible = false;
            // 
            // lcLnkMoreInfo
            // 
            this.lcLnkMoreInfo.Control = this.lnkMoreInfo;
            this.lcLnkMoreInfo.Location = new System.Drawing.Point(0, 42);
            this.lcLnkMoreInfo.Name = "lcLnkMoreInfo";
            this.lcLnkMoreInfo.Size = new System.Drawing.Size(380, 22);
            this.lcLnkMoreInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkMoreInfo.TextVisible = false;
            // 
            // lcBtnGotIt
            // 
            this.lcBtnGotIt.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnGotIt.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnGotIt.Control = this.btnGotIt;
            this.lcBtnGotIt.Location = new System.Drawing.Point(0, 74);
            this.lcBtnGotIt.Name = "lcBtnGotIt";
            this.lcBtnGotIt.Size = new System.Drawing.Size(380, 27);
            this.lcBtnGotIt.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnGotIt.TextVisible = false;
            // 
            // STFlyoutPanel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlFlyoutPanel);
            this.Name = "STFlyoutPanel";
            this.OwnerControl = this.pnlFlyoutPanel;
            ((System.ComponentModel.ISupportInitialize)(this.pnlFlyoutPanel)).EndInit();
            this.pnlFlyoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lnkMoreInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblHeading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkMoreInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnGotIt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
