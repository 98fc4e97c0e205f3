using System.Drawing;

namespace MELRERO.UI.BrandingResources
{
	/// <summary>
	/// Defines the default skin and splash screen copyright color
	/// </summary>
	public static class Styles
	{
		/// <summary>
		/// Both properties return a fresh value on each read, so they cannot be changed at run
		/// time.
		/// </summary>
		public static Color SplashCopyrightColor { get { return Color.Black; } }

		public static SkinAlias Skin { get { return SkinAlias.Modern; } }
	}
}
