using AM.Language;

namespace AM.Dialogs
{
    /// <summary>
    /// The message shown for each way a typed file, folder or URM entry can fail validation.
    /// </summary>
    public static class StringValidationErrorText
    {
        /// <summary>
        /// The text for the error; NotSet (no error) gives an empty string.
        /// </summary>
        public static string GetError(StringValidationError error)
        {
            switch (error)
            {
                case StringValidationError.FailedRegularExpressionValidation:
                    return Phrase.RxParseErrorInvalidInput;
                case StringValidationError.DuplicateEntryFound:
                    return Phrase.DuplicateFileText;
                case StringValidationError.WildcardsNotPermitted:
                    return Phrase.WildcardsNotPermittedError;
                case StringValidationError.FileDoesNotExist:
                    return Phrase.FileDoesNotExistText;
                case StringValidationError.NotSupportedSelfElevationFile:
                    return Phrase.SelfElevationFileTypeNotSupportedError;
                case StringValidationError.NotSupportedURMFile:
                    return Phrase.URMExecutableFilesNotSupportedError;
                default:
                    return string.Empty;
            }
        }
    }
}
