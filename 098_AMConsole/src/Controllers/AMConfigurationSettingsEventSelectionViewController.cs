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
    internal sealed class AMConfigurationSettingsEventSelectionViewController : ViewController, AMConsole.Help.IHelpTopicSource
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
        private AMConsole.Views.AMConfigurationSettingsEventSelectionView _view;

        private readonly Common.Auditing.EventDefinitionDictionary eventDefinitions;

        /// <summary>
        /// Initializes a new instance of the AMConfigurationSettingsEventSelectionViewController class.
        /// </summary>
        /// <param name="parentController">Parent (nav bar) controller.</param>
        /// <param name="configuration">Configuration to be edited.</param>
        [SuppressMessage(
            "Microsoft.Usage", 
            "CA2214:DoNotCallOverridableMethodsInConstructors", 
            Justification = "Proven to work.")]
        public AMConfigurationSettingsEventSelectionViewController(AMNavBarController parentController, Common.Auditing.Configuration configuration)
        {
            this._parentController = parentController;
            this._configurationData = configuration;
            // Event definitions are fetched once when the controller is built and reused by every
            // view this controller creates.
            this.eventDefinitions = AppControl.EventDefinitions.AppControlEventDefinitions.GetEventDefinitions();
        }

        /// <summary>
        /// Gets nav bar item automation name.
        /// </summary>
        public override string AutomationName
        {
            get
            {
                return "Event Selection";
            }
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="obj">Parent object (if there is one).</param>
        /// <returns>Created view</returns>
        public override object CreateView(object obj)
        {
            // The view is created once; when the configuration is null no view is made and null is
            // returned, so later members that touch the view depend on data having been passed in.
            if (_view == null && _configurationData != null)
            {
                // The definitions must be handed to the view's constructor, before the settings
                // are assigned on the next line.
                _view = new AMConsole.Views.AMConfigurationSettingsEventSelectionView(eventDefinitions);
                // The view receives the configuration object itself, so changes in the view apply
                // to the data being edited.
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
                // After disposal the field is cleared so a later CreateView rebuilds the view
                // rather than returning a disposed control.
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
            // The parent is told about this controller before help is wired, and the view is
            // dereferenced here, so CreateView must have produced a view first.
            this._parentController.ControllerChanged(this);                    // Allows ribbon button state to be set.
            // A second load of the same view without DestroyView would add a second handler and
            // launch help twice.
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
            get { return HelpIdForSelectedTab().ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Find the help id for the contents of the selected tab
        /// </summary>
        /// <returns>Help id to use</returns>
        private int HelpIdForSelectedTab()
        {
            // No tab changes the topic here; the page always reports help id 644.
            return HelpIdDefault;
        }

        /// <summary>
        /// View level requests for help. Method is required to trigger global help.
        /// </summary>
        /// <param name="sender">Event producer</param>
        /// <param name="hlpevent">Help event object</param>
        private void ViewHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // The resolver is given this controller so it can ask for the topic.
            AMConsole.Help.HelpLinkResolver.Launch(this);
        }
    }
}
