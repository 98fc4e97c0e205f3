/*
 * Each color is a static readonly field built from RGB values or a framework color. Palette copies
 * several of these, including Primary85, Accent25 and Green, so changing a value here also changes
 * Palette.
 */
using System.Drawing;

namespace MELRERO.UI.BrandingResources
{
	/// <summary>
	/// Defines colors from the Quamenia Design System color pallette as Drawing.Colors
	/// </summary>
	public static class QuameniaDesignSystemColor
	{
		public static readonly Color Accent10 = Color.FromArgb(234, 242, 248);
		public static readonly Color Accent110 = Color.FromArgb(43, 110, 168);
		public static readonly Color Accent125 = Color.FromArgb(36, 92, 140);
		public static readonly Color Accent25 = Color.FromArgb(203, 222, 238);
		public static readonly Color Black = Color.Black;
		public static readonly Color Blue = Color.FromArgb(48, 122, 187);
		public static readonly Color Brand = Color.FromArgb(218, 41, 28);
		public static readonly Color Green = Color.FromArgb(0, 135, 77);
		/// <summary>
		/// Each Primary shade is a gray with R = G = B at about 255 × (1 − suffix/100), so a larger
		/// suffix gives a darker gray. For example, Primary50 is 128 and Primary85 is 38. Fields
		/// are listed alphabetically, so Primary2 appears after Primary15.
		/// </summary>
		public static readonly Color Primary10 = Color.FromArgb(230, 230, 230);
		public static readonly Color Primary15 = Color.FromArgb(217, 217, 217);
		public static readonly Color Primary2 = Color.FromArgb(250, 250, 250);
		public static readonly Color Primary25 = Color.FromArgb(191, 191, 191);
		public static readonly Color Primary35 = Color.FromArgb(166, 166, 166);
		public static readonly Color Primary5 = Color.FromArgb(242, 242, 242);
		public static readonly Color Primary50 = Color.FromArgb(128, 128, 128);
		public static readonly Color Primary70 = Color.FromArgb(77, 77, 77);
		public static readonly Color Primary85 = Color.FromArgb(38, 38, 38);
		/// <summary>
		/// RatingPalette.Terrible repeats this value as a literal.
		/// </summary>
		public static readonly Color Red = Color.FromArgb(213, 0, 0);
		public static readonly Color White = Color.White;
		/// <summary>
		/// RatingPalette.Average also repeats these values as a literal.
		/// </summary>
		public static readonly Color Yellow = Color.FromArgb(249, 211, 25);
	}
}
