/*
 * Builds a modal dialog that lists validation errors for a file and lets the user save anyway or
 * not. The caller passes the errors and file name to the ShowDialog overload, which renders them
 * into the list before showing the form. Save and Enter return Yes; Don't Save and Escape return
 * No.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    internal sealed class SaveWithErrorsDialog : STForm
    {
        private IContainer components;
        private STSimpleButton btnSave;
        private STSimpleButton btnDontSave;
        private STLabel lblErrors;
        private CombinerResultRenderer lvErrors;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        internal SaveWithErrorsDialog()
        {
            InitializeComponent();
        }

        internal DialogResult ShowDialog(IWin32Window owner, IEnumerable<Data.ValidationError> result, String fileName)
        {
            // The errors must be rendered before the call below, because ShowDialog blocks until
            // the form closes.
            lvErrors.RenderResults(result, fileName);
            return ShowDialog(owner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The label, the error list and the row holding the two buttons are stacked top to bottom
        /// inside the layout root.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveWithErrorsDialog));
            btnSave = new STSimpleButton();
            pnlBackground = new STLayoutControl();
            lblErrors = new STLabel();
            btnDontSave = new STSimpleButton();
            lvErrors = new CombinerResultRenderer();
            layoutControlGroup1 = new STLayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(pnlBackground)).BeginInit();
            pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.AutoWidthInLayoutControl = true;
            btnSave.DialogResult = DialogResult.Yes;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlBackground;
            // 
            // pnlBackground
            // 
            pnlBackground.AllowCustomization = false;
            pnlBackground.Controls.Add(btnSave);
            pnlBackground.Controls.Add(lblErrors);
            pnlBackground.Controls.Add(btnDontSave);
            pnlBackground.Controls.Add(lvErrors);
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1004, 487, 250, 350);
            pnlBackground.Root = layoutControlGroup1;
            // 
            // lblErrors
            // 
            resources.ApplyResources(lblErrors, "lblErrors");
            lblErrors.Name = "lblErrors";
            lblErrors.StyleController = pnlBackground;
            // 
            // btnDontSave
            // 
            btnDontSave.AutoWidthInLayoutControl = true;
            btnDontSave.DialogResult = DialogResult.No;
            resources.ApplyResources(btnDontSave, "btnDontSave");
            btnDontSave.Name = "btnDontSave";
            btnDontSave.StyleController = pnlBackground;
            // 
            // lvErrors
            // 
            resources.ApplyResources(lvErrors, "lvErrors");
            lvErrors.Name = "lvErrors";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, emptySpaceItem1 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(684, 391);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = lblErrors;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(664, 30);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = lvErrors;
            layoutControlItem2.Location = new System.Drawing.Point(0, 30);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(664, 314);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = btnDontSave;
            layoutControlItem3.Location = new System.Drawing.Point(585, 344);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(79, 27);
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = btnSave;
            layoutControlItem4.Location = new System.Drawing.Point(506, 344);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(79, 27);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 344);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(506, 27);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SaveWithErrorsDialog
            // 
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnDontSave;
            Controls.Add(pnlBackground);
            Name = "SaveWithErrorsDialog";
            ((System.ComponentModel.ISupportInitialize)(pnlBackground)).EndInit();
            pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ResumeLayout(false);

        }
    }
}
