/*
 * Shows a custom-rule page made of a banner with a fixed title and image, an empty panel that
 * outside code fills through ExpressionBuilderPanel, and a policy-change-request tab whose check
 * boxes are passed through as properties. The view holds no rule logic itself; callers read and
 * change the exposed editors directly.
 */
using System.Windows.Forms;
using AM.Dialogs;
using AM.Language;
using AMConsole.Models;
using DevExpress.Utils;

namespace AMConsole.Views 
{
    public partial class AMConfigIndividualCustomDataView : DevExpress.XtraEditors.XtraUserControl
    {
        private string bannerCaption = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigIndividualCustomDataView"/> class.
        /// </summary>
        public AMConfigIndividualCustomDataView()
        {
            InitializeComponent();
            // Default title; a later assignment to BannerCaption replaces it.
            viewBanner.Title = AM.Language.Phrase.IndividualCustomRuleTitle;
            viewBanner.LeftImage = Properties.Resources.Active_custom_rules_48;
        }


        #region Event Handlers
        public new event ToolTipControllerGetActiveObjectInfoEventHandler TooltipGetActiveObject
        {
            add => toolTipController.GetActiveObjectInfo += value;
            remove => toolTipController.GetActiveObjectInfo -= value;
        }

        /// <summary>
        /// Each of these check-box properties forwards to amConfigPolicyChangeRequestView, so
        /// callers work on the editors that child view exposes.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit AllowEmailRequests => amConfigPolicyChangeRequestView.AllowEmailRequests;

        public DevExpress.XtraEditors.CheckEdit AllowImmediateRequests => amConfigPolicyChangeRequestView.AllowImmediateRequests;

        /// <summary>
        /// The getter returns only what was set through this property, which is empty by default
        /// even though the constructor already shows a title.
        /// </summary>
        public string BannerCaption
        {
            get => this.bannerCaption;
            set
            {
                this.bannerCaption = value;
                viewBanner.Title = bannerCaption;
            }
        }

        public DevExpress.XtraEditors.PanelControl ExpressionBuilderPanel => panelExpressionBuilder;

        public DevExpress.XtraEditors.CheckEdit ShowContextMenu => amConfigPolicyChangeRequestView.ShowContextMenu;

        public DevExpress.XtraEditors.CheckEdit ShowDesktopIcon => amConfigPolicyChangeRequestView.ShowDesktopIcon;

        public DevExpress.XtraEditors.CheckEdit ShowMessageBoxLink => amConfigPolicyChangeRequestView.ShowMessageBoxLink;
        #endregion

        #region Private Methods

        private void securityLevelPanelControl_Paint( object sender, PaintEventArgs e )
        {
        }
        #endregion
    }
}
