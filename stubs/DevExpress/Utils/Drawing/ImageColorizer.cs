// Stand-in for the DevExpress library (DevExpress.Utils.Drawing.ImageColorizer), written from the callers.
// Builds image attributes that paint a glyph in one colour, keeping its transparency.
using System.Drawing;
using System.Drawing.Imaging;

namespace DevExpress.Utils.Drawing
{
    public static class ImageColorizer
    {
        /// <summary>Attributes that draw every pixel of an image in the colour, with the pixel's own alpha scaled by the colour's alpha.</summary>
        public static ImageAttributes GetColoredAttributes(Color color)
        {
            var matrix = new ColorMatrix(new[]
            {
                new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, color.A / 255f, 0 },
                new float[] { color.R / 255f, color.G / 255f, color.B / 255f, 0, 1 },
            });
            var attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix);
            return attributes;
        }
    }
}
