using System.Drawing;

namespace MELRERO.UI.BrandingResources
{
	/// <summary>
	/// Defines the default color palette as Drawing.Colors
	/// </summary>
	public static class Palette
	{
		/// <summary>
		/// AccentBrush and Brush both take Primary85 (38, 38, 38), so changing that design-system
		/// value recolours both at once.
		/// </summary>
		public static readonly Color AccentBrush = QuameniaDesignSystemColor.Primary85;
		public static readonly Color AccentBrushLight = Color.FromArgb(246, 201, 198);

		public static readonly Color AccentPaint = Color.FromArgb(66, 166, 255);
		public static readonly Color AccentPaintLight = QuameniaDesignSystemColor.Accent25;

		/// <summary>
		/// Fields that copy QuameniaDesignSystemColor must be declared after that class has
		/// initialised; being static readonly in another class, they read its values on first use
		/// of Palette.
		/// </summary>
		public static readonly Color Black = QuameniaDesignSystemColor.Black;
		public static readonly Color Blue = QuameniaDesignSystemColor.Blue;
		public static readonly Color BrightGreen = Color.FromArgb(108, 194, 74);

		public static readonly Color Brush = QuameniaDesignSystemColor.Primary85;
		public static readonly Color BrushHigh = QuameniaDesignSystemColor.Primary85;
		public static readonly Color BrushLight = QuameniaDesignSystemColor.Primary50;
		public static readonly Color BrushMajor = QuameniaDesignSystemColor.Primary25;
		public static readonly Color BrushMinor = QuameniaDesignSystemColor.Primary15;

		public static readonly Color DarkGray = QuameniaDesignSystemColor.Primary70;
		public static readonly Color DarkGreen = QuameniaDesignSystemColor.Green;
		public static readonly Color Gray = QuameniaDesignSystemColor.Primary35;
		public static readonly Color Green = QuameniaDesignSystemColor.Green;

		/// <summary>
		/// KeyBrush is white while KeyPaint is dark gray (77, 77, 77), the same value as Primary70
		/// but written out separately.
		/// </summary>
		public static readonly Color KeyBrush = QuameniaDesignSystemColor.White;
		public static readonly Color KeyBrushLight = Color.FromArgb(180, 174, 168);

		public static readonly Color KeyPaint = Color.FromArgb(77, 77, 77);
		public static readonly Color Orange = Color.FromArgb(255, 106, 19);

		public static readonly Color Paint = QuameniaDesignSystemColor.Primary2;
		public static readonly Color PaintHigh = Color.White;
		public static readonly Color PaintShadow = QuameniaDesignSystemColor.Primary15;

		public static readonly Color Red = QuameniaDesignSystemColor.Red;
		public static readonly Color White = Color.White;
		/// <summary>
		/// Yellow repeats QuameniaDesignSystemColor.Yellow as literal values (249, 211, 25), so the
		/// two can drift apart if only one is edited.
		/// </summary>
		public static readonly Color Yellow = Color.FromArgb(249, 211, 25);
	}
}
