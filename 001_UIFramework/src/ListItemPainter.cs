using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace UIFramework
{
	/// <summary>
	/// ListItemPainter. This class is used to customize various aspects of list item painting
	/// </summary>
	public class ListItemPainter : BaseItemPainter
	{
		/// <summary>
		/// Static, so changing the skin affects every list painter at once and takes effect on the
		/// next paint.
		/// </summary>
		private static ListItemSkin _skin = ListItemSkin.Green;

		private static readonly Color _upperHilightColorTop = Color.FromArgb(255, 255, 255);
		private static readonly Color _upperHilightColorBottom = Color.FromArgb(255, 255, 255);
		private static readonly Color _lowerHilightColorTop = Color.FromArgb(247, 248, 250);
		private static readonly Color _lowerHilightColorBottom = Color.FromArgb(241, 242, 244);

		private static readonly Color _upperHilightColorTopSelected_Green = Color.FromArgb(245, 247, 242);
		private static readonly Color _upperHilightColorBottomSelected_Green = Color.FromArgb(158, 234, 131);
		private static readonly Color _lowerHilightColorTopSelected_Green = Color.FromArgb(141, 224, 96);
		private static readonly Color _selectedItemOutlineColor_Green = Color.FromArgb(112, 216, 43);

		private static readonly Color _upperHilightColorTopSelected_Orange = Color.FromArgb(255, 253, 242);
		private static readonly Color _upperHilightColorBottomSelected_Orange = Color.FromArgb(251, 222, 99);
		private static readonly Color _lowerHilightColorTopSelected_Orange = Color.FromArgb(249, 207, 65);
		private static readonly Color _selectedItemOutlineColor_Orange = Color.FromArgb(231, 195, 114);

		/// <summary>
		/// Gets the width of the decal.
		/// </summary>
		/// <value>The width of the decal.</value>
		public static int DecalWidth
		{
			get { return 180; }
		}

		/// <summary>
		/// Gets the lower highlight color bottom.
		/// </summary>
		/// <value>The lower highlight color bottom.</value>
		public static Color LowerHighlightColorBottom
		{
			get { return _lowerHilightColorBottom; }
		}

		/// <summary>
		/// Gets the lower highlight color bottom selected.
		/// </summary>
		/// <value>The lower highlight color bottom selected.</value>
		public static Color LowerHighlightColorBottomSelected
		{
			// The selected lower band ends with the upper band's bottom colour, so the two
			// gradients meet without a visible seam.
			get { return _skin == ListItemSkin.Green ? _upperHilightColorBottomSelected_Green : _upperHilightColorBottomSelected_Orange; }
		}

		/// <summary>
		/// Gets the lower highlight color top.
		/// </summary>
		/// <value>The lower highlight color top.</value>
		public static Color LowerHighlightColorTop
		{
			get { return _lowerHilightColorTop; }
		}

		/// <summary>
		/// Gets the lower highlight color top selected.
		/// </summary>
		/// <value>The lower highlight color top selected.</value>
		public static Color LowerHighlightColorTopSelected
		{
			get { return _skin == ListItemSkin.Green ? _lowerHilightColorTopSelected_Green : _lowerHilightColorTopSelected_Orange; }
		}

		/// <summary>
		/// Gets the color of the selected item outline.
		/// </summary>
		/// <value>The color of the selected item outline.</value>
		public static Color SelectedItemOutlineColor
		{
			get { return _skin == ListItemSkin.Green ? _selectedItemOutlineColor_Green : _selectedItemOutlineColor_Orange; }
		}

		/// <summary>
		/// Gets or sets the skin.
		/// </summary>
		/// <value>The skin.</value>
		public static ListItemSkin Skin
		{
			get { return _skin; }
			set { _skin = value; }
		}

		/// <summary>
		/// Gets the upper highlight color bottom.
		/// </summary>
		/// <value>The upper highlight color bottom.</value>
		public static Color UpperHighlightColorBottom
		{
			get { return _upperHilightColorBottom; }
		}

		/// <summary>
		/// Gets the upper highlight color bottom selected.
		/// </summary>
		/// <value>The upper highlight color bottom selected.</value>
		public static Color UpperHighlightColorBottomSelected
		{
			get { return _skin == ListItemSkin.Green ? _upperHilightColorBottomSelected_Green : _upperHilightColorBottomSelected_Orange; }
		}

		/// <summary>
		/// Gets the upper highlight color top.
		/// </summary>
		/// <value>The upper highlight color top.</value>
		public static Color UpperHighlightColorTop
		{
			get { return _upperHilightColorTop; }
		}

		/// <summary>
		/// Gets the upper highlight color top selected.
		/// </summary>
		/// <value>The upper highlight color top selected.</value>
		public static Color UpperHighlightColorTopSelected
		{
			get { return _skin == ListItemSkin.Green ? _upperHilightColorTopSelected_Green : _upperHilightColorTopSelected_Orange; }
		}

		/// <summary>
		/// Gets the height of the upper highlight.
		/// </summary>
		/// <value>The height of the upper highlight.</value>
		public static int UpperHighlightHeight
		{
			// A 20-pixel item gets a 15-pixel upper band and a 5-pixel lower band; items shorter
			// than 15 give the lower rectangle a negative height.
			get { return 15; }
		}

		/// <summary>
		/// Paints the background of the item.
		/// </summary>
		/// <param name="pi">The paint info object that holds all provided information on the current paint message.</param>
		public override void PaintBackground(ItemPaintInfo pi)
		{
			if(pi == null)
			{
				throw new ArgumentNullException("pi");
			}

			using(var backBrush = new SolidBrush(Color.Blue))
			{
				using(var backBrush2 = new SolidBrush(Color.White))
				{
					using(var pen = new Pen(Color.Black, 1))
					{
						using(var penSelected = new Pen(SelectedItemOutlineColor, 1))
						{
							pen.DashStyle = DashStyle.Dot;

							// Shrunk by one pixel because DrawRectangle draws one pixel past width
							// and height; a 100x20 item is outlined as 0..99 by 0..19.
							var outlineRectangle = new Rectangle(pi.Bounds.X, pi.Bounds.Y, pi.Bounds.Width - 1, pi.Bounds.Height - 1);

							if(pi.Selected)
							{
								// paint upper highlight area
								var upperRec = new Rectangle(pi.Bounds.X, pi.Bounds.Y, pi.Bounds.Width, UpperHighlightHeight);
								var lowerRec = new Rectangle(pi.Bounds.X, pi.Bounds.Y + UpperHighlightHeight, pi.Bounds.Width, pi.Bounds.Height - UpperHighlightHeight);

								// Inside the Selected branch these conditionals always take the
								// selected colours; the angle of 90 runs each gradient top to
								// bottom.
								using(var upperBrush = new LinearGradientBrush(upperRec, pi.Selected ? UpperHighlightColorTopSelected : UpperHighlightColorTop,
																				pi.Selected ? UpperHighlightColorBottomSelected : UpperHighlightColorBottom, 90))
								{
									using(var lowerBrush = new LinearGradientBrush(lowerRec, pi.Selected ? LowerHighlightColorTopSelected : LowerHighlightColorTop,
																					pi.Selected ? LowerHighlightColorBottomSelected : LowerHighlightColorBottom, 90))
									{
										pi.Graphics.FillRectangle(upperBrush, upperRec);
										pi.Graphics.FillRectangle(lowerBrush, lowerRec);
									}
								}
							}
							else
							{
								// Fill the background
								var r = new Rectangle(pi.Bounds.Left, pi.Bounds.Top + 1, pi.Bounds.Width, pi.Bounds.Height - 2);

								// Read-only items get a neutral grey of 210,210,210 instead of the
								// light blue 241,242,255.
								using(var b = new SolidBrush(Color.FromArgb(pi.ReadOnlyHint ? 210 : 241, pi.ReadOnlyHint ? 210 : 242, pi.ReadOnlyHint ? 210 : 255)))
								{
									pi.Graphics.FillRectangle(b, r);
								}

								// Left decal
								var leftDecalRec = new Rectangle(pi.Bounds.X, pi.Bounds.Y, DecalWidth, pi.Bounds.Height);
								// Fades left to right from opaque white to fully transparent
								// white, lightening the leftmost 180 pixels over the fill.
								using(var brushLeft = new LinearGradientBrush(leftDecalRec, Color.White, Color.FromArgb(0, 255, 255, 255), 0f))
								{
									pi.Graphics.FillRectangle(brushLeft, leftDecalRec);
								}

								// Right decal
								var rightDecalRec = new Rectangle((pi.Bounds.X + pi.Bounds.Width) - DecalWidth + 2, pi.Bounds.Y, DecalWidth + 1, pi.Bounds.Height);
								using(var brushRight = new LinearGradientBrush(rightDecalRec, Color.FromArgb(0, 255, 255, 255), Color.White, 0f))
								{
									rightDecalRec.Offset(1, 0);
									pi.Graphics.FillRectangle(brushRight, rightDecalRec);
								}
							}

							// Render the outline of the item, last
							if(pi.Selected)
							{
								pi.Graphics.DrawRectangle(penSelected, outlineRectangle);
							}

							// Render the focus rectangle, last
							if(pi.Focused)
							{
								// The dotted focus rectangle sits one pixel inside the selection
								// outline so both stay visible.
								outlineRectangle.Inflate(-1, -1);
								pi.Graphics.DrawRectangle(pen, outlineRectangle);
							}
						}
					}
				}
			}
		}
	}
}
