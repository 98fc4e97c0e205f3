/*
 * Shows a self-elevation options panel under a banner inside a one-tab layout, and exposes that
 * panel and the selected tab to callers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.Windows.Forms;

namespace AMConsole.Views
{
    public partial class AMConfigurationSettingsUserRightsView : XtraUserControl
    {
        public AMConfigurationSettingsUserRightsView()
        {
            this.InitializeComponent();

            // Call code to set view banner artwork.
            this.v10ViewBanner.LeftImage = Properties.Resources.Active_PrivilegeManagement_48;
            // These assignments must follow InitializeComponent, which is where v10ViewBanner is
            // created.
            this.v10ViewBanner.Title = Properties.Resources.ConfigurationSettingsUserRightsTitle;
        }

        public enum ViewType
        {
            SelfElevation
        }

        public ViewType SelectedView
        {
            get
            {
                if (this.lcTabControl.SelectedTabPage == this.lcTabPageSelfElevation)
                    return ViewType.SelfElevation;

                // The enum has a single member, so every tab selection, including none, reports
                // SelfElevation.
                return ViewType.SelfElevation;
            }

        }

        public Views.SelfElevationOptionsView SelfElevationOptionsView
        {
            get { return this.selfElevationOptionsView; }
        }
    }
}
