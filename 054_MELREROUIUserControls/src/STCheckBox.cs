using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MELRERO.Core;
using MELRERO.UI.BrandingResources;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STCheckBox : CheckEdit
    {
        /// <summary>
        /// The check box role and the borderless look are set in the designer too; the auto-size
        /// and colourful check style are applied only at runtime.
        /// </summary>
        public STCheckBox()
        {
            //
            // get an early exit flag on the possibility we are in the designer
            var designMode = ControlExtensions.IsActuallyDesignMode();

            //
            // some defaults in the designer and at runtime
            AutoSizeInLayoutControl = true;
            AccessibleRole = AccessibleRole.CheckButton;

            //
            // setup the control appearance
            BorderStyle = BorderStyles.NoBorder;

            //
            // define properties at runtime
            if (designMode == false)
            {
                Properties.AutoHeight = Properties.AutoWidth = true;
                Properties.BorderStyle = BorderStyles.NoBorder;
                Properties.CheckBoxOptions.Style = CheckBoxStyle.SvgColorful6;
            }
        }

        /// <summary>
        /// Shows the image inline before the text by switching the caption to HTML drawing, then
        /// widens MinimumSize so the image and the text both fit.
        /// </summary>
        public void SetImage(SvgImage image)
        {
            //
            // validate input
            Argument.NotNull(image, "image");

            //
            // get a unique string for the image
            var name = image.GetHashCode().ToString(CultureInfo.InvariantCulture);

            //
            // ensure we have some storage
            if (Properties.HtmlImages == null)
                Properties.HtmlImages = new SvgImageCollection();

            //
            // add our image
            var htmlImages = (SvgImageCollection)Properties.HtmlImages;
            htmlImages.Add(name, image);

            //
            // apply image at edit
            Properties.AutoHeight = Properties.AutoWidth = false;
            Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            Properties.AllowHtmlDraw = DefaultBoolean.True;

            //
            // get the current text and strip all convention formatting
            var text = DevExpress.Utils.Text.StringPainter.Default.RemoveFormat(Text).Trim();
            Text = string.Format(CultureInfo.InvariantCulture, "<image={0}> {1}", name, text);

            using (var graphics = CreateGraphics())
            {
                using (var cache = new GraphicsCache(graphics))
                {
                    // Ampersands are removed before measuring because they mark mnemonics and are
                    // not drawn.
                    var textSize = STLabel.CalculateSize(cache, Font, text.Replace("&", string.Empty).Trim());
                    // For example, a 16 px image, 80 px text and margins of 3 and 3 give a minimum
                    // width of 16 + 80 + 3 + 3 + 12 = 114.
                    MinimumSize = new System.Drawing.Size(htmlImages.ScaledImageSize.Width + textSize.Width + Margin.Left + Margin.Right + 12, textSize.Height);
                }
            }
        }
    }
}
