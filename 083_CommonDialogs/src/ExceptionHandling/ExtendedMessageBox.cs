/*
 * Defines a DevExpress form for an extended message box. It has a text label with an optional icon
 * in a top panel, a memo and a web browser in a middle panel, and up to three buttons plus a show
 * toggle in a bottom panel. The properties expose these child controls so outside code can fill
 * and arrange them. When the label or icon changes size or visibility, the top panel is resized.
 * The memo and button panels then shift by the same amount, so they keep their places below it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using AM.Utilities;
using CommonDialogs.Properties;

namespace CommonDialogs.ExceptionHandling
{
    public class ExtendedMessageBox : XtraForm
    {
        #region Design Code
        #region Instance Members
        private System.ComponentModel.IContainer components;
        private LabelControl lblText;
        private PictureEdit imgIcon;
        private PanelControl panelMemo;
        private MemoEdit memoText;
        private SimpleButton btnShow;
        private SimpleButton buttonRight;
        private SimpleButton buttonMiddle;
        private SimpleButton buttonLeft;
        private ImageCollection imageCollection1;
        private System.Windows.Forms.WebBrowser webBrowser;
        private PanelControl panelControl1;
        private PanelControl panelButtons;
        #endregion

        /// <summary>
        /// The up and down images are appended after InitializeComponent has loaded the image
        /// collection from resources.
        /// </summary>
        public ExtendedMessageBox()
        {
            this.InitializeComponent();

            this.imageCollection1.AddImage(Resources.up_16);
            this.imageCollection1.AddImage(Resources.down_16);

            // The form starts hidden, so ResizeTextPanel does nothing until the form becomes
            // visible.
            this.Visible = false;
        }

        #region Instance Properties
        public SimpleButton ButtonLeft
        {
            get { return this.buttonLeft; }
        }

        public SimpleButton ButtonMiddle
        {
            get { return this.buttonMiddle; }
        }

        public SimpleButton ButtonRight
        {
            get { return this.buttonRight; }
        }

        public SimpleButton ButtonShow
        {
            get { return this.btnShow; }
        }

        public LabelControl Label
        {
            get { return this.lblText; }
        }

        public MemoEdit Memo
        {
            get { return this.memoText; }
        }

        public PanelControl PanelButtons
        {
            get { return this.panelButtons; }
        }

        public PanelControl PanelMemo
        {
            get { return this.panelMemo; }
        }

        public PictureEdit PictureBox
        {
            get { return this.imgIcon; }
        }

        /// <summary>
        /// Title is an alias for the form's Text, which is its caption.
        /// </summary>
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public WebBrowser WebBrowser
        {
            get { return this.webBrowser; }
        }
        #endregion
        #endregion

        private void imgIcon_VisibleChanged(object sender, EventArgs e)
        {
            this.ResizeTextPanel();
        }

        private void lblText_SizeChanged(object sender, EventArgs e)
        {
            this.ResizeTextPanel();
        }

        /// <summary>
        /// Makes the top panel exactly tall enough for the label, or for the label and the icon
        /// when the icon is visible. Example: label bottom 60, visible icon bottom 48, panel height
        /// 40 gives a required height of 60 and a diff of 20. The form, MaximumSize, and the panel
        /// all grow by 20, and the memo and button panels move down by 20. A negative diff shrinks
        /// everything the same way.
        /// </summary>
        private void ResizeTextPanel()
        {
            try
            {
                if (!this.Visible)
                {
                    return;
                }

                int panelHeight = this.lblText.Bottom;
                if (this.imgIcon.Visible)
                {
                    panelHeight = Math.Max(this.lblText.Bottom, this.imgIcon.Bottom);
                }

                if (panelHeight != this.panelControl1.Height)
                {
                    int diff = panelHeight - this.panelControl1.Height;

                    // MaximumSize is raised before Height, so a cap from the form's previous
                    // maximum size does not clamp the new height.
                    this.MaximumSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height + diff);

                    this.Height += diff;
                    this.panelMemo.Top += diff;
                    this.panelButtons.Top += diff;
                    this.panelControl1.Height += diff;
                }
            }
            catch (Exception exception)
            {
                // Layout exceptions are swallowed unless ExceptionHandler.ShouldRethrow asks for
                // them to propagate.
                if (ExceptionHandler.ShouldRethrow(exception))
                {
                    throw;
                }
            }
        }

        #region Design Code
        #region Instance Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedMessageBox));
            this.lblText = new DevExpress.XtraEditors.LabelControl();
            this.imgIcon = new DevExpress.XtraEditors.PictureEdit();
            this.panelMemo = new DevExpress.XtraEditors.PanelControl();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.memoText = new DevExpress.XtraEditors.MemoEdit();
            this.buttonMiddle = new DevExpress.XtraEditors.SimpleButton();
            this.buttonLeft = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRight = new DevExpress.XtraEditors.SimpleButton();
            this.btnShow = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMemo)).BeginInit();
            this.panelMemo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblText.Appearance.Font")));
            this.lblText.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblText.Appearance.ForeColor")));
            this.lblText.Appearance.Options.UseFont = true;
            this.lblText.Appearance.Options.UseForeColor = true;
            this.lblText.Appearance.Options.UseTextOptions = true;
            this.lblText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblText.Name = "lblText";
            this.lblText.SizeChanged += new System.EventHandler(this.lblText_SizeChanged);
            // 
            // imgIcon
            // 
            this.imgIcon.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.imgIcon, "imgIcon");
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Properties.AllowFocused = false;
            this.imgIcon.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("imgIcon.Properties.Appearance.BackColor")));
            this.imgIcon.Properties.Appearance.Options.UseBackColor = true;
            this.imgIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.imgIcon.Properties.ShowMenu = false;
            this.imgIcon.VisibleChanged += new System.EventHandler(this.imgIcon_VisibleChanged);
            // 
            // panelMemo
            // 
            this.panelMemo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMemo.Controls.Add(this.webBrowser);
            this.panelMemo.Controls.Add(this.memoText);
            resources.ApplyResources(this.panelMemo, "panelMemo");
            this.panelMemo.Name = "panelMemo";
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            // 
            // memoText
            // 
            resources.ApplyResources(this.memoText, "memoText");
            this.memoText.Name = "memoText";
            // 
            // buttonMiddle
            // 
            resources.ApplyResources(this.buttonMiddle, "buttonMiddle");
            this.buttonMiddle.Name = "buttonMiddle";
            // 
            // buttonLeft
            // 
            resources.ApplyResources(this.buttonLeft, "buttonLeft");
            this.buttonLeft.Name = "buttonLeft";
            // 
            // buttonRight
            // 
            resources.ApplyResources(this.buttonRight, "buttonRight");
            this.buttonRight.Name = "buttonRight";
            // 
            // btnShow
            // 
            this.btnShow.ImageOptions.ImageIndex = 1;
            this.btnShow.ImageOptions.ImageList = this.imageCollection1;
            this.btnShow.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblText);
            this.panelControl1.Controls.Add(this.imgIcon);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.buttonMiddle);
            this.panelButtons.Controls.Add(this.buttonLeft);
            this.panelButtons.Controls.Add(this.buttonRight);
            this.panelButtons.Controls.Add(this.btnShow);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // $this
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ExtendedMessageBox.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMemo);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelControl1);
            this.LookAndFeel.SkinName = "Black";
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtendedMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMemo)).EndInit();
            this.panelMemo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
