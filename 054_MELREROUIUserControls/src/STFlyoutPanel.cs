using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A wrapper around DevExpress Flyout Panel with the an inverted (dark)
    /// skin stock colours. This custom control provides convenience methods
    /// and properties for displaying a flyout panel and is setup to follow
    /// user-interface conventions.
    /// </summary>
    public sealed partial class STFlyoutPanel : FlyoutPanel
    {
        /// <summary>
        /// Optional callback run after the panel hides when Got it is clicked; null means nothing
        /// extra happens.
        /// </summary>
        private Action _dismissAction;
        /// <summary>
        /// True once the link colour has been blended toward the panel fore colour; guards against
        /// blending again on every appearance refresh.
        /// </summary>
        private bool _invertedLinkLabelColorIsSet;
        private Action _moreInfoLinkAction;

        /// <summary> 
        /// Initializes a new instance of the <see cref="STFlyoutPanel"/> class.
        /// </summary> 
        public STFlyoutPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the message text to be rendered to the Body label.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [Localizable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("|Body|")]
        public string Body
        {
            get { return lblBody.Text; }
            set { lblBody.Text = value; }
        }

        /// <summary>
        /// Gets or sets the message text to be rendered to the Heading label.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [Localizable(true)]
        [DefaultValue("|Heading|")]
        public string Heading
        {
            get { return lblHeading.Text; }
            set { lblHeading.Text = value; }
        }

        /// <summary>
        /// Gets or sets the message text to be rendered to the More info link label.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [Localizable(true)]
        [DefaultValue("|More info|")]
        public string MoreInfoLinkText
        {
            get { return lnkMoreInfo.Text; }
            set { lnkMoreInfo.Text = value; }
        }

        /// <summary>
        /// Sets after dismiss action to be carry out after defined action. 
        /// </summary>
        public void SetDismissAdditionalAction(Action action)
        {
            _dismissAction = action;
        }

        /// <summary>
        /// Sets the center alignment of the flyout panel.
        /// </summary>
        public void SetLocation()
        {
            // Centres horizontally over the owner and fixes the top at 100 pixels. For an owner
            // 800 wide and a panel 400 wide, X is 800/2 - 400/2 = 200. A panel wider than its
            // owner gets a negative X.
            Options.Location = new Point(OwnerControl.Size.Width / 2 - Size.Width / 2, 100);
        }

        /// <summary>
        /// Sets the action to be carried out by the More info link label.
        /// </summary>
        public void SetMoreInfoLinkAction(Action action)
        {
            _moreInfoLinkAction = action;
        }

        protected override void OnLoad(EventArgs e)
        {   
            // Subscribes to style changes so the inverted colours are recomputed when the skin
            // changes. The handler is added on each load, so a second load would add it again.
            base.OnLoad(e);
            // Ensure invalidation if style is changed.
            GetActiveLookAndFeel().StyleChanged += ActiveLookAndFeelStyleChanged;
            SetInvertedAppearance();

            lblHeading.SetImage(SvgImages.InfoWhite);
            btnGotIt.SetImage(SvgImages.CheckGreen);
        }

        protected override void OnShown(FlyoutPanelEventArgs e)
        {
            base.OnShown(e);
            // Positioning happens on show rather than load so the current owner and panel sizes
            // are used.
            SetLocation();
            btnGotIt.Focus(); // Ensure Got it is focused.
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            // Clearing the flag lets the link colour be blended once more against the new skin's
            // colours.
            _invertedLinkLabelColorIsSet = false; // Ensure link label color is inverted following change in style.
            SetInvertedAppearance();
        }

        private void BtnGotItClick(object sender, EventArgs e)
        {
            // The panel is hidden before the extra action runs, so that action sees the panel
            // already closed.
            HidePopup();
            _dismissAction?.Invoke();
        }

        private Color GetInvertedLinkLabelForeColor()
        {
            // Takes the midpoint between the link's current colour and the panel fore colour.
            // Because it starts from the current link colour, repeating it would keep drifting the
            // colour, which is why the guard flag exists.
            return lnkMoreInfo.ForeColor.LinearInterpolate(Appearance.ForeColor, 0.5f);
        }

        private void LnkMoreInfoClick(object sender, OpenLinkEventArgs e)
        {
            _moreInfoLinkAction?.Invoke();
        }

        private void SetInvertedAppearance()
        {
            // Get foreground and background of group panel skin.
            var groupPanelAppearanceDefault = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default)[CommonSkins.SkinGroupPanel].GetAppearanceDefault();
            // Fore and back colours are swapped from the group panel skin to give the dark,
            // inverted look.
            var foreColor = groupPanelAppearanceDefault.BackColor;
            var backColor = groupPanelAppearanceDefault.ForeColor;

            // Set inverted colors for the flyout panel.
            Appearance.BackColor = backColor;
            // The panel fore colour has to be set before the link colour is derived, since the
            // blend reads Appearance.ForeColor.
            Appearance.ForeColor = foreColor;

            if (!_invertedLinkLabelColorIsSet)
            {
                // The link text disapears when inverting. Setting the link text to half the distance to the background color.
                lnkMoreInfo.ForeColor = GetInvertedLinkLabelForeColor();
                _invertedLinkLabelColorIsSet = true;
            }
        }
    }
}
