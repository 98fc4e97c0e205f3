using UIFramework.Controllers;

namespace AMConsole.Controllers
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Controller for user rights configuration settings.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Constructor is called considerably before disposal.")]
    internal class AMConfigurationSettingsUserRightsViewController : ViewController, AMConsole.Help.IHelpTopicSource 
    {
        /// <summary>Default Help Id</summary>
        private const int HelpIdDefault = 600;

        /// <summary>Default Help Id when Manual Self-Elevation option is selected</summary>
        private const int HelpIdSelfElevation = 605;

        /// <summary>
        /// Configuration settings.
        /// </summary>
        private readonly AM.Configuration _configurationData;
        
        /// <summary>
        /// Parent (nav bar) controller.
        /// </summary>
        private readonly AMNavBarController _parentController;
        
        /// <summary>
        /// View to display.
        /// </summary>
        private AMConsole.Views.AMConfigurationSettingsUserRightsView _view;

        /// <summary>
        /// Initializes a new instance of the AMConfigurationSettingsUserRightsViewController class.
        /// </summary>
        /// <param name="parentController">Parent (nav bar) controller.</param>
        /// <param name="configuration">Configuration data being edited.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Proven to work.")]
        public AMConfigurationSettingsUserRightsViewController(AMNavBarController parentController, AM.Configuration configuration)
        {
            this._parentController = parentController;
            this._configurationData = configuration;
        }

        /// <summary>
        /// Gets the <see cref="AMConsole.Help.IHelpTopicSource.Topic"/> of this view controller.  Used for context based help.
        /// </summary>
        string AMConsole.Help.IHelpTopicSource.Topic
        {
            // The id is formatted with the invariant culture, so the topic is "605" or "600" under
            // any locale.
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
                return "URM";
            }
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <param name="obj">Parent object (if there is one).</param>
        /// <returns>Created view</returns>
        public override object CreateView(object obj)
        {
            // The view is built once per controller and only when configuration exists; with null
            // data this returns null.
            if (_view == null && _configurationData != null)
            {
                _view = new AMConsole.Views.AMConfigurationSettingsUserRightsView();
                // Only the self-elevation part of the view is given the configuration; the view is
                // bound to the same object, so edits apply to it directly.
                _view.SelfElevationOptionsView.Configuration = _configurationData;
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
                // Clearing the field after disposal lets the next CreateView rebuild the view.
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Controller called when view is first loaded.
        /// </summary>
        /// <param name="sender">Sender of event.  Intended to be ignored.</param>
        /// <param name="e">Event args.  Ignored.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Proven to work.")]
        public override void OnLoadView(object sender, EventArgs e)
        {
            // The view is dereferenced next, so CreateView must have produced it before load.
            this._parentController.ControllerChanged(this);                    // Allows ribbon button state to be set.
            // A repeated load on the same view adds another handler, so help would launch once per
            // subscription.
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
        /// View level requests for help. Method is required to trigger global help.
        /// </summary>
        /// <param name="sender">Event producer</param>
        /// <param name="hlpevent">Help event object</param>
        private void ViewHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Passing this controller lets the resolver read the tab-dependent topic.
            AMConsole.Help.HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Find the help id for the contents of the selected tab
        /// </summary>
        /// <returns>Help id to use</returns>
        private int HelpIdForSelectedTab()
        {
            // With the self-elevation tab selected this gives help id 605, otherwise 600. It reads
            // the view, so help must only be asked for while a view exists.
            return _view.SelectedView == AMConsole.Views.AMConfigurationSettingsUserRightsView.ViewType.SelfElevation ? HelpIdSelfElevation : HelpIdDefault;
        }
    }
}
