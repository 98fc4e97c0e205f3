using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using EMConditions.CommonController;
using EMConditions.CommonClasses;
using EMConditions.CommonViews;

using CommonDialogs;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UEM;

using CommonClasses;

using EMConditions.Helpers;

using Resources = EMConditions.Properties.Resources;

using Action = UEM.Action;

namespace EMConditions.Client.Controllers
{
	/// <summary>
	/// Controller class for the Client Computer Group condition.
	/// </summary>
	internal class ClientComputerGroupController : ValidPage, IPlugInActionPage
	{
		/// <summary>
		/// Controller for Client Computer Group
		/// </summary>
		public ClientComputerGroupController(ParentConsole parentConsole)
		{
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
				// Labels are set before binding, and the view is only built once Properties has
				// been set.
				m_View = new NameGroupMembershipView();

				m_View.TypeLabel.Text = Client.ClientComputerGroupTitle;
				m_View.DescriptionLabel.Text = Client.ClientComputerGroupDescription;
				BindControls();

				AddCustomValidation();
			}
		}

		/// <summary>
		/// Clean up the view instance
		/// </summary>
		public void DestroyView()
		{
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
			get { return Client.ClientComputerGroupPageName; }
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

		#region Private variables

		/// <summary>
		/// The businesss dialog instance
		/// </summary>
		static readonly UserPicker ms_UserPicker = new UserPicker();

		#endregion

		#region Private Properties

		/// <summary>
		/// Exposes the Active Directory picker object to the user
		/// </summary>
		public static UserPicker UserPicker
		{
			get { return ms_UserPicker; }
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
				// The shared picker is reset to single group selection each time, since other
				// pages may have changed it.
				UserPicker picker = UserPicker;
				picker.MultipleSelection = false;
				picker.GroupsChecked = true;
				picker.UsersChecked = false;
				picker.BuiltinSecurityPrinciples = false;
				if (picker.DoModal(m_View) == DialogResult.OK)
				{
					String path = picker.SelectedUsers[0].AdsPath;
					int index = path.IndexOf("//");
					if (index > 0)
					{
						index += 2;
						// If no '/' follows the server part, index becomes -1 and the full path is
						// kept.
						index = path.IndexOf('/', index);
					}
					if (index > 0)
					{
						index++;
						path = path.Substring(index);
					}

					m_View.Match.Text = path;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(
					EMConditions.Computer.Computer.ComputerDomainDirectoryBrowserErrorMessage + ex.Message, EMConditions.Computer.Computer.BrowseForUsers);
			}
		}

		/// <summary>
		/// Handles combo operator changed event
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="param">even thandler parameters</param>
		protected void Operator_SelectedIndexChanged(object sender, EventArgs param)
		{
			Action actionOut;
			if (m_Properties is ActionBaseCollection)
			{
				actionOut = ((ActionBaseCollection)m_Properties)[0] as Action;
			}
			else
			{
				actionOut = m_Properties as Action;
			}
			if (actionOut != null)
			{
				actionOut.ActionProperties.Item("Operator").Value =
					ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
			}

			// Only Query uses the query box; Equal and NotEqual use the group box.
			if (m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.Query))
			{
				m_View.Query.Enabled = true;
				m_View.Match.Enabled = false;
				m_View.HelpText = Resources.ComputerGroupQueryClassic;
			}
			else
			{
				m_View.Query.Enabled = false;
				m_View.Match.Enabled = true;
					m_View.HelpText = Resources.ComputerGroupMatchClassic;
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
			// The group box must hold a picked selection, while the query box must only be
			// non-blank.
			AddEditor(m_View.Match, ValidationType.NotBlank, Resources.CommonErrorMessage, ValidationOptions.None);
			AddEditor(m_View.Query, ValidationType.NotBlank);
		}

		/// <summary>
		/// Bind the controls on the property page to the underlying
		/// data to be stored after the condition has been completed.
		/// </summary>
		private void BindControls()
		{
			Action action = null;
			bool NewMatchCaseSet = false;

			// get the action from the properties
			if (m_Properties is Action)
				action = m_Properties as Action;
			// An empty collection gets a new action added so the page always has one to bind to.
			if (m_Properties is ActionBaseCollection)
			{
				if ((m_Properties as ActionBaseCollection).Count > 0)
				{
					action = (Action)(m_Properties as ActionBaseCollection)[0];
				}
				if (action == null)
				{
					action = Action.ManufactureInstance();
					(m_Properties as ActionBaseCollection).Add(action);
					// Only a newly created action defaults to searching nested groups; existing
					// actions without the property default to off.
					NewMatchCaseSet = true;
				}
			}

			ActionProperty operatorPropertyHolder = null;
			ActionProperty groupPropertyHolder = null;
			ActionProperty queryPropertyHolder = null;
			ActionProperty matchCasePropertyHolder = null;

			// Reached when Properties is neither an Action nor a collection.
			if (action == null)
				throw new ApplicationException("action is null");

			// set the nested groups warning message for the console
			if (m_parentConsole == ParentConsole.EmMobileDrive)
			{
				// Mobile drive takes the warning from its own resources.
				m_View.Message.Text = AMResources.SearchNestedGroupsWarning;
			}
			else
			{
				m_View.Message.Text = Resources.SearchNestedGroupsWarning;
			}
			m_View.Message.Visible = true;

            //Configure Is Cached controller
            m_IsCachedController = new IsCachedController(m_View.IsCached, action);

			//Base properties
			operatorPropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "Operator", "Equal");
			groupPropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "GroupName");
			queryPropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "Query");
			// The property is created as a Boolean so the check box binds to its Checked state.
			matchCasePropertyHolder = PropertyHelper.CreateProperty(action.ActionProperties, "SearchNestedGroups", NewMatchCaseSet ? "True" : "False", "Boolean");

            m_View.MatchCase.Visible = true;
            m_View.MatchCase.Text = Resources.SearchNestedGroups;
            m_View.MatchCase.DataBindings.Add(new Binding("Checked", matchCasePropertyHolder, "Value", false, DataSourceUpdateMode.OnPropertyChanged));

			// create the operator choices
			BuildConditionRadioGroup();


			// Unlike the domain page, the handler is run explicitly below so the enabled boxes
			// match the stored operator on first display.
			m_View.Operator.SelectedIndexChanged +=Operator_SelectedIndexChanged;
			((BaseEdit)m_View.Operator).EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(operatorPropertyHolder.Value));
			m_View.Match.DataBindings.Add("Text", groupPropertyHolder, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			m_View.Query.DataBindings.Add("Text", queryPropertyHolder, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

			//the match button edit click handler is used to update the Match property
			//based on the choice of group using the user picker dialog box
			m_View.Match.ButtonClick += Match_ButtonClick;

			// Called once the bindings exist so the initial state reflects the loaded operator.
			Operator_SelectedIndexChanged(m_View.Operator, null);
		}

		private void BuildConditionRadioGroup()
		{
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
			m_View.Operator.Properties.Items.Add(
				ConfigurationChoicesStrings.Description(ConditionChoices.Query));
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
		private NameGroupMembershipView m_View;

		private readonly ParentConsole m_parentConsole;

        /// <summary>
        /// IsCached Controller - holding control = true - Cached
        /// </summary>
        private IsCachedController m_IsCachedController = null;

		#endregion
	}
}
