/*
 * Split container that starts each panel with a minimum size of 100 and shows the split glyph. It
 * can also persist its layout to a file. SaveLayout writes to the path remembered by the last
 * LoadLayout call, so LoadLayout has to run before saving has a target.
 */
namespace MELRERO.UI.UserControls;

using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

[ToolboxItem(true)]
public sealed class STSplitContainer : SplitContainerControl
{
    private string _layoutFilePath;

    public STSplitContainer()
    {
        this.Panel1.MinSize = 100;
        this.Panel2.MinSize = 100;

        this.ShowSplitGlyph = DefaultBoolean.True;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue(100)]
    public int Panel1MinSize
    {
        get { return this.Panel1.MinSize; }
        set { this.Panel1.MinSize = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue(100)]
    public int Panel2MinSize
    {
        get { return this.Panel2.MinSize; }
        set { this.Panel2.MinSize = value; }
    }

	public void LoadLayout(string layoutFilePath)
    {
        _layoutFilePath = layoutFilePath;
        DevExpressExtensions.LoadLayoutFromFile(this, layoutFilePath);
    }

    public void SaveLayout()
    {
        // Uses the path from the most recent LoadLayout. Before any load, the path is null.
        DevExpressExtensions.SaveLayoutToFile(this, _layoutFilePath);
    }
}
