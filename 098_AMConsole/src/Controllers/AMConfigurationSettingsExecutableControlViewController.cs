using System;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Controls;
using AM.Utilities;
using AMConsole.Help;
using AMConsole.Views;
using UIFramework.Controllers;

namespace AMConsole.Controllers
{
    /// <summary>
    /// View controller for Executables
    /// </summary>
    internal class AMConfigurationSettingsExecutableControlViewController : ViewController, IHelpTopicSource
    {
        /// <summary>
        /// Main help ID for this view
        /// </summary>
        private const int HelpIdDefault = 600;

        /// <summary>
        /// Help ID for Trusted Ownership tab
        /// </summary>
        private const int HelpIdTrustedOwnership = 642;

        /// <summary>
        /// Help For Options Tab
        /// </summary>
        private const int HelpIdOptions = 642;

        /// <summary>
        /// Help ID for Validation Tab
        /// </summary>
        private const int HelpIdValidation = 642;

        /// <summary>
        /// Help ID for Application Termination
        /// </summary>
        private const int HelpIdApplicationTermination = 642;

        /// <summary>
        /// Help ID for Time Limits
        /// </summary>
        private const int HelpIdTimeLimits = 642;

        #region Fields

        private readonly Configuration _configurationData;
        private readonly AMNavBarController _parentController;
        private AMConfigurationSettingsExecutableControlView _view;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialisation
        /// </summary>
        public AMConfigurationSettingsExecutableControlViewController(AMNavBarController parentController, Configuration configuration)
        {
            _parentController = parentController;
            _configurationData = configuration;
        }

        #endregion

        #region IHelpTopicSource Members

        string IHelpTopicSource.Topic
        {
            get
            {
                // The topic is formatted with the invariant culture so the ID string, for example
                // "642", does not depend on the user's locale.
                return HelpIdForSelectedTab().ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion
        #region ViewController Implementation

        /// <summary>
        /// Get the view
        /// </summary>
        public override UserControl View
        {
            get { return _view; }
        }
        
        /// <summary>
        /// Automation Name
        /// </summary>
        public override string AutomationName
        {
            get { return "ExeCtrl"; }
        }

        /// <summary>
        /// Create the View
        /// </summary>
        /// <param name="obj">the associated entity</param>
        /// <returns>created view - null if unsuccessful</returns>
        public override object CreateView(object obj)
        {
            // The view is built once and reused; a second call returns the same view and ignores
            // the argument. With no configuration supplied, no view is built and null is returned.
            if (_view == null && _configurationData != null)
            {
                _view = new AMConfigurationSettingsExecutableControlView();

                // All three tabs share the same DefaultRules object, so an edit made on one tab is
                // seen by the other two.
                _view.TrustedOwnershipView.DefaultRules = _configurationData.DefaultRules;
                _view.OptionsView.DefaultRules = _configurationData.DefaultRules;
                _view.ValidationView.DefaultRules = _configurationData.DefaultRules;
                _view.ApplicationTerminationView.ApplicationTerminationSettings = _configurationData.ApplicationTerminationSettings;
                _view.TimeLimitsView.MessageSettings = _configurationData.MessageSettings;
            }

            return _view;
        }

        /// <summary>
        /// Destroy View
        /// </summary>
        public override void DestroyView()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Each time the view is loaded up notify the parent that the current controller view
        /// has changed.
        /// </summary>
        public override void OnLoadView(object sender, EventArgs e)
        {
            _parentController.ControllerChanged(this);

            // The handler is attached on every load. If the view is loaded more than once, help
            // can open several times for one request.
            _view.HelpRequested += ViewHelpRequested;
        }

        /// <summary>
        /// Wire up the commands for the appropriate buttons in the Ribbon
        /// </summary>
        public override void WireRibbon()
        {
            // Nothing to do
        }

        /// <summary>
        /// The resolver reads the topic back through IHelpTopicSource, so the page opened depends
        /// on the tab selected at that moment.
        /// </summary>
        private void ViewHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Generate the context sensitive Help Topic ID that is linked to a help page.
        /// </summary>
        /// <returns></returns>
        private int HelpIdForSelectedTab()
        {
            // Every tab currently maps to 642 and only the fallback differs, at 600. Tabs can get
            // their own pages by changing the constants alone.
            if (_view.SelectedView == AMConfigurationSettingsExecutableControlView.ExecutableControlViewType.TrustedOwnership)
                return HelpIdTrustedOwnership;

            if (_view.SelectedView == AMConfigurationSettingsExecutableControlView.ExecutableControlViewType.Options)
                return HelpIdOptions;

            if (_view.SelectedView == AMConfigurationSettingsExecutableControlView.ExecutableControlViewType.Validation)
                return HelpIdValidation;

            if (_view.SelectedView == AMConfigurationSettingsExecutableControlView.ExecutableControlViewType.ApplicationTermination)
                return HelpIdApplicationTermination;

            if (_view.SelectedView == AMConfigurationSettingsExecutableControlView.ExecutableControlViewType.TimeLimits)
                return HelpIdTimeLimits;

            // The fallback is used when the selected view matches none of the five tabs.
            return HelpIdDefault;
        }

        #endregion
    }
}
