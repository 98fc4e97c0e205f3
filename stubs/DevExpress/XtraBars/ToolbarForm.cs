// Stand-in for the DevExpress library (DevExpress.XtraBars.ToolbarForm): a form with a bar of links along
// its top (the title bar items), shown as a MenuStrip. Written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.ToolbarForm
{
    /// <summary>Manager of the items a toolbar form shows.</summary>
    public class ToolbarFormManager : BarManager
    {
        public ToolbarFormManager() { }

        public ToolbarFormManager(IContainer container) : base(container) { }
    }

    /// <summary>The strip along the top of a toolbar form; its title links show as menu items.</summary>
    [ToolboxItem(true)]
    public class ToolbarFormControl : Control, ISupportInitialize, IBarLinksOwner
    {
        /// <summary>
        /// The title links are shown in a MenuStrip docked below the form's own caption. DevExpress
        /// instead draws the ToolbarFormControl's items inside the form's title bar.
        /// </summary>
        private readonly MenuStrip _strip = new MenuStrip { Dock = DockStyle.Fill, Stretch = true };
        private int _initCount;

        public ToolbarFormControl()
        {
            TitleItemLinks = new BarItemLinkCollection(this);
            Dock = DockStyle.Top;
            Controls.Add(_strip);
            Height = _strip.PreferredSize.Height;
        }

        public BarItemLinkCollection TitleItemLinks { get; }

        public ToolbarFormManager Manager { get; set; }

        public ToolbarForm ToolbarForm { get; set; }

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }

            OnLinksChanged();
        }

        public void OnLinksChanged()
        {
            if (_initCount > 0)
            {
                return;
            }

            _strip.SuspendLayout();
            BarManager.FillItems(_strip.Items, TitleItemLinks, false);
            foreach (ToolStripItem item in _strip.Items)
            {
                if (item is ToolStripDropDownButton || item is ToolStripButton)
                {
                    item.DisplayStyle = item.Image != null && string.IsNullOrEmpty(item.Text) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                }
            }

            _strip.ResumeLayout();
            Height = Math.Max(_strip.PreferredSize.Height, 24);
        }
    }

    /// <summary>A form whose top shows a ToolbarFormControl.</summary>
    public class ToolbarForm : DevExpress.XtraEditors.XtraForm
    {
        private ToolbarFormControl _control;
        private bool _showText = true;
        private string _text = string.Empty;

        /// <summary>Whether the title bar shows the form's text; Text keeps its value either way.</summary>
        [DefaultValue(true)]
        public bool ShowText
        {
            get { return _showText; }
            set { _showText = value; base.Text = value ? _text : string.Empty; }
        }

        public override string Text
        {
            get { return _text; }
            set { _text = value ?? string.Empty; base.Text = _showText ? _text : string.Empty; }
        }

        /// <summary>When the form shows itself; derived forms may choose after their initialization.</summary>
        protected virtual DevExpress.XtraEditors.FormShowMode ShowMode => DevExpress.XtraEditors.FormShowMode.Default;

        public ToolbarFormControl ToolbarFormControl
        {
            get { return _control; }
            set
            {
                _control = value;
                if (value != null)
                {
                    value.ToolbarForm = this;
                }
            }
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    /// <summary>Dock manager of a form (the parts name the namespace only).</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }

        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }

        /// <summary>
        /// BeginInit and EndInit have empty bodies in this stub, so no setup is held back and
        /// finished at EndInit as it is in the library's DockManager.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    /// <summary>A frame that shows one of its pages at a time.</summary>
    public class NavigationFrame : Panel
    {
        public System.Collections.Generic.List<NavigationPage> Pages { get; } = new System.Collections.Generic.List<NavigationPage>();

        public NavigationPage SelectedPage
        {
            // The selection is read back from page visibility. Control.Visible stays false until
            // the frame and its parents are shown, so this returns null before the form appears.
            // DevExpress NavigationFrame keeps its selected page itself.
            get { return Pages.Find(p => p.Visible); }
            set
            {
                foreach (NavigationPage page in Pages)
                {
                    page.Visible = page == value;
                }
            }
        }
    }

    public class NavigationPage : Panel
    {
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    public class AlertInfo
    {
        public AlertInfo(string caption, string text) { Caption = caption; Text = text; }
        public AlertInfo(string caption, string text, Image image) : this(caption, text) { Image = image; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(AlertInfo info, AlertForm form) { Info = info; AlertForm = form; }
        public AlertInfo Info { get; }
        public AlertForm AlertForm { get; }
    }

    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertButton
    {
        public AlertButton() { }
        public AlertButton(Image image) { Image = image; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
    }

    public class AlertButtonClickEventArgs : EventArgs
    {
        public AlertButtonClickEventArgs(AlertButton button, AlertInfo info, AlertForm form) { Button = button; Info = info; AlertForm = form; }
        public AlertButton Button { get; }
        public string ButtonName => Button?.Name;
        public AlertInfo Info { get; }
        public AlertForm AlertForm { get; }
    }

    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

    /// <summary>A small notice window near the corner of the screen.</summary>
    public class AlertForm : Form
    {
        internal AlertForm(AlertControl owner, AlertInfo info)
        {
            Info = info;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 110);
            Text = info.Caption;
            var text = new Label { Text = info.Text, Dock = DockStyle.Fill, Padding = new System.Windows.Forms.Padding(8) };
            text.Click += (s, e) => owner.RaiseAlertClick(info, this);
            Controls.Add(text);
            if (info.Image != null)
            {
                Controls.Add(new PictureBox { Image = info.Image, Dock = DockStyle.Left, Width = 48, SizeMode = PictureBoxSizeMode.CenterImage });
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28, FlowDirection = FlowDirection.RightToLeft };
            foreach (AlertButton button in owner.Buttons)
            {
                AlertButton b = button;
                var control = new Button { Text = b.Hint ?? b.Name, Image = b.Image, AutoSize = true };
                control.Click += (s, e) => owner.RaiseButtonClick(b, info, this);
                buttons.Controls.Add(control);
            }

            if (buttons.Controls.Count > 0)
            {
                Controls.Add(buttons);
            }

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 8, area.Bottom - (Height + 8) * (owner.AlertFormList.Count + 1));
        }

        public AlertInfo Info { get; }
    }

    /// <summary>Shows notices in alert windows and reports clicks on them.</summary>
    public class AlertControl : Component
    {
        public AlertControl() { }

        public AlertControl(IContainer container) { container?.Add(this); }

        public System.Collections.Generic.List<AlertForm> AlertFormList { get; } = new System.Collections.Generic.List<AlertForm>();

        public System.Collections.Generic.List<AlertButton> Buttons { get; } = new System.Collections.Generic.List<AlertButton>();

        public int AutoFormDelay { get; set; } = 7000;

        /// <summary>
        /// ShowCloseButton, ShowPinButton and AllowHtmlText are stored but never read. Alert
        /// windows here get no pin button and show markup as plain text, unlike DevExpress, which
        /// honours these settings.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;

        public bool ShowPinButton { get; set; } = true;

        public bool AllowHtmlText { get; set; }

        public event AlertClickEventHandler AlertClick;

        public event AlertButtonClickEventHandler ButtonClick;

        /// <summary>
        /// This event is raised from FormClosed with EventArgs.Empty. Handlers hear of the close
        /// only after the window has gone and get no alert form, unlike DevExpress, which raises
        /// FormClosing while the alert form is closing.
        /// </summary>
        public event EventHandler FormClosing;

        public void Show(Form owner, string caption, string text) => Show(owner, new AlertInfo(caption, text));

        public void Show(Form owner, string caption, string text, Image image) => Show(owner, new AlertInfo(caption, text, image));

        public void Show(Form owner, AlertInfo info)
        {
            var form = new AlertForm(this, info);
            AlertFormList.Add(form);
            form.FormClosed += (s, e) =>
            {
                AlertFormList.Remove(form);
                FormClosing?.Invoke(this, EventArgs.Empty);
            };
            if (AutoFormDelay > 0)
            {
                // The timer closes the window after AutoFormDelay even while the mouse is over it.
                // DevExpress keeps an alert open while it is hovered.
                var timer = new Timer { Interval = AutoFormDelay };
                timer.Tick += (s, e) =>
                {
                    timer.Dispose();
                    if (!form.IsDisposed)
                    {
                        form.Close();
                    }
                };
                timer.Start();
            }

            form.Show(owner);
        }

        internal void RaiseAlertClick(AlertInfo info, AlertForm form) => AlertClick?.Invoke(this, new AlertClickEventArgs(info, form));

        internal void RaiseButtonClick(AlertButton button, AlertInfo info, AlertForm form) => ButtonClick?.Invoke(this, new AlertButtonClickEventArgs(button, info, form));

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (AlertForm form in AlertFormList.ToArray())
                {
                    form.Close();
                }
            }

            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    /// <summary>A gallery of items in a control.</summary>
    public class GalleryControl : Control
    {
        /// <summary>
        /// The control paints nothing in this stub. Items added to Gallery are held but never
        /// drawn, unlike the DevExpress GalleryControl.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonGalleryItemsGallery Gallery { get; } = new DevExpress.XtraBars.Ribbon.RibbonGalleryItemsGallery();
    }
}
