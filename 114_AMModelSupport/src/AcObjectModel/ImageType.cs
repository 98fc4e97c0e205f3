namespace AcObjectModel
{
    /// <summary>
    /// The format of an image held as base64 text, such as the message logo.
    /// </summary>
    public enum ImageType
    {
        Png,
        Jpeg,
        Bmp,
        Gif,
    }
}
