// Stand-in for the DevExpress library (DevExpress.Utils.Drawing painters), written from the callers.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>What a painter draws: bounds, state, cache.</summary>
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state) { Cache = cache; Bounds = bounds; State = state; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    /// <summary>Draws one kind of element.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }
        public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e) { return e.Bounds; }
        public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e) { return Rectangle.Empty; }
        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            var old = e.Cache;
            e.Cache = cache;
            try { painter.DrawObject(e); } finally { e.Cache = old; }
        }
        public static void DrawObject(Graphics g, ObjectPainter painter, ObjectInfoArgs e)
        {
            using (var c = new GraphicsCache(g)) DrawObject(c, painter, e);
        }
    }
}
