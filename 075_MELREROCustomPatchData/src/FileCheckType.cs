namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// The type of the FileCheck.
    /// </summary>
    public enum FileCheckType
    {
        /// <summary>
        /// This type means that the file found must have an equal or greater version number.
        /// </summary>
        GreaterThanIfExists,

        /// <summary>
        /// The file must exist.
        /// </summary>
        MustExist,
        NotExists,
    }
}
