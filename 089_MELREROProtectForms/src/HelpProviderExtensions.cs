using System.Globalization;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Methods to provide integration for <see cref="HelpProviderPresenter"/> with
    /// <see cref="HelpProvider"/>.
    /// </summary>
    public static class HelpProviderExtensions
    {
        /// <summary>
        /// Registers a <see cref="HelpProvider"/> to the given form and sets the
        /// <see cref="HelpNavigator"/> to <see cref="HelpNavigator.TopicId"/>.
        /// </summary>
        /// <param name="provider">The help provider to register.</param>
        /// <param name="form">The form to register.</param>
        /// <param name="helpId">The mapped topic id.</param>
        public static void Register(this HelpProvider provider, STForm form, int helpId)
        {
            // Both arguments are checked before the provider is touched, so a null leaves it
            // unchanged.
            Argument.NotNull(provider, "provider");
            Argument.NotNull(form, "form");

            // The help file path must be set as the namespace before binding, or the topic keyword
            // has no file to look in.
            provider.ConfigureSource();
            provider.Bind(form, helpId);
        }

        /// <summary>
        /// Sets up binding for F1 help support for a given form.
        /// </summary>
        /// <param name="provider">The help provider to bind with.</param>
        /// <param name="form">The form to configure.</param>
        /// <param name="helpId">The mapped help id.</param>
        internal static void Bind(this HelpProvider provider, STForm form, int helpId)
        {
            // The form keeps its own help id through SetHelpId as well as through the provider
            // keyword.
            form.SetHelpId(helpId);
            provider.SetHelpNavigator(form, HelpNavigator.TopicId);
            provider.SetHelpKeyword(form, helpId.ToString(CultureInfo.InvariantCulture));
            // Turning ShowHelp off keeps HelpProvider from handling F1 itself and leaves the topic
            // id and keyword in place for other code to read.
            provider.SetShowHelp(form, false);
        }

        /// <summary>
        /// Unlike the form overload, this sets no help id on the control and does not set the help
        /// file path.
        /// </summary>
        internal static void Bind(this HelpProvider provider, Control control, int helpId)
        {
            provider.SetHelpNavigator(control, HelpNavigator.TopicId);
            provider.SetHelpKeyword(control, helpId.ToString(CultureInfo.InvariantCulture));
            provider.SetShowHelp(control, false);
        }

        /// <summary>
        /// The path is read when this is called, so a later change of help file needs this called
        /// again.
        /// </summary>
        internal static void ConfigureSource(this HelpProvider provider)
        {
            provider.HelpNamespace = PropertiesController.HelpFilePath;
        }
    }
}
