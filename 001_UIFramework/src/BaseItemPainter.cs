namespace UIFramework
{
	/// <summary>
	/// Base class for owner draw item painters.
	/// </summary>
	public class BaseItemPainter
	{
		/// <summary>
		/// Paints the background of the item.
		/// </summary>
		/// <param name="pi">The paint info object that holds all provided information on the current paint message.</param>
		public virtual void PaintBackground(ItemPaintInfo pi)
		{
		}
	}
}
