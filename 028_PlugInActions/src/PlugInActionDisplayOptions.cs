/*
 * Holds how an action's dialog is shown: whether override is supported, whether the
 * expand-variables tip appears, and the dialog width and height. All values are set once in the
 * constructor and only read afterwards.
 */
using System.Drawing;
namespace PlugInActions
{
	public class PlugInActionDisplayOptions
	{
		private const int DefaultDialogHeight = 670;
		private const int DefaultDialogWidth = 600;
		private readonly int _dialogSizeX;
		private readonly int _dialogSizeY;
		private readonly bool _showExpandVarTip;
		private readonly bool _supportsOverride;

		/// <summary>
		/// Without an explicit size the dialog is 600 wide by 670 high.
		/// </summary>
		public PlugInActionDisplayOptions(bool supportOverride, bool showExpandVarTip) : this(supportOverride, showExpandVarTip, DefaultDialogWidth, DefaultDialogHeight) { }
		public PlugInActionDisplayOptions(bool supportOverride, bool showExpandvarTip, int dialogSizeX, int dialogSizeY)
		{
			_supportsOverride = supportOverride;
			_showExpandVarTip = showExpandvarTip;
			_dialogSizeX = dialogSizeX;
			_dialogSizeY = dialogSizeY;
		}

		public int DialogSizeX
		{
			get { return _dialogSizeX; }
		}

		public int DialogSizeY
		{
			get { return _dialogSizeY; }
		}

		public bool ShowExpandVarTip
		{
			get { return _showExpandVarTip; }
		}

		public bool SupportsOverride
		{
			get { return _supportsOverride; }
		}

		/// <summary>
		/// Packs the stored width (X) and height (Y) into a Size.
		/// </summary>
		public Size GetDialogSize()
		{
			return new Size(_dialogSizeX, _dialogSizeY);
		}
	}
}
