namespace AcObjectModel
{
    /// <summary>
    /// The hash used for file signatures.
    /// </summary>
    public enum HashAlgorithm
    {
        Sha1,
        Sha256,
        Adler32,
    }
}
