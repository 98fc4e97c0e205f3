using System;
using System.Windows.Forms;
using EMConditions.CommonController;
using PlugInActions;
using EMConditions.CommonClasses;
using EMConditions.CommonViews;

using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using CommonDialogs.Pickers;

using UEM;
using UEM.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using EMConditions.DnsQuery.Controllers;

using CommonClasses;
using EMConditions.Helpers;
using Resources = EMConditions.Properties.Resources;
using EMConditions.Client.Views;
using System.Text.RegularExpressions;

using Action = UEM.Action;

namespace EMConditions.Client.Controllers
{
	/// <summary>
	/// Controller class for the Client Computer Domain condition.
	/// </summary>
	public class ClientComputerDomainController : DnsQueryController, IPlugInActionPage
	{
		/// <summary>
		/// Constructor for Client Computer test page
		/// </summary>
		public ClientComputerDomainController(ParentConsole parentConsole)
			: base()
		{
			// The console decides which extra controls are wired up and which are hidden.
			m_parentConsole = parentConsole;
		}

		#region IController

		/// <summary>
		/// Create the view instance
		/// </summary>
		public void CreateView()
		{
			if (m_Properties != null)
			{
				// The view is only built once Properties has been set.
				m_View = new DomainMembershipView(m_parentConsole);

				BindControls();
				HideControls();

				m_View.TypeLabel.Text = Client.ClientComputerDomainTitle;
				m_View.DescriptionLabel.Text = Client.ClientComputerDomainDescription;

				AddCustomValidation();
			}
		}

		/// <summary>
		/// Clean up the view instance
		/// </summary>
		public void DestroyView()
		{
			// Events are only removed for the consoles where BindControls configured the DNS query
			// control.
			if (m_parentConsole == ParentConsole.EmConfiguration
				|| m_parentConsole == ParentConsole.EmMobileDrive)
			{
				RemoveEvents();
			}
			// Assumes CreateView built a view; with no properties set m_View is null here.
			m_View.Dispose();
			m_View = null;
		}

		#endregion

		#region IPlugInActionPage

		/// <summary>
		/// The name of the page - used by the shortcut pane to name the icon
		/// so choose wisely.
		/// </summary>
		/// <value></value>
		public string PageName
		{
			get { return Client.ClientComputerDomainPageName; }
		}

		/// <summary>
		/// Complementary to get_Properties - to return the new condition.
		/// </summary>
		/// <value></value>
		public object Properties
		{
			set { m_Properties = value; }
		}

		/// <summary>
		/// The view instance
		/// </summary>
		/// <value></value>
		public UserControl View
		{
			get { return m_View; }
		}

		#endregion

		#region Events handling

		/// <summary>
		/// Handles the Match button click event
		/// </summary>
		/// <param name="sender">the target UI object (DevExpress.XtraEditors.ButtonEdit)</param>
		/// <param name="e">the event arguments</param>
		protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			try
			{
				// The view is the owner so the domain browser is modal to this page.
				IWin32Window owner = m_View;
				var picker = new BrowseDomainTree();
				DialogResult result = picker.ShowDialog(owner.Handle);
				if (result == DialogResult.OK)
				{
					// The text entered depends on the current query kind: DNS keeps the picked
					// name as is and Windows converts it with GetDomianName.
					switch (CurrentQuery)
					{
						case EMConditions.DnsQuery.Helpers.DomainNameQuery.DNS:
							m_View.Match.Text = picker.Domain;
							break;

						case EMConditions.DnsQuery.Helpers.DomainNameQuery.Windows:
							m_View.Match.Text = GetDomianName(picker.Domain);
							break;
					}
				}
				else if (result == DialogResult.Abort)
				{
					// Abort is reported as a browse failure, which arises when no domain can be
					// reached.
					XtraMessageBox.Show(
					EMConditions.Computer.Computer.ComputerDomainDirectoryBrowserErrorMessage + "\nPlease check you are connected to a domain.",
					EMConditions.Computer.Computer.ComputerDomainDirectoryBrowserErrorTitle);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(
					EMConditions.Computer.Computer.ComputerDomainDirectoryBrowserErrorMessage + "\n" + ex.Message, Client.ClientComputerDomainDirectoryBrowserTitle);
			}
		}

