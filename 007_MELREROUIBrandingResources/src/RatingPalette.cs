using System.Drawing;

namespace MELRERO.UI.BrandingResources
{
	/// <summary>
	/// Defines the Patch Vulnerability rating color pallette as Drawing.Colors
	/// </summary>
	public static class RatingPalette
	{
		/// <summary>
		/// Average, Excellent and Terrible match design-system Yellow, Green and Red by value but
		/// are literals, so design-system changes do not reach ratings.
		/// </summary>
		public static readonly Color Average = Color.FromArgb(249, 211, 25);
		public static readonly Color Excellent = Color.FromArgb(0, 135, 77);
		public static readonly Color Poor = Color.FromArgb(242, 127, 10);
		public static readonly Color Terrible = Color.FromArgb(213, 0, 0);

		public static readonly Color VeryGood = Color.FromArgb(0, 204, 102);
	}
}
