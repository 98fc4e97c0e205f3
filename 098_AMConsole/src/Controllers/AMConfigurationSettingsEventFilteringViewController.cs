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
    internal sealed class AMConfigurationSettingsEventFilteringViewController : ViewController, AMConsole.Help.IHelpTopicSource
    {
        /// <summary>Default Help Id</summary>
        private const int HelpIdDefault = 644;

        /// <summary>
        /// Configuration data being edited.
        /// </summary>
        private readonly AM.Configuration _configurationData;
        
        /// <summary>
        /// Parent (nav bar) controller.
        /// </summary>
        private readonly AMNavBarController _parentController;
        
        /// <summary>
        /// View to edit the configuration data.
        /// </summary>
        private AMConsole.Views.AMConfigurationSettingsEventFilteringView _view;

        /// <summary>
        /// Initializes a new instance of the AMConfigurationSettingsEventFilteringViewController class.
        /// </summary>
        /// <param name="parentController">Parent (nav bar) controller.</param>
        /// <param name="configuration">Configuration to be edited.</param>
        [SuppressMessage(
            "Microsoft.Usage", 
            "CA2214:DoNotCallOverridableMethodsInConstructors", 
            Justification = "Proven to work.")]
        public AMConfigurationSettingsEventFilteringViewController(AMNavBarController parentController, AM.Configuration configuration)
        {
            this._parentController = parentController;
            this._configurationData = configuration;
        }

        /// <summary>
        /// Gets nav bar item automation name.
        /// </summary>
        public override string AutomationName
        {
            get
            {
                return "Event Filtering";
            }
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="obj">Parent object (if there is one).</param>
        /// <returns>Created view</returns>
        public override object CreateView(object obj)
        {
            // A view is built only once per controller and only when configuration data was
            // supplied; with null data this returns null and the view stays unset.
            if (_view == null && _configurationData != null)
            {
                _view = new AMConsole.Views.AMConfigurationSettingsEventFilteringView();
                // The view is bound to the filtering settings object itself, so edits made in the
                // view land in the configuration being edited.
                _view.EventFilteringSettings = _configurationData.AuditEventFilteringSettings;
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
                // Disposing and clearing the field lets the next CreateView build a fresh view
                // instead of handing back a disposed control.
                _view.Dispose();
                _view = null;
            }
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
            // This runs before the help handler is attached and dereferences the view, so the view
            // must already exist from CreateView.
            this._parentController.ControllerChanged(this);                    // Allows ribbon button state to be set.
            // Each load adds another subscription; if the same view were loaded twice without
            // being destroyed, help would launch once per subscription.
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
        /// Gets the <see cref="AMConsole.Help.IHelpTopicSource.Topic"/> of this view controller.  Used for context based help.
        /// </summary>
        string AMConsole.Help.IHelpTopicSource.Topic
        {
            // The topic is formatted with the invariant culture so the id text is the same digits,
            // such as "644", under any user locale.
            get { return HelpIdForSelectedTab().ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Find the help id for the contents of the selected tab
        /// </summary>
        /// <returns>Help id to use</returns>
        private int HelpIdForSelectedTab()
        {
            // Every state of this page maps to the same help id, 644, which is also shared by the
            // other auditing pages.
            return HelpIdDefault;
        }

        /// <summary>
        /// View level requests for help. Method is required to trigger global help.
        /// </summary>
        /// <param name="sender">Event producer</param>
        /// <param name="hlpevent">Help event object</param>
        private void ViewHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // The controller passes itself so the resolver can read the help topic through the
            // interface.
            AMConsole.Help.HelpLinkResolver.Launch(this);
        }
    }
}
