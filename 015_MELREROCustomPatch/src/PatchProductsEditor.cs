using System.Linq;
using System.Windows.Forms;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
	/// <summary>
	/// Lists the products a custom patch targets, each checked; unchecking a product removes it
	/// from the patch's affected products.
	/// </summary>
	internal sealed class PatchProductsEditor : STUserControl
	{
		private readonly CheckedListBox lstProducts = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
		private UserGeneratedPatch _patch;
		private bool _isRendering;

		public PatchProductsEditor()
		{
			Controls.Add(lstProducts);
			lstProducts.ItemCheck += LstProductsItemCheck;
		}

		public void SetPatch(UserGeneratedPatch patch)
		{
			_patch = patch;
			Render();
		}

		/// <summary>
		/// Rebuilds the list from the patch, sorted by display name.
		/// </summary>
		public void Render()
		{
			_isRendering = true;
			try
			{
				lstProducts.BeginUpdate();
				lstProducts.Items.Clear();
				if (_patch != null)
				{
					foreach (var product in _patch.AffectedProducts.OrderBy(p => p.DisplayName))
					{
						lstProducts.Items.Add(new ProductEntry(product), true);
					}
				}
				lstProducts.EndUpdate();
			}
			finally
			{
				_isRendering = false;
			}
		}

		private void LstProductsItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (_isRendering || _patch == null || e.NewValue != CheckState.Unchecked)
			{
				return;
			}

			var entry = (ProductEntry)lstProducts.Items[e.Index];
			_patch.Remove(entry.Product);
			// Rebuilt after the check event completes, as the list may not change inside it.
			BeginInvoke(new MethodInvoker(Render));
		}

		private sealed class ProductEntry
		{
			internal ProductEntry(AffectedProduct product) { Product = product; }
			internal AffectedProduct Product { get; }
			public override string ToString() => Product.DisplayName;
		}
	}
}
