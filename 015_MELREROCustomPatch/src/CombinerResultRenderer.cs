/*
 * A WinForms control that lists one file's validation results in a three-column details view:
 * file, type and issue. SetResources applies the active skin's colours, the default font and three
 * glyphs to the image list. RenderResults reads those glyphs by index, writing one row per
 * validation error, or a single success row when there are none.
 */
#pragma warning disable 1591

namespace MELRERO.CustomPatch
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using MELRERO.CustomPatch.Data;
    using MELRERO.UI.UserControls;
    using System.Collections.Generic;

    internal sealed class CombinerResultRenderer : STUserControl
    {
    #region FactoryGenerated
        private IContainer components;
        private ListView lvErrors;
        private ColumnHeader colFile;
        private ColumnHeader colType;
        private ColumnHeader colIssue;
        private ImageList images;
        #endregion

        public CombinerResultRenderer()
        {
            InitializeComponent();
        }

        #region Protected Methods
        protected override void SetResources()
        {
            Skin s = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
            SkinColors clrs = s.Colors;
            lvErrors.ForeColor = clrs.GetColor(CommonColors.WindowText);
            lvErrors.BackColor = clrs.GetColor(CommonColors.Window);
            lvErrors.Font = STUserLookAndFeel.CreateDefaultFontInstance();
            var sz = STUserLookAndFeel.DefaultGlyphSize;
            images.ImageSize = sz;
            // The order of these Add calls fixes the image indexes: 0 is the red warning, 1 the
            // yellow warning and 2 the green check. RenderResults relies on indexes 0 and 2.
            images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.WarningRed, sz));
            images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.WarningYellow, sz));
            images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.CheckGreen, sz));
        }
        #endregion

        #region Internal Methods
        internal void Clear()
        {
            lvErrors.Items.Clear();
        }

        internal void RenderResults(IEnumerable<ValidationError> validationErrors, string fileName)
        {
            // Clearing first makes each call replace the earlier results instead of appending to
            // them.
            Clear();
            foreach (var ve in validationErrors)
            {
                // Every error row repeats the same fileName and uses the red glyph at index 0.
                ListViewItem lvi = new ListViewItem(fileName, 0);
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, FormResources.Error));
                lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ve.ErrorText));
                lvErrors.Items.Add(lvi);
            }
            // Because Clear ran first, the count is zero only when the sequence was empty. For
            // example, an empty list yields exactly one success row with the green glyph at index
            // 2.
            if (lvErrors.Items.Count == 0)
            {
                ListViewItem lvi = new ListViewItem(fileName, 2);
                lvi.SubItems.Add(FormResources.Success);
                lvi.SubItems.Add(FormResources.ValidationPassed);
                lvErrors.Items.Add(lvi);
            }
        }
        #endregion

        #region Factory-Generated
        protected override void Dispose(bool disposing)
        {
            // The image list was created with components as its container, so disposing components
            // also releases it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CombinerResultRenderer));
            this.lvErrors = new System.Windows.Forms.ListView();
            this.colFile = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colIssue = new System.Windows.Forms.ColumnHeader();
            this.images = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // lvErrors
            // 
            this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFile,
            this.colType,
            this.colIssue});
            resources.ApplyResources(this.lvErrors, "lvErrors");
            this.lvErrors.HideSelection = false;
            this.lvErrors.Name = "lvErrors";
            this.lvErrors.SmallImageList = this.images;
            this.lvErrors.TabStop = false;
            this.lvErrors.UseCompatibleStateImageBehavior = false;
            this.lvErrors.View = System.Windows.Forms.View.Details;
            // 
            // colFile
            // 
            resources.ApplyResources(this.colFile, "colFile");
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // colIssue
            // 
            resources.ApplyResources(this.colIssue, "colIssue");
            // 
            // images
            // 
            this.images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.images, "images");
            // 
            // CombinerResultRenderer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvErrors);
            this.Name = "CombinerResultRenderer";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
