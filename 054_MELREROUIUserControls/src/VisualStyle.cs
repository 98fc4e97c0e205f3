using System.ComponentModel;
using System.Diagnostics;
using DevExpress.Utils.Svg;
using MELRERO.UI.BrandingResources;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The visual style of the user interface.
    /// </summary>
    [DebuggerDisplay("{SkinStyle}", Name = "{SkinName}")]
    public sealed class VisualStyle
    {
        #region Fields

        /// <summary>
        /// Name of the internal skin.
        /// </summary>
        private readonly string _internalSkinName;

        /// <summary>
        /// Icon of this skin.
        /// </summary>
        private readonly SvgImage _skinIcon;

        /// <summary>
        /// Skin name, displayed to the user.
        /// </summary>
        private readonly string _skinName;

        /// <summary>
        /// Skin style of this skin.
        /// </summary>
        private readonly SkinAlias _skinStyle;

        /// <summary>
        /// Skin color palette.
        /// </summary>
        private string _palette;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Internal, so instances are only built inside this assembly. skinName is display text,
        /// while internalSkinName is an identifier that is not translated.
        /// </summary>
        internal VisualStyle([Localizable(true)] string skinName, SkinAlias skinStyle, [Localizable(false)] string internalSkinName, SvgImage skinIcon, string palette)
        {
            this._skinName = skinName;
            this._skinStyle = skinStyle;
            this._internalSkinName = internalSkinName;
            this._skinIcon = skinIcon;
            this._palette = palette;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether [custom palette].
        /// </summary>
        /// <value><c>true</c> if [custom palette]; otherwise, <c>false</c>.</value>
        public bool AllowCustomPaletteSelector
        {
            get
            {
                switch (this._skinStyle)
                {
                    // Only the high-contrast styles allow choosing a palette. Every other style
                    // returns false.
                    case SkinAlias.HighContrastLight:
                    case SkinAlias.HighContrastDark:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Stored only and not derived from the skin. Whoever reads it decides what it affects.
        /// </summary>
        public bool CompactUI { get; set; }

        public string InternalSkinName => this._internalSkinName;

        /// <summary>
        /// The only skin value that can change after construction. The others are fixed by the
        /// constructor.
        /// </summary>
        public string Palette
        {
            get => this._palette;
            set => this._palette = value;
        }

        public SvgImage SkinIcon => this._skinIcon;

        public string SkinName => this._skinName;

        /// <summary>
        /// Gets the skin style.
        /// </summary>
        /// <value>The skin style.</value>
        public SkinAlias SkinStyle => this._skinStyle;

        #endregion
    }
}
