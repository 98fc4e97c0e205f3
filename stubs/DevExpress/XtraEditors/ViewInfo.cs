// Stand-in for the DevExpress library (DevExpress.XtraEditors.ViewInfo, DevExpress.Utils.Drawing border painters, DevExpress.Utils.Text), written from the callers.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>Something whose height depends on the width it gets.</summary>
    public interface IHeightAdaptable
    {
        int CalcHeight(GraphicsCache cache, int width);
    }

    /// <summary>Draws an editor border and turns client bounds into outer bounds.</summary>
    public class BorderPainter : ObjectPainter
    {
        public int Thickness { get; set; } = 1;
        public virtual Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e)
        {
            var r = e.Bounds; r.Inflate(Thickness, Thickness); return r;
        }
        public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) { var r = e.Bounds; r.Inflate(-Thickness, -Thickness); return r; }
        public override void DrawObject(ObjectInfoArgs e)
        {
            if (e.Cache == null) return;
            var r = e.Bounds; r.Width -= 1; r.Height -= 1;
            e.Cache.Graphics.DrawRectangle(SystemPens.ControlDark, r);
        }
    }
}

namespace DevExpress.Utils.Text
{
    /// <summary>Draws and measures text with simple HTML formatting.</summary>
    public class StringPainter
    {
        public static StringPainter Default { get; } = new StringPainter();
        /// <summary>The text with its formatting tags removed.</summary>
        public string RemoveFormat(string text) { return RemoveFormat(text, false); }
        public string RemoveFormat(string text, bool removeLinks)
        {
            if (string.IsNullOrEmpty(text)) return text ?? string.Empty;
            var s = Regex.Replace(text, "<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
            return System.Net.WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", string.Empty));
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Bounds of an editor's parts.</summary>
    public class BaseEditViewInfo : IDisposable
    {
        public BaseEditViewInfo(BaseEdit owner) { OwnerEdit = owner; Bounds = owner.ClientRectangle; }
        public BaseEdit OwnerEdit { get; }
        public Rectangle Bounds { get; set; }
        public virtual Rectangle ClientRect { get { var r = Bounds; r.Inflate(-BorderPainter.Thickness, -BorderPainter.Thickness); return r; } }
        public BorderPainter BorderPainter { get; } = new BorderPainter();
        public Utils.AppearanceObject PaintAppearance => OwnerEdit.Properties.Appearance;
        public object EditValue => OwnerEdit.EditValue;
        public string DisplayText => OwnerEdit.Text;
        public Utils.AppearanceObject Appearance => OwnerEdit.Properties.Appearance;
        public void Dispose() { }
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(BaseEdit owner) : base(owner) { }
        public Rectangle MaskBoxRect => OwnerEdit is TextEdit t ? t.MaskBox.Bounds : ClientRect;
    }

    /// <summary>Layout of a memo editor; its height follows its text.</summary>
    public class MemoEditViewInfo : TextEditViewInfo, IHeightAdaptable
    {
        public MemoEditViewInfo(BaseEdit owner) : base(owner) { }
        public int CalcHeight(GraphicsCache cache, int width)
        {
            var text = OwnerEdit.Text ?? string.Empty;
            var size = TextRenderer.MeasureText(cache.Graphics, text.Length == 0 ? " " : text, OwnerEdit.Font, new Size(Math.Max(1, width), int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            return size.Height + 2;
        }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(BaseEdit owner) : base(owner) { }
    }
}

namespace DevExpress.XtraEditors.Container
{
    /// <summary>A control that hosts in-place editors (grids, tree lists).</summary>
    public class EditorContainer : Control
    {
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public Repository.RepositoryItemCollection RepositoryItems { get; } = new Repository.RepositoryItemCollection();
        public Repository.PersistentRepository ExternalRepository { get; set; }
        private Utils.ToolTipController _toolTipController;
        /// <summary>The controller that shows this control's tool tips; it is attached to the control when set.</summary>
        public Utils.ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set { if (_toolTipController == value) return; _toolTipController?.DetachControl(this); _toolTipController = value; value?.AttachControl(this); }
        }
    }
}

namespace DevExpress.Customization
{
    /// <summary>Lets the user pick the palette of the active skin.</summary>
    public class SvgSkinPaletteSelector : XtraEditors.XtraForm
    {
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        public SvgSkinPaletteSelector(Form owner)
        {
            Owner = owner;
            Text = "Palette";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(260, 300);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_list); Controls.Add(ok);
            AcceptButton = ok;
            // This stub offers a fixed list of five palette names, whereas the DevExpress selector
            // lists the palettes that the active skin actually defines, so a name chosen here may
            // not exist in the skin that is running.
            foreach (var p in new[] { "DefaultSkinPalette", "Darkness", "Fire", "Ocean", "Forest" }) _list.Items.Add(p);
            _list.SelectedItem = string.IsNullOrEmpty(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSvgPaletteName) ? "DefaultSkinPalette" : DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSvgPaletteName;
            ok.Click += (s, e) =>
            {
                if (_list.SelectedItem is string name)
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName, name);
            };
        }
    }
}
