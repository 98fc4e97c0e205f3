/*
 * NotSet is the zero default, so an unassigned result reads as NotSet.
 */
namespace AM.Dialogs
{
    public enum StringValidationError
    {
        NotSet,
        FailedRegularExpressionValidation,
        DuplicateEntryFound,
        WildcardsNotPermitted,
        FileDoesNotExist,
        NotSupportedSelfElevationFile,
        NotSupportedURMFile
    }
}
