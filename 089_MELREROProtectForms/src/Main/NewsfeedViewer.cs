/*
 * Hosts a Newsfeed control that fills the window, and feeds it the items given to the constructor.
 * When resources are set, it passes the items to the control and stores the newest item timestamp
 * in configuration as RecentContentTimestamp.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Main
{
	using UserControlsSTForm = UI.UserControls.STForm;
	using UserInterfaceControllers = UI.Controllers;

	public sealed class NewsfeedViewer : UserControlsSTForm
	{
		private readonly IReadOnlyList<NewsfeedItem> _items;
		private System.ComponentModel.IContainer components;
		private Newsfeed uxNewsfeed;

		public NewsfeedViewer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The parameterless constructor leaves _items null, so SetResources needs an instance
		/// built through this constructor.
		/// </summary>
		public NewsfeedViewer(IReadOnlyList<NewsfeedItem> items) : this()
		{
			_items = items;
		}

		protected override Task OnShownAsync()
		{
			uxNewsfeed.OnShown();

			return Task.CompletedTask;
		}

		protected override void SetResources()
		{
			uxNewsfeed.SetModel(_items);

			UserInterfaceControllers.Configuration.Protect.RecentContentTimestamp = _items.Max(i => i.Timestamp);

			Text = FormResources.NewsfeedViewerTitle;
		}

		protected override void SetWindowSizeAndLocation()
		{
			// The window is sized and placed relative to Owner, so an owner must be set before it
			// is shown.
			SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 90);
		}

		protected override void Dispose(bool disposing)
		{
			SetCanceled();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			uxNewsfeed = new Newsfeed();
			SuspendLayout();
			// 
			// uxNewsfeed
			// 
			uxNewsfeed.Dock = DockStyle.Fill;
			uxNewsfeed.Location = new Point(0, 0);
			uxNewsfeed.Margin = new Padding(2);
			uxNewsfeed.MinimumSize = new Size(640, 480);
			uxNewsfeed.Name = "uxNewsfeed";
			uxNewsfeed.Size = new Size(1254, 812);
			uxNewsfeed.TabIndex = 0;
			// 
			// NewsfeedViewer
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1254, 812);
			Controls.Add(uxNewsfeed);
			MinimizeBox = false;
			MinimumSize = new Size(400, 300);
			Name = "NewsfeedViewer";
			ShowInTaskbar = false;
			ResumeLayout(false);
		}
	}
}
