using System;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
	/// <summary>
	/// Base of the pages the options dialog hosts. A page reports each edit through
	/// <see cref="ChangeMade"/> and hides what the current licence does not allow.
	/// </summary>
	public class OptionsPageBase : STUserControl
	{
		/// <summary>
		/// Raised by <see cref="OnChangeMade"/> when the user edits a value on the page.
		/// </summary>
		public event EventHandler ChangeMade;

		/// <summary>
		/// Restricts the page to what the current licence allows. The base hides nothing.
		/// </summary>
		protected virtual void RestrictViewByLicense()
		{
		}

		/// <summary>
		/// Raises <see cref="ChangeMade"/>.
		/// </summary>
		protected virtual void OnChangeMade(object sender, EventArgs e)
		{
			ChangeMade?.Invoke(sender, e);
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!IsActuallyDesignMode())
			{
				RestrictViewByLicense();
			}

			base.OnLoad(e);
		}
	}
}
