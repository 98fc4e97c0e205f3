/*
 * Holds two compile-time switches for display options: an and/or label and item background
 * colours.
 */
using System.Diagnostics.CodeAnalysis;


namespace EMConsole.Controllers
{
	[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
	public static class DisplayPreferences
	{
		public const bool ShowAndOrLabel = true;
		public const bool ShowItemBackgroundColours = true;
	}
}
