using System;
using System.Windows.Forms;
using AM;
using AMConsole.Controllers;
using AMConsole.Views;
using UIFramework.Controllers;
using AMConsole.Help;
using System.Globalization;

namespace AMConsole.MessageBoxSettings.Controllers
{
    /// <summary>
    /// Controller for the AM Configurator Message Box view. This is entirely different
    /// to the Message Settings setting. This view is an exception to creating a new
    /// instance of the view, as we want it to be singleton. Switching to a new ribbon
    /// would mean a new view being created, but not for Message Box options.
    /// </summary>
    internal sealed class AMConfigurationSettingsMessageBoxSettingsViewController : ViewController, IHelpTopicSource
    {
        /// <summary>
        /// Same help topic number as the per-feature message settings pages, so both open the same
        /// help page.
        /// </summary>
        private const int HelpIdMessageSettings = 649;
        #region Fields
        private readonly MessageSettings _messageSettings;
        private readonly AMNavBarController _parentController;
        private AMConfigurationSettingsMessageBoxSettingsView _view;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public AMConfigurationSettingsMessageBoxSettingsViewController(AMNavBarController parentController, MessageSettings messageSettings)
        {
            _parentController = parentController;
            _messageSettings = messageSettings;
        }

        #endregion Constructor

        #region ViewController

        /// <summary>
        /// Gets the name for this view for test automation.
        /// </summary>
        public override string AutomationName
        {
            get { return "MessageSettings"; }
        }

        /// <summary>
        /// Create the view.
        /// </summary>
        /// <param name="obj">Child</param>
        /// <returns>The view.</returns>
        public override object CreateView(object obj)
        {
            // This is the reason we want a singleton view.
            // Switch from one ribbon to another and back,
            // reloading each time from the controller would
            // lose unsaved changes.
            if (_view == null && (_messageSettings != null))
            {
                // Built once and kept until DestroyView, so returning to this page shows the same
                // view with any unsaved edits.
                _view = new AMConfigurationSettingsMessageBoxSettingsView();
                // A logo change marks the settings transaction dirty so it is offered for saving.
                _view.LogoChanged += () => _messageSettings.TransactionManager.Dirty = true;
            }

            // Returns null when no message settings were supplied.
            return _view;
        }

        /// <summary>
        /// Destroy the view.
        /// </summary>
        public override void DestroyView()
        {
            if (_view != null)
            {
                // After disposal the next CreateView builds a fresh view, losing unsaved edits.
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Tell parent the view loaded.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event params.</param>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // Informs the parent first so it treats this controller as the active one.
            _parentController.ControllerChanged(this);
            // Subscribes on every load; loading the same view twice would launch help twice per
            // request.
            _view.HelpRequested += ViewHelpRequested;
        }

        /// <summary>
        /// Returns the view as a user control.
        /// </summary>
        public override UserControl View
        {
            get { return _view; }
        }

        /// <summary>
        /// Do nothing - can't show hide anything, every view is the same.
        /// </summary>
        public override void WireRibbon()
        {
        }

        #endregion ViewController

        #region IHelpTopicSource Members

        string IHelpTopicSource.Topic
        {
            get
            {
                // Invariant culture keeps the topic id free of locale-specific digit formatting.
                return HelpIdMessageSettings.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void ViewHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        #endregion
    }
}
