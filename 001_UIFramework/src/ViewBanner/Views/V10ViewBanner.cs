/*
 * A banner control that shows an optional left image and a title label. The title also serves as
 * the heading of a balloon tooltip on the image.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace UIFramework.ViewBanner.Views
{
	public partial class V10ViewBanner : DevExpress.XtraEditors.XtraUserControl
	{
		public V10ViewBanner()
		{
			// The tooltip settings must come after InitializeComponent, which creates toolTip1.
			// The tip appears after a 500 ms hover and stays up for 20 seconds.
			this.InitializeComponent();
			this.toolTip1.AutoPopDelay = 20000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ReshowDelay = 100;
			this.toolTip1.ToolTipIcon = ToolTipIcon.Info;
		}

		/// <summary>
		/// Always reports true, and assignments are ignored.
		/// </summary>
		public override bool AutoSize
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				// The colour is also applied to the title label's caption appearance.
				this.lblTitleItem.AppearanceItemCaption.ForeColor = value;
			}
		}

		/// <summary>
		/// Hidden from designer serialization, so the value must be set in code at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image LeftImage
		{
			get
			{
				return this.imgLeft.Image;
			}
			set
			{
				this.imgLeft.Image = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LeftImageToolTip
		{
			get
			{
				return this.toolTip1.GetToolTip(this.imgLeft);
			}
			set
			{
				this.toolTip1.SetToolTip(this.imgLeft, value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LeftImageVisible
		{
			get
			{
				return this.imgLeft.Visible;
			}
			set
			{
				this.imgLeft.Visible = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Title
		{
			get
			{
				return this.lblTitleItem.Text;
			}
			set
			{
				this.lblTitleItem.Text = value;
				// The title is also used as the tooltip heading shown over the image.
				this.toolTip1.ToolTipTitle = value;
			}
		}
	}
}
