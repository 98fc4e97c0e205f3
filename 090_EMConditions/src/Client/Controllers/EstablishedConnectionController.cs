using System;
using System.Windows.Forms;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using DevExpress.XtraEditors;
using EMConditions.CommonClasses;
using EMConditions.Client.Views;

using CommonClasses;
using EMConditions.Helpers;
using EMConditions.Properties;

using UEM;
using UEM.Helpers;
using UIFramework.Help;

using Action = UEM.Action;

namespace EMConditions.Client.Controllers
{
	/// <summary>
	/// Controller for Established Connections Properties
	/// </summary>
	class EstablishedConnectionController : ValidPage, IPlugInActionPage
	{
		#region Private variables
		/// <summary>
		/// Contains the data
		/// </summary>
		private object _properties;

		/// <summary>
		/// The connection view
		/// </summary>
		private ConnectionView _view;
		#endregion

		#region IPlugInActionPage implementation
		/// <summary>
		/// Creates the view.
		/// </summary>
		public void CreateView()
		{
			// The view is only built once Properties has been set; with no data the page stays
			// without a view and View returns null.
			if (_properties != null)
			{
				_view = new ConnectionView();
				// Bindings are added before validation is registered so the validators read the
				// bound values of the address and port properties.
				BindControls();
				HideControls();
				_view.TitleLabel.Text = Client.EstablishedConnectionsTitle;
				_view.InstructionLabelControl.Text = Client.EstablishedConnectionsActionDescription;
				_view.ConnectionNameLabelControl.Text = Client.EstablishedConnectionsIPAddressPrompt;
				_view.PortLabelControl.Text = Client.EstablishedConnectionsPortPrompt;
				_view.HelpText = Resources.EstablishedConnectionExamples;
				AddCustomValidation();
			}
		}


		/// <summary>
		/// Destroys the view
		/// </summary>
		public void DestroyView()
		{
			if (_view != null)
			{
				_view.Dispose();
				_view = null;
			}
		}


		/// <summary>
		/// Reflection property
		/// </summary>
		/// <value></value>
		public string PageName
		{
			get { return Client.ConnectingDevicePageName; }
		}


		/// <summary>
		/// Reflection property
		/// </summary>
		/// <value></value>
		public object Properties
		{
			set { _properties = value; }
		}


		/// <summary>
		/// Reflection property
		/// </summary>
		/// <value></value>
		public UserControl View
		{
			get { return _view; }
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Add Established connection validation
		/// </summary>
		private void AddCustomValidation()
		{
			AddEditor(_view.ConnectionNameControl, ValidationType.Custom, Resources.CommonErrorMessage, ValidationOptions.None,
				new CustomValidator(ADHelper.ValidateIP));
			AddEditor(_view.PortValueControl, ValidationType.Custom, Resources.CommonErrorMessage, ValidationOptions.None,
				new CustomValidator(ValidatePortNumber));
		}
		/// <summary>
		/// Binds controls to underlying data objects
		/// </summary>
		private void BindControls()
		{
			// The true flag is passed through to the helper; the address and port properties are
			// created on the returned action if absent.
			Action action = PropertyHelper.GetActionFromProperties(_properties, true);
			ActionProperty ip = PropertyHelper.CreateProperty(action.ActionProperties, "address");
			_view.ConnectionNameControl.DataBindings.Add("Text", ip, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			ActionProperty port = PropertyHelper.CreateProperty(action.ActionProperties, "port");
			_view.PortValueControl.DataBindings.Add("Text", port, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

			// Validation runs on losing focus as well as through the page, so a bad entry is
			// flagged as soon as the user leaves the field.
			_view.ConnectionNameControl.LostFocus += IPAddress_LostFocus;
			_view.PortValueControl.LostFocus += Port_LostFocus;
		}

		/// <summary>
		/// Shows and enables the port controls.
		/// </summary>
		private void HideControls()
		{
			// Despite its name this method shows and enables the port controls, which the shared
			// connection view can otherwise leave hidden.
			_view.PortLabelControl.Enabled = true;
			_view.PortValueControl.Enabled = true;
			_view.PortLabelControl.Visible = true;
			_view.PortValueControl.Visible = true;
		}

		/// <summary>
		/// Called when IP Address control loses focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IPAddress_LostFocus(object sender, EventArgs e)
		{
			ValidateEditor((BaseEdit)sender);
		}

		/// <summary>
		/// Called when port control loses focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Port_LostFocus(object sender, EventArgs e)
		{
			ValidateEditor((BaseEdit)sender);
		}

		/// <summary>
		/// Validator for the port number control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void ValidatePortNumber(object sender, ValidationArgs args)
		{
			BaseEdit control = sender as BaseEdit;
			if (control != null)
			{
				// EditValue is cast straight to string, so a non-string edit value throws here
				// rather than marking the control invalid.
				var value = (string)control.EditValue;
				args.Valid =
					NetworkConnectionPortValidator.IsValidPortString(value);
			}
		}

		#endregion

	}
}
