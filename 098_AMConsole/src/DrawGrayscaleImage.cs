using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.Utils.Drawing;

namespace AMConsole
{
    public static class DrawGrayscaleImage
    {
        /// <summary>
        /// One shared ImageAttributes is used for every call, so calls from more than one thread at
        /// once are not supported.
        /// </summary>
        private static readonly ImageAttributes attr = new ImageAttributes();

        // Define a colour matrix that greyscales the image the way the human brain sees it. Pure luminance grayscaling
        private static readonly ColorMatrix grayscaleMatrix = new ColorMatrix(new float[][]
        {
            new float[] {.299f, .299f, .299f, 0, 0},
            new float[] {.587f,.587f, .587f, 0, 0},
            new float[] {.114f, .114f, .114f, 0, 0},
            new float[] {0, 0, 0, 1, 0, 0},
            new float[] {0, 0, 0, 0, 1, 0},
            new float[] {0, 0, 0, 0, 0, 1}
        });

        public static void Draw(GraphicsCache graphics, Image image, int positionX, int positionY)
        {
            if (graphics == null || image == null)
            {
                return;
            }

            // The greyscale copy is disposed once drawn; it is drawn at the source image's own
            // pixel size.
            using (Image img = GetGreyscaleImage(image))
            {
                graphics.DrawImage(img, new Rectangle(positionX, positionY, image.Width, image.Height));
            }
        }

        /// <summary>
        /// Returns a new bitmap that the caller owns and must dispose. Null input gives null.
        /// </summary>
        public static Image GetGreyscaleImage(Image image)
        {
            if (image == null)
            {
                return null;
            }

            //create a copy of the original bitmap
            Bitmap newBitmap = null;
            // If drawing fails the partly made bitmap is disposed before the error is rethrown, so
            // no GDI handle is left behind.
            try
            {
                newBitmap = new Bitmap(image);

                using (Graphics g = Graphics.FromImage(newBitmap))
                {
                    //set the color matrix attribute
                    attr.SetColorMatrix(grayscaleMatrix);

                    //draw the original image on the new image using the grayscale color matrix
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height),
                                0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
                }

                return newBitmap;
            }
            catch
            {
                newBitmap?.Dispose();
                throw;
            }
        }
    }
}
