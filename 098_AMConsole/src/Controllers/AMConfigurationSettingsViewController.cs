/*
 * Binds the configuration settings view to a Configuration object. CreateView builds the view
 * once, from the configuration's default rules and engineering keys, and subscribes to its events.
 * Feature toggles write straight into DefaultRules, while a hash algorithm change runs inside a
 * monitored transaction that may rescan signature groups through a dialog before it commits or
 * reverts the view's choice. Help requests map the selected tab to a topic ID. CreateView must run
 * before OnLoadView or any handler, since they use _view and _configuration; DestroyView disposes
 * the view so the next CreateView builds a new one.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Controls;
using AM.Dialogs;
using AM.Language;
using AM.Utilities;
using AMConsole.Help;
using AMConsole.Views;
using ValroTro.Aom;
using DevExpress.XtraEditors;
using UIFramework.Controllers;

namespace AMConsole.Controllers
{
    /// <summary>
    /// View controller for Configuration Settings
    /// </summary>
    sealed internal class AMConfigurationSettingsViewController : ViewController, IHelpTopicSource
    {
        /// <summary>
        /// Main help ID for this form
        /// </summary>
        private const int HelpIdDefault = 600;

        /// <summary>
        /// Help ID for Features tab
        /// </summary>
        private const int HelpIdFeatures = 640;

        /// <summary>
        /// Help ID for Hash Algorithm tab
        /// </summary>
        private const int HelpIdHashAlgorithm = 640;

        /// <summary>
        /// Help ID for Custom Settings tab
        /// </summary>
        private const int HelpIdCustomSettings = 640;

        #region Fields

        // nav bar controller
        private readonly AMNavBarController _navBarController;

        // the configuration data to load up
        private Configuration _configuration;
        /// <summary>
        /// Null until CreateView succeeds and again after DestroyView.
        /// </summary>
        AMConfigurationSettingsView _view;
        #endregion

        #region Ctors

        /// <summary>
        /// Lightweight c'tor
        /// </summary>
        public AMConfigurationSettingsViewController(AMNavBarController navBar)
        {
            _navBarController = navBar;
        }
        #endregion
        
        #region IHelpTopicSource Members

        /// <summary>
        /// The help system reads this when the view raises HelpRequested; the numeric ID is
        /// formatted invariantly so the topic text does not vary with the user's culture.
        /// </summary>
        string IHelpTopicSource.Topic
        {
            get
            {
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
            get { return "Settings"; }
        }

        /// <summary>
        /// Create the View
        /// </summary>
        /// <param name="obj">the associated entity</param>
        /// <returns>created view - null if unsuccessful</returns>
        public override object CreateView(object obj)
        {
            // _configuration is reassigned on every call, even when an existing view is returned
            // unchanged; a non-Configuration argument makes it null.
            _configuration = obj as Configuration;
            // The view is built only once per create/destroy cycle, and only from a real
            // Configuration; otherwise the current _view (possibly null) is returned.
            if (_configuration != null && _view == null)
            {
                _view = new AMConfigurationSettingsView(_configuration.DefaultRules);
                _view.CustomSettingsView.SetEngineeringKeys(_configuration.EngineeringKeys);

                // These handlers stay attached for the view's lifetime and are released with it in
                // DestroyView.
                _view.EnableExecutableControlEvent += _view_EnableExecutableControlEvent;
                _view.EnablePrivilegeManagementEvent += _view_EnablePrivilegeManagementEvent;
                _view.EnableNetworkAccessControlEvent += _view_EnableNetworkAccessControlEvent;
                _view.EnableBrowserControlEvent += _view_EnableBrowserControlEvent;

                _view.HashAlgorithmChangedEvent += _view_HashAlgorithmChangedEvent;
                _view.HashRescanRequestedEvent += _view_HashRescanRequestedEvent;
            }

            return _view;
        }

        /// <summary>
        /// Rescans with the algorithm selected in the view, which may differ from the saved
        /// default, and changes no configuration value itself.
        /// </summary>
        void _view_HashRescanRequestedEvent()
        {
            SignatureAlgorithm selectedHash = _view.HashHalgorithm;
            using (SignatureGroupRescanStatusDialog dialogManual = new SignatureGroupRescanStatusDialog(_configuration.TransactionManager, selectedHash, _configuration))
            {
                // ItemsToScan is false when there are no signature groups to process, so the user
                // gets an error box instead of an empty progress dialog.
                if (dialogManual.ItemsToScan)
                {
                    dialogManual.ShowDialog();
                }
                else
                {
                    XtraMessageBox.Show(_view,
                                                     Phrase.SignatureRescanNoSignatures,
                                                     Phrase.SignatureRescanErrorCaption,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs only when the view's algorithm differs from the saved default. For example,
        /// switching from algorithm A to B: with nothing to scan, B is saved and committed at once;
        /// otherwise the user confirms, the rescan dialog runs, and only an OK result saves B and
        /// commits.
        /// </summary>
        void _view_HashAlgorithmChangedEvent()
        {
            SignatureAlgorithm newHashArlgorithm = _view.HashHalgorithm;
            if (newHashArlgorithm != _configuration.DefaultRules.SignatureAlgorithmDefault)
            {
                // Signature updates in the nav bar stay suspended for the whole transaction and
                // are resumed after it is disposed.
                AMNavBarController.Current.SuspendUpdateForSignatures();
                // All changes, including those made by the rescan dialog, belong to this
                // transaction; Commit is called only on the save paths below.
                using (var transaction = _configuration.TransactionManager.BeginMonitoredTransaction(Phrase.AdvancedSettingsModifySignatureTransactionText))
                {
                    using (SignatureGroupRescanStatusDialog dialogManual = new SignatureGroupRescanStatusDialog(_configuration.TransactionManager, newHashArlgorithm, _configuration))
                    {
                        if (dialogManual.ItemsToScan)
                        {
                            if (XtraMessageBox.Show(_view,
                                                             Phrase.SignatureRescanConfirmation,
                                                             Phrase.SignatureAlgorithmUpdateCaption,
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                // A result other than OK or Cancel neither saves nor reverts,
                                // leaving the view showing the new algorithm.
                                if (dialogManual.ShowDialog() == DialogResult.OK)
                                {
                                    _configuration.DefaultRules.SignatureAlgorithmDefault = _view.HashHalgorithm;
                                    transaction.Commit();
                                }
                                else if (dialogManual.DialogResult == DialogResult.Cancel)
                                {
                                    // A cancelled rescan puts the view back to the saved default
                                    // so the screen matches the configuration.
                                    _view.HashHalgorithm = _configuration.DefaultRules.SignatureAlgorithmDefault;
                                }
                            }
                            else
                            {
                                // Declining the confirmation reverts the view without scanning or
                                // committing.
                                _view.HashHalgorithm = _configuration.DefaultRules.SignatureAlgorithmDefault;
                            }
                        }
                        else
                        {
                            // With no signatures to rescan, the new algorithm can be saved without
                            // running the dialog.
                            _configuration.DefaultRules.SignatureAlgorithmDefault = _view.HashHalgorithm;
                            transaction.Commit();
                        }
                    }
                }
                AMNavBarController.Current.ResumeUpdateForSignatures();
            }
        }

        /// <summary>
        /// Each of the four toggle handlers writes its flag only when it differs, so an unchanged
        /// value never calls the DefaultRules setter.
        /// </summary>
        private void _view_EnableExecutableControlEvent(bool enabled)
        {
            if (_configuration.DefaultRules.ApplicationAccessEnabled != enabled)
            {
                _configuration.DefaultRules.ApplicationAccessEnabled = enabled;
            }
        }

        private void _view_EnablePrivilegeManagementEvent(bool enabled)
        {
            if (_configuration.DefaultRules.URMEnabled!= enabled)
            {
                _configuration.DefaultRules.URMEnabled = enabled;
            }
        }

        private void _view_EnableNetworkAccessControlEvent(bool enabled)
        {
            if (_configuration.DefaultRules.ANACEnabled != enabled)
            {
                _configuration.DefaultRules.ANACEnabled = enabled;
            }
        }

        private void _view_EnableBrowserControlEvent(bool enabled)
        {
            if (_configuration.DefaultRules.URLRedirectionEnabled != enabled)
            {
                _configuration.DefaultRules.URLRedirectionEnabled = enabled;
            }
        }

        /// <summary>
        /// Destroy View
        /// </summary>
        public override void DestroyView()
        {
            // Safe to call repeatedly; after disposal _view is cleared so CreateView builds a new
            // view.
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
            // Tells the nav bar this controller is now active before help wiring, so the parent
            // tracks the displayed page.
            _navBarController.ControllerChanged(this);

            // Subscribes again on every load, so each load adds one more handler to the view.
            _view.HelpRequested += _view_HelpRequested;
        }

        /// <summary>
        /// Wire up the commands for the appropriate buttons in the Ribbon
        /// </summary>
        public override void WireRibbon()
        {
        }

        private void _view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Generate the context sensitive Help Topic ID that is linked to a help page.
        /// </summary>
        /// <returns></returns>
        private int HelpIdForSelectedTab()
        {
            // Guards against a help request before CreateView or after DestroyView; the
            // Executables controller has no such check.
            if (_view != null)
            {
                // Features, Hash Algorithm and Custom Settings all resolve to 640, while no view
                // or any other tab gives 600.
                if (_view.SelectedView == AMConfigurationSettingsView.ViewType.Features)
                    return HelpIdFeatures;

                if (_view.SelectedView == AMConfigurationSettingsView.ViewType.HashAlgorithm)
                    return HelpIdHashAlgorithm;

                if (_view.SelectedView == AMConfigurationSettingsView.ViewType.CustomSettings)
                    return HelpIdCustomSettings;
            }

            return HelpIdDefault;
        }

        #endregion
    }
}
