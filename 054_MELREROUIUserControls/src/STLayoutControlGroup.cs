/*
 * A layout group that takes its style from STUserLookAndFeel.GroupStyle when it is built, and
 * hides that style from the designer, the property grid and layout serialization. Text and
 * CustomizationFormText pass straight to the base but are also left out of saved layouts.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraLayout;

namespace MELRERO.UI.UserControls
{
	public sealed class STLayoutControlGroup : LayoutControlGroup
	{
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		public new GroupStyle GroupStyle
		{
			get { return base.GroupStyle; }
			set { base.GroupStyle = value; }
		}

		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		public override string CustomizationFormText
		{
			get { return base.CustomizationFormText; }
			set { base.CustomizationFormText = value; }
		}

		[XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		public STLayoutControlGroup()
		{
			GroupStyle = STUserLookAndFeel.GroupStyle;
		}
	}
}
