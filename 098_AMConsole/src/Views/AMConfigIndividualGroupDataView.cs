/*
 * A user control that shows a banner, an optional panel with the change-request options view, and
 * up to four link rows, each made of a picture, a hyperlink and a description label. The
 * constructor decides once, from feature flags, which of these groups are visible. A click on a
 * link becomes a LinkItemType value that is passed to an ILinkClickService, which the control
 * looks up through its Site. The owner reads the change-request check boxes and the grid through
 * read-only properties.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using UIFramework.ViewBanner.Views;

namespace AMConsole.Views
{
    /// <summary>
    /// Description of AMConfigIndividualGroupDataView.
    /// </summary>
    public partial class AMConfigIndividualGroupDataView : XtraUserControl
    {
        /// <summary>
        /// Holds the last value given to BannerCaption. It starts empty even though the constructor
        /// sets the banner title from resources, so reading BannerCaption before any set returns
        /// empty rather than the shown title.
        /// </summary>
        private string bannerCaption = string.Empty;
        
        public AMConfigIndividualGroupDataView()
        {
            InitializeComponent();

            // Flags are read only here, so a flag that changes later does not affect a control
            // that already exists.
            layoutCGPanelOptions.Visibility = (AM.Utilities.FeatureVisibility.PolicyChangeRequestEnabled) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // Each link row has its own flag. A hidden row can still be enabled or disabled
            // through the setters below.
            layoutCGExecutableControlItems.Visibility = (AM.Utilities.FeatureVisibility.ExecutableControlRulesNodeEnabled) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutCGTrustedVendors.Visibility = (AM.Utilities.FeatureVisibility.TrustedVendorsRulesNodeEnabled)? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutCGUserPrivileges.Visibility = (AM.Utilities.FeatureVisibility.UserPrivilegesRulesNodeEnabled) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutCGBrowserControl.Visibility = (AM.Utilities.FeatureVisibility.BrowserControlRulesNodeEnabled)? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // Must come after InitializeComponent, because viewBanner is created there.
            viewBanner.LeftImage = global::AMConsole.Properties.Resources.Active_groupRule_48;
            viewBanner.Title = global::AMConsole.Properties.Resources.IndividualGroupRuleTitle;
        }

        #region Public Properties
        /// <summary>
        /// Passes through the embedded view's check box itself, so callers read or wire that
        /// control directly.
        /// </summary>
        public CheckEdit AllowEmailRequests
        {
            get { return amConfigPolicyChangeRequestView.AllowEmailRequests; }
        }
        public CheckEdit AllowImmediateRequests
        {
            get { return amConfigPolicyChangeRequestView.AllowImmediateRequests; }
        }
        public string BannerCaption
        {
            get { return bannerCaption; }
            // Sets both the field and the banner title, so the getter matches what is shown.
            set
            {
                bannerCaption = value;
                viewBanner.Title = bannerCaption;
            }
        }
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return mainGridView; }
        }
        public DevExpress.XtraGrid.GridControl SharedRulesGridViewControl
        {
            get { return sharedRulesGridControl; }
        }
        public CheckEdit ShowContextMenu
        {
            get { return amConfigPolicyChangeRequestView.ShowContextMenu; }
        }
        public CheckEdit ShowDesktopIcon
        {
            get { return amConfigPolicyChangeRequestView.ShowDesktopIcon; }
        }
        public CheckEdit ShowMessageBoxLink
        {
            get { return amConfigPolicyChangeRequestView.ShowMessageBoxLink; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Enables or disables the whole executable-control row: its picture, link and label
        /// together.
        /// </summary>
        public void SetApplicationAccessControlEnabledState(bool enabled)
        {
            layoutCGExecutableControlItems.Enabled = enabled;
        }
        public void SetBrowserControlEnabledState(bool enabled)
        {
            layoutCGBrowserControl.Enabled = enabled;
        }         
        public void SetUserPrivilegesEnabledState(bool enabled)
        {
            layoutCGUserPrivileges.Enabled = enabled;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Needs a non-null Site. The service is looked up again on every click, and if the site
        /// provides none, the click is dropped.
        /// </summary>
        private void FireLinkClicked(LinkItemType li)
        {
            ILinkClickService service = (ILinkClickService)this.Site.GetService(typeof(ILinkClickService));
            if (service != null)
            {
                service.FireLinkClicked(li);
            }
        }

        #endregion

        #region Control Events

        private void linkBrowserControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            FireLinkClicked(LinkItemType.RuleBrowserControl);
        }
        private void linkExecutableControlItems_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            FireLinkClicked(LinkItemType.RuleManageExecutableControl);
        }
        private void linkTrustedVendors_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            FireLinkClicked(LinkItemType.RuleManageTrustedVendors);
        }
        /// <summary>
        /// This link sends RuleManageURMItems.
        /// </summary>
        private void linkUserPrivileges_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            FireLinkClicked(LinkItemType.RuleManageURMItems);
        }

        #endregion

    }
}
