/*
 * Window states, numbered zero to two from Normal.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    public enum FormWindowViewState
    {
        Normal,
        Minimized,
        Maximized
    }
}
