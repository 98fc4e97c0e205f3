// Stand-in for GrapeCity.ActiveReports (GrapeCity.ActiveReports.Drawing), which no package
// registry serves: the text alignments report controls take.
namespace GrapeCity.ActiveReports.Drawing
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }

    public enum VerticalTextAlignment
    {
        Top,
        Middle,
        Bottom
    }
}

namespace GrapeCity.ActiveReports.Controls
{
    /// <summary>Stand-in: the corner radius of a shape, in inches.</summary>
    public struct CornersRadius
    {
        public CornersRadius(float radius)
        {
            Default = radius;
        }

        public float Default { get; set; }

        public static explicit operator CornersRadius(float radius)
        {
            return new CornersRadius(radius);
        }
    }
}

namespace GrapeCity.ActiveReports.Rendering.Charting
{
    /// <summary>Stand-in: reports import this namespace but call none of its chart types; a type keeps it in the assembly.</summary>
    internal static class ChartingNamespace
    {
    }
}
