/*
 * Makes a fixed 24×24 button: construction pins its minimum, maximum and current size. SetImage
 * later turns it into a light, unfocusable icon button that shows the SVG at
 * STUserLookAndFeel.DefaultGlyphSize with no colorization.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STHelpButton : SimpleButton
    {

        public STHelpButton()
        {
            InitializeComponent();
        }

        public void SetImage(SvgImage image)
        {
            PaintStyle = PaintStyles.Light;
            ImageLocation = ImageLocation.MiddleCenter;
            ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            ImageOptions.SvgImage = image;
            ImageOptions.SvgImageColorizationMode = SvgImageColorizationMode.None;
            AllowFocus = false;
            // The value has to stay 24×24 because InitializeComponent already capped MaximumSize
            // at that size.
            Size = MinimumSize = new System.Drawing.Size(24, 24);
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            MaximumSize = Size = MinimumSize = new System.Drawing.Size(24, 24);
            ResumeLayout(false);
        }
    }
}