		/// <summary>
		/// Handles combo operator changed event
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="param">even thandler parameters</param>
		protected void Operator_EditValueChanged(object sender, EventArgs param)
		{
			Action actionOut;
			if (m_Properties is ActionBaseCollection)
			{
				// For a collection only the first action stores the operator.
				actionOut = ((ActionBaseCollection)m_Properties)[0] as Action;
			}
			else
			{
				actionOut = m_Properties as Action;
			}

			if (actionOut != null)
			{
				// The operator is stored as its choice name, not its display text, so SetText and
				// later loads can compare it to ConditionChoices.
				actionOut.ActionProperties.Item("Operator").Value =
					ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
			}

			// Enable / Disable Domain boxes
			if ((m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.Equal))
				|| (m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual)))
			{
				// Equal and NotEqual compare against the domain box, so the query box is switched
				// off.
				m_View.Query.Enabled = false;
				m_View.Match.Enabled = true;
				m_View.HelpText = Resources.ClientComputerDomainMatch;

			}
			else
			{
				m_View.Query.Enabled = true;
				// Query and pattern operators clear the domain text, which through the binding
				// also clears the stored domain name.
				m_View.Match.Text = string.Empty;
				m_View.Match.Enabled = false;
				// The display text is compared to the raw choice name here, unlike the Equal and
				// NotEqual test above.
				if (m_View.Operator.Text == ConditionChoices.Query.ToString())
				{
					m_View.HelpText = Resources.ClientComputerDomainQuery;
				}
				else
				{
					m_View.HelpText = string.Empty;
				}
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Complementary to checkbox event handlers, this method
		/// validates user input on the property page on losing focus.
		/// </summary>
		private void AddCustomValidation()
		{
			AddEditor(m_View.Match, ValidationType.Custom, Resources.CommonErrorMessage,
				ValidationOptions.None, new CustomValidator(ADHelper.ValidateDomainName));
			AddEditor(m_View.Query, ValidationType.Custom, Resources.CommonErrorMessage,
				ValidationOptions.None, new CustomValidator(ADHelper.ValidateQueryString));
		}

		/// <summary>
		/// Bind the controls on the property page to the underlying
		/// data to be stored after the condition has been completed.
		/// </summary>
		private void BindControls()
		{
			Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);
			ActionProperty operatorPropertyHolder = null;
			ActionProperty domainPropertyHolder = null;
			ActionProperty queryPropertyHolder = null;



			// The DNS query control is only configured for these two consoles, matching the event
			// removal in DestroyView.
			if (m_parentConsole == ParentConsole.EmConfiguration
					|| m_parentConsole == ParentConsole.EmMobileDrive)
				ConfigureDnsQueryControl(m_View, action);

			//Configure Is Cached controller
			m_IsCachedController = new IsCachedController(m_View.IsCached, action);

            // Configure Match Case
            MatchCaseController matchCaseController = new MatchCaseController(m_View.MatchCase, m_View.Operator, m_parentConsole);
            matchCaseController.InitMatchCaseController(action);


			//Base properties
			operatorPropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "Operator", "Equal");
			domainPropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "DomainName");
			queryPropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "Query");


			// create the operator choices
			BuildConditionRadioGroup();


			// The handler is attached before EditValue is set below, so setting the initial
			// operator runs it and sets the enabled boxes and help text.
			m_View.Operator.EditValueChanged +=Operator_EditValueChanged;
			BaseEdit operatorEdit = (BaseEdit)m_View.Operator;
			// The stored choice name is turned back into the description shown in the combo.
			operatorEdit.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(operatorPropertyHolder.Value));
			m_View.Match.DataBindings.Add("Text", domainPropertyHolder, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			m_View.Query.DataBindings.Add("Text", queryPropertyHolder, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

			//the match button edit click handler is used to update the Match property
			//based on the choice of domain using the domain picker dialog box
			m_View.Match.ButtonClick += new ButtonPressedEventHandler(this.Match_ButtonClick);
		}

		/// <summary>
		/// The order of these additions is the order shown to the user.
		/// </summary>
		private void BuildConditionRadioGroup()
		{
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.Query));
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.RegExp));
		}

		/// <summary>
		/// Complementary to bindControls, this method hides
		/// controls that are not used for the condition
		/// type.
		/// </summary>
		private void HideControls()
		{
			// The cached option is hidden on the classic dashboard.
			if (m_parentConsole == ParentConsole.ClassicDashboard)
			{
				m_View.IsCached.Visible = false;
			}
		}

		#endregion

		#region Private variables

		/// <summary>
		/// Contains the data
		/// </summary>
		private object m_Properties;

		/// <summary>
		/// The condition view
		/// </summary>
		private DomainMembershipView m_View;

        /// <summary>
        /// IsCached Controller - holding control = true - Cached
        /// </summary>
        IsCachedController m_IsCachedController = null;

		private readonly ParentConsole m_parentConsole;

		#endregion
	}
}
