/*
 * Holds application-wide appearance for DevExpress and WinForms: brand colors, graphics setup,
 * skin switching and the list of skins for pickers. ApplyGraphicsSettings calls
 * Application.EnableVisualStyles and SetCompatibleTextRenderingDefault, which WinForms needs
 * before the first window exists, so it belongs at startup. ApplyVisualStyle then enables form
 * skins, applies one-time defaults, sets the skin and palette, and overrides some defaults in
 * remote sessions. It finishes by setting compact mode and raising a look-and-feel change. Apart
 * from the private flag that guards the defaults, all state changed here is global
 * WindowsFormsSettings and DevExpress static options.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MELRERO.Core;
using DevExpress.Data.Filtering;

namespace MELRERO.UI.UserControls
{
    public static class STUserLookAndFeel
    {
        internal static readonly GroupStyle GroupStyle = GroupStyle.Light;
        /// <summary>
        /// Read once when the type initializes, so a change of session after startup is not
        /// reflected.
        /// </summary>
        internal static readonly bool IsTerminalServerSession = SystemInformation.TerminalServerSession;

        /// <summary>
        /// Private and only ever cleared, so the defaults block runs at most once per process.
        /// </summary>
        private static bool _needToApplyDefaults = true;

        public static Color BrandColorPatch => Color.FromArgb(118, 167, 151);
        public static Color BrandUnmanagedGray => Color.FromArgb(157, 150, 141);
        public static Color BrandWindowsBlue => Color.FromArgb(0, 120, 215);
        public static Size DefaultGlyphSize => new Size(16, 16);
        /// <summary>
        /// Skin-based colors are read on each access, so they follow whichever skin is current.
        /// </summary>
        public static Color ErrorBackColor => DXSkinColors.FillColors.Danger;
        internal static Color ErrorForeColor => DXSkinColors.ForeColors.Critical;
        /// <summary>
        /// Looks up the hyperlink color in the current default skin and uses BrandWindowsBlue when
        /// the skin does not define it.
        /// </summary>
        public static Color HyperlinkTextColor => EditorsSkins.GetSkin(UserLookAndFeel.Default).Colors.GetColor(EditorsSkins.SkinHyperlinkTextColor, BrandWindowsBlue);
        public static Color PatchBreakDownFoundPatch => Color.FromArgb(106, 165, 9);
        public static Color PatchBreakdownInformational => Color.FromArgb(202, 202, 202);
        public static Color PatchBreakDownMissingPatch => Color.FromArgb(204, 0, 0);
        public static Color PatchBreakDownMissingProductLevel => Color.FromArgb(249, 99, 2);
        internal static Color SuccessBackColor => DXSkinColors.FillColors.Success;
        public static SvgImageColorizationMode SvgImageColorizationMode => SvgImageColorizationMode.Fill;
        /// <summary>
        /// Must run before any form is created, because SetCompatibleTextRenderingDefault throws
        /// InvalidOperationException once a window exists.
        /// </summary>
        public static void ApplyGraphicsSettings()
        {
            DeserializationSettings.EnableSafeDeserialization();
            WindowsFormsSettings.SetPerMonitorDpiAware();
            // DirectX painting is forced only on local sessions; remote sessions keep the default
            // painter.
            if (!IsTerminalServerSession)
            {
                DirectXPaint.DirectXProvider.DeviceLimit = 10;
                WindowsFormsSettings.ForceDirectXPaint();
            }
            WindowsFormsSettings.FontBehavior = WindowsFormsFontBehavior.ForceTahoma;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        public static void ApplyVisualStyle(VisualStyle style)
        {
            Argument.NotNull(style, nameof(style));
            WindowsFormsSettings.EnableFormSkins();
            // Runs before the terminal block below, so remote sessions overwrite values the
            // defaults set. For example, overlay opacity 0.5 becomes 1 and SVG rendering goes from
            // Quality to Performance.
            ApplyDefaultVisualBehavior();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(style.InternalSkinName, style.Palette);
            // Remote sessions turn off fades, hover and popup animation, and popup shadows, and
            // draw SVG images in Performance mode.
            if (IsTerminalServerSession)
            {
                OverlayWindowOptions.Default.FadeIn = OverlayWindowOptions.Default.FadeOut = false;
                OverlayWindowOptions.Default.Opacity = 1;
                WindowsFormsSettings.AllowHoverAnimation = DefaultBoolean.False;
                WindowsFormsSettings.AllowPixelScrolling = DefaultBoolean.False;
                WindowsFormsSettings.InplaceEditorUpdateMode = InplaceEditorUpdateMode.Postponed;
                WindowsFormsSettings.ColumnFilterPopupMode = ColumnFilterPopupMode.Excel;
                WindowsFormsSettings.PopupAnimation = PopupAnimation.None;
                WindowsFormsSettings.PopupShadowStyle = PopupShadowStyle.None;
                WindowsFormsSettings.SvgImageRenderingMode = SvgImageRenderingMode.Performance;
            }
            // Compact mode is set on every call, unlike the one-time defaults, so each style can
            // switch it on or off.
            ToggleCompactMode(style.CompactUI);
            // Raised last so the change notice covers every setting made above.
            LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
        }
        /// <summary>
        /// Builds a new Font from the family and size of the global default font, with Regular
        /// style and point units; the caller owns it and should dispose it.
        /// </summary>
        public static Font CreateDefaultFontInstance() => new Font(WindowsFormsSettings.DefaultFont.FontFamily, WindowsFormsSettings.DefaultFont.Size);
        /// <summary>
        /// Makes one combo item per supported skin, with its name and icon, sorts the items by text
        /// with LogicalStringComparer.Default, and returns them as an array snapshot.
        /// </summary>
        public static IReadOnlyList<SkinImageComboBoxItem> SelectSupportedSkins() => VisualStyleController
            .SupportedSkins
            .Select(style => new SkinImageComboBoxItem(style.SkinName, GetSkinIcon(style)))
            .OrderBy(s => s.Text, LogicalStringComparer.Default)
            .ToArray();
        /// <summary>
        /// Always maps to an explicit True or False, never DefaultBoolean.Default.
        /// </summary>
        public static void ToggleCompactMode(bool isOn) => WindowsFormsSettings.CompactUIMode = isOn ? DefaultBoolean.True : DefaultBoolean.False;
        private static void ApplyDefaultVisualBehavior()
        {
            if (_needToApplyDefaults)
            {
                // Cleared before any setting is applied, so if a setting throws, later calls will
                // not retry the block. Because of this guard, the error-icon handler below is
                // subscribed only once.
                _needToApplyDefaults = false;

                // This turns OFF window ghosting when a form is minimized which helps
                // prevent the "white screen blink" when the forms are restored.
                SkinManager.AllowWindowGhosting = false;

                // This feature improves the way DXperience compares images.
                // That will help to keep the resource manager images information up to diate.
                // See example here http://www.devexpress.com/Support/Center/p/B186821.aspx
                ImagesComparer.CryptoServiceProvider = CryptoServiceProvider.Enhanced;

                // Enable scalable editors and bar item rendering
                BarAndDockingController.Default.PropertiesBar.ScaleEditors = true;
                BarAndDockingController.Default.PropertiesBar.ScaleIcons = true;

                BarAndDockingController.Default.PropertiesRibbon.ScaleEditors = true;
                BarAndDockingController.Default.PropertiesRibbon.ScaleIcons = true;

                // Style the splash screens
                OverlayWindowOptions.Default.Opacity = 0.5f;

                // Setup Framework Controls
                WindowsFormsSettings.AllowArrowDragIndicators = true;
                WindowsFormsSettings.AllowAutoScale = DefaultBoolean.True;
                WindowsFormsSettings.AllowDefaultSvgImages = DefaultBoolean.True;
                WindowsFormsSettings.AllowDpiScale = true;
                WindowsFormsSettings.AllowHoverAnimation = DefaultBoolean.True;
                WindowsFormsSettings.AllowPixelScrolling = DefaultBoolean.False;
                WindowsFormsSettings.AutoCorrectForeColor = DefaultBoolean.True;
                WindowsFormsSettings.BackgroundSkinningMode = BackgroundSkinningMode.Glass;
                WindowsFormsSettings.ColumnFilterPopupMode = ColumnFilterPopupMode.Excel;
                WindowsFormsSettings.DefaultSettingsCompatibilityMode = SettingsCompatibilityMode.Latest;
                WindowsFormsSettings.DockingViewStyle = DevExpress.XtraBars.Docking2010.Views.DockingViewStyle.Light;
                WindowsFormsSettings.FindPanelBehavior = FindPanelBehavior.Filter;
                WindowsFormsSettings.InplaceEditorUpdateMode = InplaceEditorUpdateMode.Postponed;
                WindowsFormsSettings.PopupAnimation = PopupAnimation.Fade;
                WindowsFormsSettings.PopupShadowStyle = PopupShadowStyle.DropRight;
                WindowsFormsSettings.SmartMouseWheelProcessing = true;

                // Setup XtraEditors
                WindowsFormsSettings.FilterCriteriaDisplayStyle = FilterCriteriaDisplayStyle.Visual;
                WindowsFormsSettings.FindPanelParserKind = FindPanelParserKind.And;
                WindowsFormsSettings.FindPanelCondition = FilterCondition.Contains;

                // Setup Forms Border
                WindowsFormsSettings.FormThickBorder = true;
                WindowsFormsSettings.MdiFormThickBorder = true;
                // Quality is the default here; ApplyVisualStyle switches it to Performance in
                // remote sessions.
                WindowsFormsSettings.SvgImageRenderingMode = SvgImageRenderingMode.Quality;
                WindowsFormsSettings.ThickBorderWidth = 3;

                WindowsFormsSettings.UseAdvancedFilterEditorControl = DefaultBoolean.True;

                // XtraMessageBox
                WindowsFormsSettings.UseDXDialogs = DefaultBoolean.True;

                XtraForm.ColorizeInactiveFormIcon = false;

                // ErrorProvider
                DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIcon += (e) => e.ErrorSvgIcon = SvgImages.WarningRed;
            }
        }

        /// <summary>
        /// Tries the style's own icon, then the SVG icon found by its internal skin name, and uses
        /// SvgImages.Blank when both are null.
        /// </summary>
        internal static SvgImage GetSkinIcon(VisualStyle style) => style.SkinIcon ?? SkinCollectionHelper.GetSvgSkinIcon(style.InternalSkinName) ?? SvgImages.Blank;

    }
}
