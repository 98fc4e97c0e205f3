using System.Drawing;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Provides extension methods for <see cref="Color"/>.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// Returns a contrast color to the current color.
        /// </summary>
        /// <param name="color">The <see cref="Color"/>.</param>
        /// <returns>A contrast <see cref="Color"/> to the given color.</returns>
        public static Color GetContrastColor(this Color color) {
            // This is a weighted luma on 0-255 with weights 299, 587 and 114 per thousand; for
            // example, pure red gives 76, so the text is white.
            int brightness = ((color.R * 299) + (color.G * 587) + (color.B * 114)) / 1000;

            // A brightness of 128 or more counts as light and gets black text.
            if (brightness < 128) {
                return Color.White;
            }

            return Color.Black;
        }

        /// <summary>
        /// Linearly interpolates between two colors.
        /// </summary>
        /// <param name="color">The starting <see cref="Color"/>.</param>
        /// <param name="to">The destination <see cref="Color"/>.</param>
        /// <param name="amount">An interpolation between the range of two colors.</param>
        /// <returns>A <see cref="Color"/>.</returns>
        /// <remarks>https://stackoverflow.com/questions/34506948/how-do-i-linearly-interpolate-between-colors-in-c</remarks>
        public static Color LinearInterpolate(this Color color, Color to, float amount) {
            // Amount is not clamped: 0 gives the start colour, 1 gives the target, and values
            // outside 0-1 can overflow the byte cast.
            float LinearInterpolate(float value1, float value2) => value1 + (value2 - value1) * amount;

            // Extract the RGB values from the source and target colors.
            float r1 = color.R;
            float g1 = color.G;
            float b1 = color.B;
            float r2 = to.R;
            float g2 = to.G;
            float b2 = to.B;

            // Linearly interpolate the RGB values to find the color that is
            // the requested amount between the target and source colors.
            byte tr = (byte)LinearInterpolate(r1, r2);
            byte tg = (byte)LinearInterpolate(g1, g2);
            byte tb = (byte)LinearInterpolate(b1, b2);

            return Color.FromArgb(tr, tg, tb);
        }
    }
}
