/*
 * A marquee bar whose Start and Stop switch the animation and the control's Enabled state
 * together.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace MELRERO.UI.UserControls
{
	[ToolboxItem(true)]
	public sealed class STMarqueProgressBarControl : MarqueeProgressBarControl
	{
		public void Start()
		{
			Properties.Stopped = false;
			Enabled = true;
		}

		public void Stop()
		{
			Properties.Stopped = true;
			Enabled = false;
		}
	}
}
