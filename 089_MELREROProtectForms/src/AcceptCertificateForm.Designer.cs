using System.Windows.Forms;
using DevExpress.XtraLayout;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal sealed partial class AcceptCertificateForm
    {
        private STLayoutControl pnlAccept;
        private STLayoutControlGroup grpAcceptCertificate;
        private STSimpleButton btnCancel;
        private LayoutControlItem lcCancel;
        private STSimpleButton btnAccept;
        private LayoutControlItem lcAccept;
        private EmptySpaceItem emptySpaceItem2;
        private STSimpleButton btnDetails;
        private LayoutControlItem lcDetails;
        private STLabel lblInstruction;
        private LayoutControlItem lcInstruction;
        private STLabel lblDetailsInstruction;
        private LayoutControlItem lcDetailsInstructions;
        private STLabel lblDetails;
        private STLabel lblCertificateValidity;
        private LayoutControlItem lcCertificateValidity;
        private LayoutControlItem lcDetailsLabel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcceptCertificateForm));
            this.pnlAccept = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblDetails = new MELRERO.UI.UserControls.STLabel();
            this.lblCertificateValidity = new MELRERO.UI.UserControls.STLabel();
            this.lblDetailsInstruction = new MELRERO.UI.UserControls.STLabel();
            this.lblInstruction = new MELRERO.UI.UserControls.STLabel();
            this.btnDetails = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnAccept = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.grpAcceptCertificate = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAccept = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcDetails = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstruction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDetailsInstructions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCertificateValidity = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDetailsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAccept)).BeginInit();
            this.pnlAccept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAcceptCertificate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDetailsInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCertificateValidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDetailsLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAccept
            // 
            this.pnlAccept.AllowCustomization = false;
            resources.ApplyResources(this.pnlAccept, "pnlAccept");
            this.pnlAccept.Controls.Add(this.lblDetails);
            this.pnlAccept.Controls.Add(this.lblCertificateValidity);
            this.pnlAccept.Controls.Add(this.lblDetailsInstruction);
            this.pnlAccept.Controls.Add(this.lblInstruction);
            this.pnlAccept.Controls.Add(this.btnDetails);
            this.pnlAccept.Controls.Add(this.btnAccept);
            this.pnlAccept.Controls.Add(this.btnCancel);
            this.pnlAccept.Name = "pnlAccept";
            this.pnlAccept.OptionsView.ShareLookAndFeelWithChildren = false;
            this.pnlAccept.Root = this.grpAcceptCertificate;
            // 
            // lblDetails
            // 
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lblDetails.Name = "lblDetails";
            // 
            // lblCertificateValidity
            // 
            resources.ApplyResources(this.lblCertificateValidity, "lblCertificateValidity");
            this.lblCertificateValidity.Name = "lblCertificateValidity";
            // 
            // lblDetailsInstruction
            // 
            resources.ApplyResources(this.lblDetailsInstruction, "lblDetailsInstruction");
            this.lblDetailsInstruction.Name = "lblDetailsInstruction";
            // 
            // lblInstruction
            // 
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Name = "lblInstruction";
            // 
            // btnDetails
            // 
            this.btnDetails.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnDetails, "btnDetails");
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Click += new System.EventHandler(this.BtnDetailsClick);
            // 
            // btnAccept
            // 
            this.btnAccept.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Click += new System.EventHandler(this.BtnAcceptClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // grpAcceptCertificate
            // 
            resources.ApplyResources(this.grpAcceptCertificate, "grpAcceptCertificate");
            this.grpAcceptCertificate.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCancel,
            this.lcAccept,
            this.emptySpaceItem2,
            this.lcDetails,
            this.lcInstruction,
            this.lcDetailsInstructions,
            this.lcCertificateValidity,
            this.lcDetailsLabel});
            this.grpAcceptCertificate.Name = "grpAcceptCertificate";
            this.grpAcceptCertificate.Size = new System.Drawing.Size(365, 186);
            this.grpAcceptCertificate.TextVisible = false;
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(266, 139);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcAccept
            // 
            this.lcAccept.Control = this.btnAccept;
            this.lcAccept.Location = new System.Drawing.Point(187, 139);
            this.lcAccept.Name = "lcAccept";
            this.lcAccept.Size = new System.Drawing.Size(79, 27);
            this.lcAccept.TextSize = new System.Drawing.Size(0, 0);
            this.lcAccept.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 139);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(187, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcDetails
            // 
            this.lcDetails.Control = this.btnDetails;
            this.lcDetails.Location = new System.Drawing.Point(266, 99);
            this.lcDetails.Name = "lcDetails";
            this.lcDetails.Size = new System.Drawing.Size(79, 40);
            this.lcDetails.TextSize = new System.Drawing.Size(0, 0);
            this.lcDetails.TextVisible = false;
            // 
            // lcInstruction
            // 
            this.lcInstruction.Control = this.lblInstruction;
            this.lcInstruction.Location = new System.Drawing.Point(0, 0);
            this.lcInstruction.Name = "lcInstruction";
            this.lcInstruction.Size = new System.Drawing.Size(345, 30);
            this.lcInstruction.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstruction.TextVisible = false;
            // 
            // lcDetailsInstructions
            // 
            this.lcDetailsInstructions.Control = this.lblDetailsInstruction;
            this.lcDetailsInstructions.Location = new System.Drawing.Point(0, 99);
            this.lcDetailsInstructions.Name = "lcDetailsInstructions";
            this.lcDetailsInstructions.Size = new System.Drawing.Size(266, 40);
            this.lcDetailsInstructions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
            this.lcDetailsInstructions.TextSize = new System.Drawing.Size(0, 0);
            this.lcDetailsInstructions.TextVisible = false;
            // 
            // lcCertificateValidity
            // 
            this.lcCertificateValidity.Control = this.lblCertificateValidity;
            this.lcCertificateValidity.Location = new System.Drawing.Point(0, 30);
            this.lcCertificateValidity.Name = "lcCertificateValidity";
            this.lcCertificateValidity.Size = new System.Drawing.Size(345, 20);
            this.lcCertificateValidity.TextSize = new System.Drawing.Size(0, 0);
            this.lcCertificateValidity.TextVisible = false;
            // 
            // lcDetailsLabel
            // 
            this.lcDetailsLabel.Control = this.lblDetails;
            this.lcDetailsLabel.Location = new System.Drawing.Point(0, 50);
            this.lcDetailsLabel.Name = "lcDetailsLabel";
            this.lcDetailsLabel.Size = new System.Drawing.Size(345, 49);
            this.lcDetailsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDetailsLabel.TextVisible = false;
            // 
            // AcceptCertificateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AcceptCertificateForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlAccept)).EndInit();
            this.pnlAccept.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAcceptCertificate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDetailsInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCertificateValidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDetailsLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
