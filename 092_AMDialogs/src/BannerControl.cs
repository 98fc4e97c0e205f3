/*
 * Draws a banner as two stacked vertical gradients with a white caption centered vertically over
 * them. The constructor turns on double-buffered user painting and sets all four colors to the
 * same gray, so the banner looks flat until Color1 to Color4 are assigned. OnPaint splits the
 * height into an upper band (Color1 to Color2) and a lower band (Color3 to Color4), then measures
 * and draws Caption. Setting Caption or resizing invalidates the control so OnPaint runs again; a
 * new color shows on the next repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AM.Dialogs
{
    public class BannerControl : UserControl
    {
        private Color m_color1;
        private Color m_color2;
        private Color m_color3;
        private Color m_color4;
        private IContainer components;
        private string _text = string.Empty;

        public BannerControl()
        {
            //This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // Together these styles send every paint through OnPaint into an off-screen buffer
            // without a separate background erase, and ResizeRedraw repaints the whole control
            // when its size changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.m_color1 = Color.FromArgb(119, 119, 119);
            this.m_color2 = Color.FromArgb(119, 119, 119);
            this.m_color3 = Color.FromArgb(119, 119, 119);
            this.m_color4 = Color.FromArgb(119, 119, 119);
            return;
        }

        public string Caption
        {
            get { return _text; }
            set
            {
                _text = value;
                // Invalidate queues a repaint so the new text appears; without it the old caption
                // would stay until something else repaints the control.
                this.Invalidate();
            }
        }

        public Color Color1
        {
            get { return this.m_color1; }
            set { this.m_color1 = value; }
        }

        public Color Color2
        {
            get { return this.m_color2; }
            set { this.m_color2 = value; }
        }

        public Color Color3
        {
            get { return this.m_color3; }
            set { this.m_color3 = value; }
        }

        public Color Color4
        {
            get { return this.m_color4; }
            set { this.m_color4 = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The upper band takes 80% of the height and the lower band the rest; for Height 173
            // the upper band is (int)(173 × 0.8) = 138 pixels tall and the lower band starts at y
            // = 138.
            float GradSizeRatio = 0.8f;
            // Only the horizontal span of the clip is used; the bands always run from the top over
            // the full Height, so the gradients line up whichever strip is being repainted.
            Rectangle ClientRect = new Rectangle(e.ClipRectangle.Left, 0, e.ClipRectangle.Width, this.Height);
            Rectangle GradRect1 = new Rectangle(ClientRect.Left, ClientRect.Top, ClientRect.Width, (int)(ClientRect.Height * GradSizeRatio));
            Rectangle GradRect2 = new Rectangle(ClientRect.Left, ClientRect.Top + (int)(ClientRect.Height * GradSizeRatio), ClientRect.Width, (int)(ClientRect.Height * (1 - GradSizeRatio)));
            // A very short control paints nothing, not even the caption: Height 4 gives a lower
            // band of (int)(4 × 0.2) = 0.
            if (GradRect2.Height <= 0) return;
            if (GradRect1.Height <= 0) return;

            // Angle 90 makes each gradient run top to bottom, from Color1 to Color2 in the upper
            // band and from Color3 to Color4 in the lower band.
            using (LinearGradientBrush brushGradient1 =
                new LinearGradientBrush(GradRect1, this.Color1, this.Color2, 90, false))
            using (LinearGradientBrush brushGradient2 =
                new LinearGradientBrush(GradRect2, this.Color3, this.Color4, 90, false))
            {
                e.Graphics.FillRectangle(brushGradient1, GradRect1);
                e.Graphics.FillRectangle(brushGradient2, GradRect2);

                // The wrap width of Width − 20 matches the 10-pixel margins on each side, so long
                // text wraps onto more lines and the measured height grows.
                System.Drawing.Size TextSize = e.Graphics.MeasureString(this.Caption, this.Font, this.Width - 20).ToSize();
                // The text box is centered vertically with 2 pixels of padding above and below;
                // for Height 173 and text 15 pixels tall it starts at y = (173 − 15) / 2 − 2 = 77.
                Rectangle ddRect = new Rectangle(10, (ClientRect.Height - TextSize.Height) / 2 - 2, this.Width - 20, TextSize.Height + 4);
                // The caption is drawn only when the repainted strip overlaps the text box.
                if (ClientRect.IntersectsWith(ddRect))
                    using (SolidBrush brush = new SolidBrush(Color.White))
                        e.Graphics.DrawString(this.Caption, this.Font, brush, ddRect);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.Invalidate();
        }

        protected override void Dispose( bool disposing )
        {
			// Child components are released only on an explicit Dispose call, not on the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
          }
		    base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BannerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BannerControl";
            this.Size = new System.Drawing.Size(175, 173);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
