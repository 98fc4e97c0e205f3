using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using UEM;


namespace EMConsole.ExpressionBuilder.Controllers
{
	/// <summary>
	/// Class responsible for the creation of menus. 
	/// Each item is an enabled item from a list of <see cref="ReusableConditionLibraryWrapper"/>.
	/// </summary>
	public static class ReusableConditionMenuBuilder
	{
		/// <summary>
		/// Build menu containing instances for all the enabled <see cref="ReusableConditionLibraryWrapper"/>
		/// from a list supplied as first parameter.
		/// </summary>
		public static BarItem[] BuildMenu(
			List<Branch> reusableConditions, BarManager barManager, ItemClickEventHandler itemClickCallback)
		{
			var barItems = new List<BarItem>();
			// Only enabled conditions get a button, in their original order.
			reusableConditions.Where(branch => branch.Enabled).
				ToList().
				ForEach(branch => barItems.Add(BuildBarButtonItem(branch, barManager, itemClickCallback)));
			return barItems.ToArray();
		}

		/// <summary>
		/// Create a <see cref="BarButtonItem"/> representing the <see cref="ReusableConditionLibraryWrapper"/>.
		/// </summary>
		/// <param name="reusableConditionBranch"></param>
		/// <param name="barManager"></param>
		/// <param name="itemClickCallback"></param>
		/// <returns></returns>
		static BarItem BuildBarButtonItem(Branch reusableConditionBranch, BarManager barManager, ItemClickEventHandler itemClickCallback)
		{
			BarButtonItem barButtonItem = new BarButtonItem();

			try
			{
				barButtonItem.Caption = reusableConditionBranch.Name;
				barButtonItem.Glyph = ExpressionBuilder.reusable_conditions_16;
				// The click handler can read the Branch back from Tag.
				barButtonItem.Tag = reusableConditionBranch;
				barButtonItem.Manager = barManager;
				barButtonItem.ItemClick += itemClickCallback;
				return barButtonItem;
			}
			catch
			{
				// A button that failed part way through setup is disposed before the exception
				// propagates, so no half-built item is left registered.
				barButtonItem.Dispose();
				throw;
			}
		}
	}
}
