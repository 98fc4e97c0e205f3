/*
 * Help sources. PropertiesController stores them as registry integers and falls back to Web.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    public enum HelpSource
    {
        Local = 0,
        Web = 1,
        MicrosoftHelpViewer = 2
    }
}
