using System.Windows.Forms;
using DevExpress.Utils.Animation;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using MELRERO.Core;
using System.Globalization;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A simple button control.
    /// </summary>
    [ToolboxItem(true)]
    public sealed class STSimpleButton : SimpleButton
    {
        /// <summary>
        /// The caption as it was before underline markup was added; held so repeated calls do not
        /// nest the underline tags.
        /// </summary>
        private string _text;

        #region Methods

        /// <summary>
        /// Applies the flat button style.
        /// </summary>
        public void ApplyFlatButtonStyle()
        {
            PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            Appearance.ForeColor = STUserLookAndFeel.HyperlinkTextColor;
            AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            // Only the first call captures the caption; later calls reuse it, so wrapping "Save"
            // always gives "<u>Save</u>".
            if (_text == null)
            {
                _text = Text;
            }
            // HTML drawing must be enabled for the underline tag to render instead of showing as
            // literal text.
            Text = string.Format(CultureInfo.InvariantCulture, "<u>{0}</u>", _text);
        }

        /// <summary>
        /// Applies the success button style.
        /// </summary>
        public void ApplySuccessButtonStyle()
        {
            Appearance.BackColor = STUserLookAndFeel.SuccessBackColor;
        }
        #endregion

        #region Extension Methods

        /// <summary>
        /// Allows to set the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <remarks>This operation will default to <see cref="ImageLocation.MiddleLeft" />.</remarks>
        public void SetImage(DevExpress.Utils.Svg.SvgImage image)
        {
            // Uses 16 pixels as the default square size.
            SetImage(image, 16, ImageLocation.MiddleLeft);

        }

        /// <summary>
        /// Allows to set the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="squareDimension">The square dimension to apply to the svg image.</param>
        /// <remarks>This operation will default to <see cref="ImageLocation.MiddleLeft" />.</remarks>
        public void SetImage(DevExpress.Utils.Svg.SvgImage image,
                             int squareDimension)
        {
            SetImage(image, squareDimension, ImageLocation.MiddleLeft);

        }

        /// <summary>
        /// Allows to set the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="squareDimension">The square dimension to apply to the svg image.</param>
        /// <param name="location">The location.</param>
        /// <exception cref="System.ArgumentException">Thrown when <paramref name="squareDimension" /> is not positive.</exception>
        public void SetImage(DevExpress.Utils.Svg.SvgImage image,
                             int squareDimension,
                             ImageLocation location)
        {
            Argument.Positive(squareDimension, nameof(squareDimension));
            // Clears any bitmap image so it cannot compete with the SVG image.
            Image = null;
            // A button with no caption centres its image; otherwise the requested location is
            // used.
            ImageLocation = string.IsNullOrEmpty(Text) ? ImageLocation.MiddleCenter : location;
            // Width and height are both set to squareDimension, so 24 gives a 24 by 24 image.
            ImageOptions.SvgImageSize = new System.Drawing.Size((int)squareDimension, (int)squareDimension);
            ImageOptions.SvgImage = image;
            ImageOptions.SvgImageColorizationMode = STUserLookAndFeel.SvgImageColorizationMode;
        }


        #endregion
    }
}
