/*
 * Shows a modal list of file validation errors and reports whether the user chose to save. A
 * caller passes the errors to ShowDialog(owner, errors). If the list is empty it answers Yes
 * without opening the window. Otherwise OnLoad calls Render to fill the list view, and the click
 * handlers or OnFormClosing set the shared _userResult that ShowDialog returns once the modal loop
 * ends. When errors exist, Render hides the save prompt and button, leaving a single button that
 * yields No.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;
#endregion


namespace MELRERO.CustomPatch
{
    internal sealed class ConfirmWithErrors: STForm
    {
        private IReadOnlyList<ValidationError> _errors;
        /// <summary>
        /// Starts as None. The save button sets it to Yes, and the other button or any close
        /// without a click sets it to No.
        /// </summary>
        private DialogResult _userResult;

        private IContainer components;
        private ListView lvErrors;
        private STLabel lblSave;
        private ColumnHeader colFile;
        private ColumnHeader colType;
        private ColumnHeader colIssue;
        private ImageList images;
        private STSimpleButton btnSave;
        private STSimpleButton btnDontSave;
        private STLayoutControl pnlErrors;
        private STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcErrors;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        internal ConfirmWithErrors()
        {
            InitializeComponent();
        }

        internal DialogResult UserResult => _userResult;

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Closing without clicking either button would otherwise leave None, so callers would
            // get a value that is neither Yes nor No.
            if (_userResult == DialogResult.None)
                _userResult = DialogResult.No;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer there is no error list to show, so rendering is skipped.
            if (IsActuallyDesignMode())
                return;
            Render();
        }

        internal DialogResult ShowDialog(IWin32Window owner, IReadOnlyList<ValidationError> errors)
        {
            Core.Argument.NotNull(errors, "errors");
            _errors = errors;
            // With no errors the form is never shown, so Render's success row is not reached
            // through this method.
            if (_errors.Count == 0)
                return DialogResult.Yes;
            // The base call's own result is ignored. btnDontSave carries DialogResult.Cancel,
            // which closes the form, but its click handler has already stored No.
            ShowDialog(owner);
            return _userResult;
        }

        private void BtnDontSaveClick(object sender, EventArgs e)
        {
            _userResult = DialogResult.No;
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            _userResult = DialogResult.Yes;
        }

        private void Render()
        {
            // Batches all item changes into one repaint, which EndUpdate at the end releases.
            lvErrors.BeginUpdate();
            if (!IsActuallyDesignMode())
            {
                var colors = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel).Colors;
                lvErrors.ForeColor = colors.GetColor(CommonColors.WindowText);
                lvErrors.BackColor = colors.GetColor(CommonColors.Window);
                lvErrors.Font = STUserLookAndFeel.CreateDefaultFontInstance();
            }
            lvErrors.Items.Clear();
            if (_errors == null || !_errors.AnyFast())
            {
                // Image index 2 is the list entry keyed "OK.bmp" in InitializeComponent. Index 0,
                // used for errors below, is "Critical.bmp".
                var item = new ListViewItem(FormResources.AllFiles, 2);
                item.SubItems.Add(FormResources.Success);
                item.SubItems.Add(FormResources.ValidationPassed);
                lvErrors.Items.Add(item);
            }
            else
            {
                foreach (var error in _errors)
                {
                    var errorText = error.ErrorText;                  
                    var itm = new ListViewItem(error.FileName, 0);
                    itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, FormResources.Error));
                    itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, errorText));
                    lvErrors.Items.Add(itm);
                }
                lcErrors.Text = FormResources.CorrectFileErrors;
                // Save is no longer offered, so the remaining button is relabelled and ends the
                // dialog with No.
                lblSave.Visible = false;
                btnSave.Visible = false;
                btnDontSave.Text = FormResources.HotkeyOkay;
                Text = FormResources.ErrorsInSelection;              
            }
            lvErrors.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image list, so disposing it frees the images.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(ConfirmWithErrors));
            lvErrors = new ListView();
            colFile = new ColumnHeader();
            colType = new ColumnHeader();
            colIssue = new ColumnHeader();
            images = new ImageList(components);
            lblSave = new STLabel();
            pnlErrors = new STLayoutControl();
            btnSave = new STSimpleButton();
            btnDontSave = new STSimpleButton();
            layoutControlGroup1 = new STLayoutControlGroup();
            lcErrors = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)pnlErrors).BeginInit();
            pnlErrors.SuspendLayout();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)lcErrors).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem3).BeginInit();
            ((ISupportInitialize)layoutControlItem4).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            SuspendLayout();
            // lvErrors
            lvErrors.Columns.AddRange(new[] { colFile, colType, colIssue });
            resources.ApplyResources(lvErrors, "lvErrors");
            lvErrors.Name = "lvErrors";
            lvErrors.SmallImageList = images;
            lvErrors.UseCompatibleStateImageBehavior = false;
            lvErrors.View = View.Details;
            // columns
            resources.ApplyResources(colFile, "colFile");
            resources.ApplyResources(colType, "colType");
            resources.ApplyResources(colIssue, "colIssue");
            // images
            images.ImageStream = (ImageListStreamer)resources.GetObject("images.ImageStream");
            images.TransparentColor = Color.Fuchsia;
            images.Images.SetKeyName(0, "Critical.bmp");
            images.Images.SetKeyName(1, "Warning.bmp");
            images.Images.SetKeyName(2, "OK.bmp");
            // lblSave
            resources.ApplyResources(lblSave, "lblSave");
            lblSave.Name = "lblSave";
            lblSave.StyleController = pnlErrors;
            // pnlErrors
            pnlErrors.AllowCustomization = false;
            pnlErrors.Controls.Add(btnSave);
            pnlErrors.Controls.Add(lblSave);
            pnlErrors.Controls.Add(btnDontSave);
            pnlErrors.Controls.Add(lvErrors);
            resources.ApplyResources(pnlErrors, "pnlErrors");
            pnlErrors.Name = "pnlErrors";
            pnlErrors.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1128, 281, 250, 350);
            pnlErrors.Root = layoutControlGroup1;
            // btnSave
            btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.StyleController = pnlErrors;
            btnSave.Click += BtnSaveClick;
            // btnDontSave
            btnDontSave.AutoWidthInLayoutControl = true;
            btnDontSave.CausesValidation = true;
            btnDontSave.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnDontSave, "btnDontSave");
            btnDontSave.Name = "btnDontSave";
            btnDontSave.StyleController = pnlErrors;
            btnDontSave.Click += BtnDontSaveClick;
            // layoutControlGroup1
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                lcErrors, layoutControlItem1, layoutControlItem3, layoutControlItem4, emptySpaceItem1, emptySpaceItem2
            });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new Size(678, 321);
            layoutControlGroup1.TextVisible = false;
            // lcErrors
            lcErrors.Control = lvErrors;
            lcErrors.Location = new Point(0, 0);
            lcErrors.Name = "lcErrors";
            lcErrors.Size = new Size(658, 247);
            resources.ApplyResources(lcErrors, "lcErrors");
            lcErrors.TextLocation = DevExpress.Utils.Locations.Top;
            lcErrors.TextSize = new Size(380, 13);
            // layoutControlItem1
            layoutControlItem1.Control = lblSave;
            layoutControlItem1.Location = new Point(0, 247);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(658, 17);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // layoutControlItem3
            layoutControlItem3.Control = btnDontSave;
            layoutControlItem3.Location = new Point(579, 274);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new Size(79, 27);
            layoutControlItem3.TextSize = new Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // layoutControlItem4
            layoutControlItem4.Control = btnSave;
            layoutControlItem4.Location = new Point(500, 274);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new Size(79, 27);
            layoutControlItem4.TextSize = new Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // emptySpaceItem1
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 274);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(500, 27);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // emptySpaceItem2
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(0, 264);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(658, 10);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // ConfirmWithErrors
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnDontSave;
            Controls.Add(pnlErrors);
            Name = "ConfirmWithErrors";
            ((ISupportInitialize)pnlErrors).EndInit();
            pnlErrors.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)lcErrors).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem3).EndInit();
            ((ISupportInitialize)layoutControlItem4).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ResumeLayout(false);
        }
    }
}
