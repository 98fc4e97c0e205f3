/*
 * Builds a user control that stacks a banner, an optional rule options panel and a grouped,
 * multi-select device grid. InitializeComponent creates every control, then the constructor fills
 * the device type combo box, shows or hides the rule options group from a feature flag, sets the
 * banner image and title, and hooks the combo box's Closed event. Callers reach the grid, its
 * control and the check boxes of the nested policy change request view through read-only
 * properties. Both editor handlers close the grid's active editor so a new device type choice is
 * saved into its row at once.
 */
using System;
using AM.Language;
using AM.Utilities;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using Resources = AM.Language.Resources;


namespace AMConsole.Views
{
    public partial class AMConfigIndividualDeviceDataView : XtraUserControl
    {
        /// <summary>
        /// Backing value for BannerCaption; it starts empty and only the setter changes it, so the
        /// getter returns an empty string even while the banner shows the title set in the
        /// constructor.
        /// </summary>
        private string bannerCaption = string.Empty;

        /// <summary>
        /// InitializeComponent must run first, because it creates the combo box, layout group and
        /// banner that the following steps use.
        /// </summary>
        public AMConfigIndividualDeviceDataView()
        {
            this.InitializeComponent();
            this.UpdateDeviceTypeComboBox();

            // When the flag is off, the group holding the rule options panel is hidden, and the
            // banner and device grid remain.
            this.layoutControlGroupPanel.Visibility = FeatureVisibility.PolicyChangeRequestEnabled
                                                          ? LayoutVisibility.Always
                                                          : LayoutVisibility.Never;
            this.viewBanner.LeftImage = Properties.Resources.Active_device_rules_48;
            this.viewBanner.Title = Phrase.IndividualDeviceRuleTitle;

            // The radio group's handler is wired in InitializeComponent, while this one is wired
            // here; both end the grid edit.
            repositoryDeviceTypeComboBox.Closed += repositoryDeviceTypeComboBox_Closed;
        }

        #region EVENTS
        /// <summary>
        /// Subscriptions go straight to the internal tooltip controller's GetActiveObjectInfo
        /// event, so callers never hold the controller itself.
        /// </summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler TooltipGetActiveObject
        {
            add { this.toolTipController.GetActiveObjectInfo += value; }
            remove { this.toolTipController.GetActiveObjectInfo -= value; }
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Each check box property returns the matching property of the nested policy change
        /// request view.
        /// </summary>
        public CheckEdit AllowEmailRequests
        {
            get { return this.amConfigPolicyChangeRequestView.AllowEmailRequests; }
        }

        public CheckEdit AllowImmediateRequests
        {
            get { return this.amConfigPolicyChangeRequestView.AllowImmediateRequests; }
        }

        public string BannerCaption
        {
            get { return this.bannerCaption; }
            // Replaces the banner title, including the phrase set in the constructor.
            set
            {
                this.bannerCaption = value;
                this.viewBanner.Title = this.bannerCaption;
            }
        }

        public GridView GridView
        {
            get { return devicesMainView; }
        }

        public GridControl GridViewControl
        {
            get { return devicesGridControl; }
        }

        public CheckEdit ShowContextMenu
        {
            get { return this.amConfigPolicyChangeRequestView.ShowContextMenu; }
        }

        public CheckEdit ShowDesktopIcon
        {
            get { return this.amConfigPolicyChangeRequestView.ShowDesktopIcon; }
        }

        public CheckEdit ShowMessageBoxLink
        {
            get { return this.amConfigPolicyChangeRequestView.ShowMessageBoxLink; }
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Each item gets a display text and a stored value; the computer and either items use one
        /// resource for both, while the connecting-device item stores a separate object resource as
        /// its value.
        /// </summary>
        private void UpdateDeviceTypeComboBox()
        {
            repositoryDeviceTypeComboBox.Items.AddRange(new ImageComboBoxItem[]
                                                            {
                                                                new ImageComboBoxItem(Resources.DeviceTypeComputer,
                                                                                      Resources.
                                                                                          DeviceTypeComputer),
                                                                new ImageComboBoxItem(
                                                                    Resources.DeviceTypeConnectingDevice,
                                                                    Resources.
                                                                        DeviceTypeConnectingDeviceObject),
                                                                new ImageComboBoxItem(Resources.DeviceTypeEither,
                                                                                      Resources.DeviceTypeEither)
                                                            });
        }

        #region Event Handlers

        /// <summary>
        /// Closing the active editor as soon as the choice changes saves the value into the row
        /// rather than waiting for focus to leave the cell.
        /// </summary>
        private void DeviceTypeRadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            this.devicesMainView.CloseEditor();
        }

        /// <summary>
        /// Closing the dropdown likewise ends the edit, so the picked device type is saved into the
        /// row at once.
        /// </summary>
        private void repositoryDeviceTypeComboBox_Closed(object sender, ClosedEventArgs e)
        {
            this.devicesMainView.CloseEditor();
        }

        #endregion

        #endregion

      
    }
}
