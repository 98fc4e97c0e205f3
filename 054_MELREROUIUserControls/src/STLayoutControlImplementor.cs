/*
 * Layout-control implementor whose CreateLayoutGroup always returns a new STLayoutControlGroup and
 * ignores the parent argument.
 */
using DevExpress.XtraLayout;

namespace MELRERO.UI.UserControls
{
    public sealed class STLayoutControlImplementor : LayoutControlImplementor
    {
        public STLayoutControlImplementor(ILayoutControlOwner owner) : base(owner)
        {
			 
        }
        public override LayoutGroup CreateLayoutGroup(LayoutGroup parent)
        {
            return new STLayoutControlGroup();
        }

    }
}
