/*
 * Resolves a skin name or a SkinAlias to one entry of a fixed table of VisualStyle descriptors,
 * each built once at type initialization from a resource, an alias, a name string, an SVG icon and
 * a palette. Both GetStyle overloads scan SupportedSkins in array order and fall back to the
 * modern entry when nothing matches.
 */
namespace MELRERO.UI.UserControls
{
	#region Using

	using System;
	using System.Linq;
	using DevExpress.LookAndFeel;
	using DevExpress.Skins;
	using JetBrains.Annotations;
	using Properties;
	using BrandingResources;

	#endregion

	/// <summary>
	/// Extensions that simplify the use of the DevExpress UserLookAndFeel
	/// </summary>
	public static class VisualStyleController
	{
		#region Fields

		private const string TheBezier = "The Bezier";
		private static readonly VisualStyle _defaultSkin = new VisualStyle(
			Resources.SkinModern,
			SkinAlias.Modern,
			TheBezier,
			SkinCollectionHelper.GetSvgSkinIcon(TheBezier),
			palette: Skin.DefaultSkinPaletteName);

		#endregion

		#region Methods

		/// <summary>
		/// Returns the style for that skin or defaults to the default
		/// </summary>
		public static VisualStyle GetStyle([NotNull] string skinName)
		{
			// Case is ignored, so "basic" and "BASIC" match alike. The first match in array order
			// wins, and a name found in no entry yields _defaultSkin rather than null.
			return SupportedSkins.FirstOrDefault(
					s => string.Equals(s.SkinName, skinName, StringComparison.OrdinalIgnoreCase))
				?? _defaultSkin;
		}
		public static VisualStyle GetStyle(SkinAlias skin)
		{
			// Each alias appears once in the table, so for example SkinAlias.Office2019Black finds
			// the last entry. An alias with no entry falls back to _defaultSkin.
			return SupportedSkins.FirstOrDefault(s => s.SkinStyle == skin) ?? _defaultSkin;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Static readonly initializers run in textual order, so _defaultSkin must stay declared
		/// above this array. If it were moved below, the first element would be null.
		/// </summary>
		internal static readonly VisualStyle[] SupportedSkins =
		{
		  _defaultSkin,
			new VisualStyle(Resources.SkinBasic,
							SkinAlias.Basic,
							"Basic",
							SkinCollectionHelper.GetSvgSkinIcon("Basic"),
							"Default"),

			new VisualStyle(Resources.SkinBlue,
							SkinAlias.Office2019Colorful,
							"Office 2019 Colorful",
							SkinCollectionHelper.GetSvgSkinIcon("Office 2019 Colorful"),
							palette: "Default"),
			
			new VisualStyle(Resources.SkinDark,
							SkinAlias.Office2019Dark,
							TheBezier,
							SkinCollectionHelper.GetSvgSkinIcon("Office 2019 Dark Gray"),
							palette: "Office Dark Gray"),

			new VisualStyle(Resources.SkinWhite,
							SkinAlias.Office2019White,
							"Office 2019 White",
							SkinCollectionHelper.GetSvgSkinIcon("Office 2019 White"),
							palette: "Default"),

			new VisualStyle(Resources.SkinBlack,
							SkinAlias.Office2019Black,
							TheBezier,
							SkinCollectionHelper.GetSvgSkinIcon("Office 2019 Black"),
							palette: "Office Black")
		};

		#endregion
	}
}
