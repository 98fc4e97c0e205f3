/*
 * Wraps two address editors laid side by side and exposes them as one ordered range. The Lower and
 * Upper properties and their IPAddress versions first test the pair in the order typed, then
 * swapped, using IPValidation.IsValidIPAddressRange, so the user may enter the bounds either way
 * round. If neither order passes, the text getters return an empty string and the address getters
 * return null. Key presses from both editors are forwarded through the single KeyPressed event,
 * with this control as sender.
 */
using System.Net;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.UserControls
{
	public sealed partial class IPAddressRangeInput : STUserControl
	{
		public IPAddressRangeInput()
		{
			InitializeComponent();
		}
		
		public event KeyEventHandler KeyPressed;

		public string Lower
		{
			get
			{
				if (IPValidation.IsValidIPAddressRange(uxLow.Text, uxHigh.Text))
				{
					return uxLow.Text;
				}

				if (IPValidation.IsValidIPAddressRange(uxHigh.Text, uxLow.Text))
				{
					return uxHigh.Text;
				}

				return string.Empty;
			}
		}

		public IPAddress LowerIPAddress
		{
			get
			{
				if (IPValidation.IsValidIPAddressRange(uxLow.Text, uxHigh.Text))
				{
					return uxLow.Address;
				}

				if (IPValidation.IsValidIPAddressRange(uxHigh.Text, uxLow.Text))
				{
					return uxHigh.Address;
				}

				return null;
			}
		}

		public string Upper
		{
			get
			{
				if (IPValidation.IsValidIPAddressRange(uxLow.Text, uxHigh.Text))
				{
					return uxHigh.Text;
				}

				if (IPValidation.IsValidIPAddressRange(uxHigh.Text, uxLow.Text))
				{
					return uxLow.Text;
				}

				return string.Empty;
			}
		}

		public IPAddress UpperIPAddress
		{
			get
			{
				if (IPValidation.IsValidIPAddressRange(uxLow.Text, uxHigh.Text))
				{
					return uxHigh.Address;
				}

				if (IPValidation.IsValidIPAddressRange(uxHigh.Text, uxLow.Text))
				{
					return uxLow.Address;
				}

				return null;
			}
		}

		public void ClearAddresses()
		{
			// Setting null on both editors empties them, so afterwards the getters and
			// IsValidRange depend on how IPValidation treats empty text.
			SetLower(null);
			SetUpper(null);
		}

		/// <summary>
		/// Focuses the user control itself first, then moves input focus into the low-bound editor.
		/// </summary>
		public new void Focus()
		{
			(this as Control).Focus();
			uxLow.Focus();
		}

		public bool IsValidRange()
		{
			return
				IPValidation.IsValidIPAddressRange(uxLow.Text, uxHigh.Text) ||
				IPValidation.IsValidIPAddressRange(uxHigh.Text, uxLow.Text);
		}

		public void SetLower(IPAddress address)
		{
			uxLow.Address = address;
		}

		public void SetUpper(IPAddress address)
		{
			uxHigh.Address = address;
		}
		
		private void uxHighKeyPressed(object sender, KeyEventArgs e)
		{
			KeyPressed?.Invoke(this, e);
		}

		private void uxLowKeyPressed(object sender, KeyEventArgs e)
		{
			KeyPressed?.Invoke(this, e);
		}
	}
}
