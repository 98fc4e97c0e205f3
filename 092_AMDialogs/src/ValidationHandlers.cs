/*
 * Declares two validation delegates, each returning a StringValidationError for one input string.
 */
namespace AM.Dialogs
{
    public delegate StringValidationError SelfElevationValidationHandler(string file, SupportedSelfElevationItemCollection supportedSelfElevationItems);

    public delegate StringValidationError ValidationHandler(string input, int indexOfItem);
}
