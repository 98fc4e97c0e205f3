/*
 * Base controller for the per-feature message settings pages. CreateView builds a
 * FeatureMessageSettingsView once, fills its banner and settings control from the three abstract
 * members a subclass supplies, and keeps reusing it until DestroyView. OnLoadView then tells the
 * parent controller which page is active and hooks F1 help. Help opens topic "649" through this
 * controller acting as IHelpTopicSource.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AM;
using AMConsole.Controllers;
using AMConsole.MessageBoxSettings.Views;
using UIFramework.Controllers;
using AMConsole.Help;
using System.Globalization;

namespace AMConsole.MessageBoxSettings.Controllers
{
    internal abstract class BaseMessageSettingsController : ViewController, IHelpTopicSource
    {
        private const int HelpIdMessageSettings = 649;

        #region Fields

        private readonly MessageSettings _messageSettings;
        private readonly AMNavBarController _parentController;
        private FeatureMessageSettingsView _view;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        internal BaseMessageSettingsController(AMNavBarController parentController, MessageSettings messageSettings)
        {
            _parentController = parentController;
            _messageSettings = messageSettings;
        }

        #endregion Constructor

        #region ViewController

        /// <summary>
        /// Create the view.
        /// </summary>
        /// <param name="obj">Child</param>
        /// <returns>The view.</returns>
        public override object CreateView(object obj)
        {
            // The view is built once and then returned unchanged on later calls. If
            // messageSettings is null, no view is built and null is returned.
            if (_view == null && (_messageSettings != null))
            {
                _view = new FeatureMessageSettingsView();
                // The settings and feature must be set before LoadView, because LoadView lists the
                // message box types for CurrentFeature. Its first selection then builds a settings
                // control from MessageSettings.
                _view.ViewBanner.Title = ViewBannerTitle;
                _view.ViewBanner.LeftImage = ViewBannerImage;
                _view.MessageBoxSettingsControl.MessageSettings = _messageSettings;
                _view.MessageBoxSettingsControl.CurrentFeature = CurrentFeature;
                _view.MessageBoxSettingsControl.LoadView();
            }
            return _view;
        }

        /// <summary>
        /// Destroy the view.
        /// </summary>
        public override void DestroyView()
        {
            if (_view != null)
            {
                // Clearing the field lets the next CreateView build a new view rather than return
                // a disposed one.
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
            // This relies on CreateView having already set _view; with null settings _view stays
            // null here.
            _parentController.ControllerChanged(this);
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
                // The invariant culture keeps the topic text "649" the same under any UI culture.
                return HelpIdMessageSettings.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void ViewHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }
        #endregion

        /// <summary>
        /// These three are read only while CreateView builds the view; changing them later has no
        /// effect on a view that exists.
        /// </summary>
        protected abstract Image ViewBannerImage { get; }
        protected abstract string ViewBannerTitle { get; }
        protected abstract MessageBoxes.Feature CurrentFeature { get; }
    }
}
