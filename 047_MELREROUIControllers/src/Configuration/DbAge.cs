/*
 * Three internal age grades, numbered from Good at zero.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    internal enum DbAge
    {
        Good,
        NeedsUpdate,
        TooOldForUpdate
    }
}
