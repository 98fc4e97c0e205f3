/*
 * Holds a product control list, given by the caller, that Add appends controls to directly, along
 * with two column widths that the caller sets and reads.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed class ProductListState
    {
        readonly IList<Control> _products;

        internal ProductListState(IList<Control> products)
        {
            _products = products;
        }

        public int DeployableColumnWidth { get; set; }

        internal int ServicePackColumnWidth { get; set; }

        internal void Add(Control control)
        {
            _products.Add(control);
        }
    }
}
