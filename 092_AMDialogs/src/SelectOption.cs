/*
 * Three selection criteria; All is the zero default value.
 */
namespace AM.Dialogs
{
    public enum SelectOption
    {
        All,
        OlderThanDateTime,
        UpToAndIncludingVersion
    }
}
