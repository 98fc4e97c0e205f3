using UIFramework.Controllers;

namespace AMConsole.Controllers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Controller for configuration-auditing-events.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design", 
        "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", 
        Justification = "Constructor is called considerably before disposal.")]
    internal class AMConfigurationSettingsEventsViewController : ViewController, AMConsole.Help.IHelpTopicSource 
    {
        /// <summary>Default Help Id</summary>
        private const int HelpIdDefault = 644;

        /// <summary>
        /// Configuration data being edited.
        /// </summary>
        private readonly Common.Auditing.Configuration _configurationData;
        
        /// <summary>
        /// Parent (nav bar) controller.
        /// </summary>
        private readonly AMNavBarController _parentController;
        
        /// <summary>
        /// View to edit the configuration data.
        /// </summary>
        private AMConsole.Views.AMConfigurationSettingsEventsView _view;

        /// <summary>
        /// Initializes a new instance of the AMConfigurationSettingsEventsViewController class.
        /// </summary>
        /// <param name="parentController">Parent (nav bar) controller.</param>
        /// <param name="configuration">Configuration to be edited.</param>
        [SuppressMessage(
            "Microsoft.Usage", 
            "CA2214:DoNotCallOverridableMethodsInConstructors", 
            Justification = "Proven to work.")]
        public AMConfigurationSettingsEventsViewController(AMNavBarController parentController, Common.Auditing.Configuration configuration)
        {
            this._parentController = parentController;
            this._configurationData = configuration;
        }

        /// <summary>
        /// Gets the <see cref="AMConsole.Help.IHelpTopicSource.Topic"/> of this view controller.  Used for context based help.
        /// </summary>
        string AMConsole.Help.IHelpTopicSource.Topic
        {
            // Invariant culture keeps the topic text as plain digits, such as "644", under any
            // locale.
            get { return HelpIdForSelectedTab().ToString(CultureInfo.InvariantCulture); }
        }
        /// <summary>
        /// Gets the view associated with its respective view controller.
        /// </summary>
        public override System.Windows.Forms.UserControl View
        {
            get
            {
                return _view;
            }
        }

        /// <summary>
        /// Gets nav bar item automation name.
        /// </summary>
        public override string AutomationName
        {
            get
            {
                return "Events";
            }
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="obj">Parent object (if there is one).</param>
        /// <returns>Created view</returns>
        public override object CreateView(object obj)
        {
            // Only one view is created per controller, and only when configuration data exists;
            // otherwise null is returned.
            if (_view == null && _configurationData != null)
            {
                _view = new AMConsole.Views.AMConfigurationSettingsEventsView();
                // The view edits the passed configuration object directly.
                _view.AuditingSettings = _configurationData;
            }

            return _view;
        }

        /// <summary>
        /// Destroys the view. All pointers to the view and any child components contained within it should be released to allow garbage collection to take place.
        /// </summary>
        public override void DestroyView()
        {
            if (_view != null)
            {
                // Clearing the field after disposal lets CreateView build a new view next time.
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Controller called when view is first loaded.
        /// </summary>
        /// <param name="sender">Sender of event.  Intended to be ignored.</param>
        /// <param name="e">Event args.  Ignored.</param>
        [SuppressMessage(
            "Microsoft.Usage", 
            "CA2214:DoNotCallOverridableMethodsInConstructors", 
            Justification = "Proven to work.")]
        public override void OnLoadView(object sender, EventArgs e)
        {
            // The view is used right after this call, so it must have been created before load.
            this._parentController.ControllerChanged(this);                    // Allows ribbon button state to be set.
            // Reloading without destroying the view would subscribe this handler again and open
            // help more than once.
            _view.HelpRequested += this.ViewHelpRequested;
        }

        /// <summary>
        /// Wires up the controller to the ribbon. Currently, the ribbon is static and a singleton, so this could be performed upon load but the load occurs much earlier than the controller gets created. However, once when there are multiple windows and ribbons, the controller will be aware of which form/ribbon is active and for acting upon the correct objects.
        /// </summary>
        public override void WireRibbon()
        {
            // No action required.
        }

        /// <summary>
        /// Controller called when view is about to be left. (ie. Another item on the navbar has been selected)
        /// </summary>
        /// <returns>True to allow user to leave the view, false otherwise.</returns>
        public override bool OnLeaveView()
        {
            // Navigation away is blocked while the local log file name fails validation; a false
            // result keeps the user on this page. The view must exist, or this throws.
            return _view.ValidateLocalFileLogName();
        }

        /// <summary>
        /// View level requests for help. Method is required to trigger global help.
        /// </summary>
        /// <param name="sender">Event producer</param>
        /// <param name="hlpevent">Help event object</param>
        private void ViewHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AMConsole.Help.HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Find the help id for the contents of the selected tab
        /// </summary>
        /// <returns>Help id to use</returns>
        private int HelpIdForSelectedTab()
        {
            // This page always maps to help id 644, whatever is shown.
            return HelpIdDefault;
        }
    }
}
