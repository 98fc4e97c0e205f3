/*
 * Changes how a DevExpress ribbon draws item glyphs. The control creates a custom view info, and
 * that view info creates the custom item calculator. The calculator picks normal or disabled
 * images, and for links on the ribbon's toolbar it tints them with skin colours. The control also
 * drops requests to remove a null link from the toolbar instead of passing them to the base class.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.ToolbarForm;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace UIFramework.Ribbons
{
    [ToolboxItem(true)]
    [DesignerCategory("")]
    [Designer("DevExpress.XtraBars.Ribbon.Design.RibbonControlDesigner, DevExpress.XtraBars.v17.1.Design", typeof(IDesigner))]
    public class CustomRibbonControl : RibbonControl
    {
        /// <summary>
        /// This is the start of the chain; without this override the ribbon would use the stock
        /// view info and its stock calculator.
        /// </summary>
        protected override RibbonViewInfo CreateViewInfo()
        {
            return new CustomRibbonViewInfo(this);
        }

        protected override void OnRemoveFromToolbar(BarItemLink link)
        {
            if (link != null)
            {
                base.OnRemoveFromToolbar(link);
            }
        }
    }

    internal class CustomRibbonItemViewInfoCalculator : RibbonItemViewInfoCalculator
    {
        public CustomRibbonItemViewInfoCalculator(BaseRibbonViewInfo viewInfo) : base(viewInfo)
        {
        }

        /// <summary>
        /// Example: a disabled link on the toolbar gets ImageIndexDisabled or GlyphDisabled with
        /// the QatDisabled tint. If neither yields an image, the item's ExtraGlyph is drawn with
        /// the same tint. An item in the header area without ShowImageInToolbar gets a glyph info
        /// with no image.
        /// </summary>
        protected override GlyphInfo GetGlyphInfo(RibbonItemViewInfo item, ObjectState state)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            BarItemLink link = item.Item as BarItemLink;
            if (link != null && (!item.IsInHeaderArea || item.ShowImageInToolbar))
            {
                ImageAttributes colorizer = BuildImageAttributes(link, state);
                var resultInfo = (state == ObjectState.Disabled)
                    ? new GlyphInfo(link.Item.Images, link.Item.ImageIndexDisabled, link.Item.GlyphDisabled,
                        colorizer)
                    : new GlyphInfo(link.Item.Images, link.ImageIndex, link.Glyph, colorizer);
                return resultInfo.IsImageExits ? resultInfo : new GlyphInfo(null, -1, item.ExtraGlyph, colorizer);
            }
            return new GlyphInfo(null, -1, default(Image), default(ImageAttributes));
        }
        
        private ImageAttributes BuildImageAttributes(BarItemLink link, ObjectState state)
        {
            // Links that are not on the ribbon's toolbar get null attributes, so no tint is
            // applied to them.
            if (((RibbonViewInfo)base.ViewInfo).Ribbon.Toolbar.ItemLinks.Contains(link))
            {
                return state == ObjectState.Disabled ? GetDisabledImageColorizer() : GetEnabledImageColorizer();
            }
            return null;
        }

        private static ImageAttributes GetDisabledImageColorizer()
        {
            // The colour is read from the common skin of the default look-and-feel on every call,
            // not cached.
            return ImageColorizer.GetColoredAttributes(CommonSkins.GetSkin(UserLookAndFeel.Default).Colors["QatDisabled"]);
        }

        private static ImageAttributes GetEnabledImageColorizer()
        {
            return ImageColorizer.GetColoredAttributes(CommonSkins.GetSkin(UserLookAndFeel.Default).Colors["QatEnabled"]);
        }
    }

    internal class CustomRibbonViewInfo : RibbonViewInfo
    {
        public CustomRibbonViewInfo(RibbonControl ribbonControl) : base(ribbonControl)
        {
        }

        protected override RibbonItemViewInfoCalculator CreateItemCalculator()
        {
            return new CustomRibbonItemViewInfoCalculator(this);
        }
    }
}
