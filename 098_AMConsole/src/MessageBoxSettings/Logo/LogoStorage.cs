using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace AMConsole.MessageBoxSettings.Logo
{
    /// <summary>
    /// Logo storage for settings.
    /// </summary>
    internal sealed class LogoStorage
    {
        #region Fields

        /// <summary>
        /// Extension for logo.
        /// </summary>
        private static string _extension;

        /// <summary>
        /// Reference to instance.
        /// </summary>
        private static LogoStorage _instance;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        private LogoStorage()
        {
        }

        #endregion Constructors

        #region Internal Properties

        /// <summary>
        /// Gets the current instance
        /// </summary>
        internal static LogoStorage Instance
        {
            // Lazily created and not thread safe; two threads could each construct an instance.
            get { return _instance ?? (_instance = new LogoStorage()); }
        }

        /// <summary>
        /// Gets set the logo file name.
        /// </summary>
        internal static string LogoFileName
        {
            // The extension is static and set only by the last image loaded, so before any load
            // this is the name with no extension.
            get { return LogoFileNameNoExt + _extension; }
        }

        /// <summary>
        /// Gets set the logo file name with no extension.
        /// </summary>
        internal static string LogoFileNameNoExt
        {
            get { return "MessageBoxLogo"; }
        }

        /// <summary>
        /// Gets set the image.
        /// </summary>
        internal Image LogoImage { get; private set; }

        /// <summary>
        /// Gets set the memory stream.
        /// </summary>
        internal MemoryStream MemoryStream { get; private set; }

        #endregion Internal Properties

        #region Internal Methods

        internal void LoadImage(byte[] data)
        {
            // Frees the stream behind the previous image before replacing it.
            ResetMemoryStream();

            MemoryStream = new MemoryStream();
            MemoryStream.Write(data, 0, data.Length);
            MemoryStream.Position = 0;

            // Image.FromStream needs its stream kept open for the life of the image, so
            // MemoryStream is kept as a property rather than disposed here.
            Instance.LogoImage = Image.FromStream(MemoryStream);
            // Bmp, gif, jpeg and png set the extension; any other format leaves the previous
            // extension in place.
            SetFileFormat(Instance.LogoImage.RawFormat);
        }

        /// <summary>
        /// Resets logo image and memory stream.
        /// </summary>
        internal void Reset()
        {
            // Disposes the stream before dropping the image that was decoded from it.
            ResetMemoryStream();
            LogoImage = null;
        }

        /// <summary>
        /// Sets the logo as per the file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        internal Image SetLogo(string filePath)
        {
            // The file is copied into memory so the file handle can be closed while the image
            // stays usable.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                ResetMemoryStream();

                MemoryStream = new MemoryStream();
                fileStream.CopyTo(MemoryStream);
                // Rewinds after the copy so decoding reads from the start of the data.
                MemoryStream.Position = 0;

                LogoImage = Image.FromStream(MemoryStream);
                SetFileFormat(Instance.LogoImage.RawFormat);
            }
            return LogoImage;
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// Resets the memory stream.
        /// </summary>
        private void ResetMemoryStream()
        {
            if (MemoryStream != null)
            {
                MemoryStream.Dispose();
                MemoryStream = null;
            }
        }

        /// <summary>
        /// Sets the file format.
        /// </summary>
        /// <param name="imageFormat">The image format.</param>
        private static void SetFileFormat(ImageFormat imageFormat)
        {
            if (imageFormat.Equals(ImageFormat.Bmp))
            {
                _extension = ".bmp";
            }
            else if (imageFormat.Equals(ImageFormat.Gif))
            {
                _extension = ".gif";
            }
            else if (imageFormat.Equals(ImageFormat.Jpeg))
            {
                _extension = ".jpg";
            }
            else if (imageFormat.Equals(ImageFormat.Png))
            {
                _extension = ".png";
            }
        }

        #endregion Private Methods
    }
}
