/*
 * Configures the shared message settings page for the executable control feature. It supplies the
 * banner image and title, and the feature value that decides which message box types the page
 * lists. Construction, view lifetime and help all come from BaseMessageSettingsController.
 */
using System.Drawing;
using AM;
using AMConsole.Controllers;
using AMConsole.Properties;

namespace AMConsole.MessageBoxSettings.Controllers
{
    internal sealed class ExecutableControlMessageSettingsController : BaseMessageSettingsController
    {
        internal ExecutableControlMessageSettingsController(AMNavBarController parent, MessageSettings messageSettings)
            : base (parent, messageSettings)
        {
        }

        /// <summary>
        /// Gets the name for this view for test automation.
        /// </summary>
        public override string AutomationName
        {
            // The test automation name differs from the privilege management page, so the two
            // pages can be told apart.
            get { return "ExeCtrlMsgSettings"; }
        }

        protected override Image ViewBannerImage
        {
            get { return Resources.Active_ExecutableControl_48; }
        }

        protected override string ViewBannerTitle
        {
            get { return Resources.MessageSettingsExecutableControlTitle; }
        }

        protected override MessageBoxes.Feature CurrentFeature
        {
            get { return MessageBoxes.Feature.ExecutableControl; }
        }
    }
}
