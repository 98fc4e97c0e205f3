/*
 * Extension methods that switch the status icon of DevExpress layout items and STLabel controls
 * between in-progress, default circle, green check and red warning SVG images. Label overloads
 * call the label's own SetImage, while layout item overloads go through the private helper at the
 * end.
 */
namespace MELRERO.Protect.Forms
{
    using DevExpress.Utils.Svg;
    using DevExpress.XtraLayout;
    using MELRERO.UI.UserControls;

    internal static class BrandedImageExtensions
    {
        internal static void SetCurrentImage(this LayoutControlItem item)
        {
            item.SetImage(SvgImages.InProgress);
        }

        internal static void SetCurrentImage(this STLabel label)
        {
            label.SetImage(SvgImages.InProgress);
        }

        internal static void SetDefaultImage(this LayoutControlItem item)
        {
            item.SetImage(SvgImages.Circle);
        }

        internal static void SetDefaultImage(this STLabel control)
        {
            control.SetImage(SvgImages.Circle);
        }

        internal static void SetDoneImage(this LayoutControlItem item)
        {
            item.SetImage(SvgImages.CheckGreenCircle);
        }

        internal static void SetDoneImage(this STLabel label)
        {
            label.SetImage(SvgImages.CheckGreenCircle);
        }

        internal static void SetErrorImage(this LayoutControlItem item)
        {
            item.SetImage(SvgImages.WarningRed);
        }

        internal static void SetErrorImage(this STLabel label)
        {
            label.SetImage(SvgImages.WarningRed);
        }

        /// <summary>
        /// Sets the same CheckGreenCircle image as SetDoneImage does for labels.
        /// </summary>
        internal static void SetGreenCheckImage(this STLabel label)
        {
            label.SetImage(SvgImages.CheckGreenCircle);
        }

        /// <summary>
        /// Sets the same WarningRed image as SetErrorImage does for labels.
        /// </summary>
        internal static void SetRedWarningImage(this STLabel label)
        {
            label.SetImage(SvgImages.WarningRed);
        }

        /// <summary>
        /// Every LayoutControlItem overload reaches DevExpressExtensions.SetImage through here with
        /// the fixed value 16, so all layout item icons are set the same way.
        /// </summary>
        private static void SetImage(this LayoutControlItem item, SvgImage image)
        {
            DevExpressExtensions.SetImage(item, image, 16);
        }
    }
}
