/*
 * Provides the editing page for the user-name condition. CreateView builds a shared name/group
 * view only after Properties has been set, then BindControls ties the Operator, UserName and Query
 * properties of the edited action to the view's controls, and the remaining steps set labels and
 * validation. Changes to the operator radio group are written straight back to the action and
 * switch which of the Match and Query fields is editable. Match can be filled by hand or from a
 * user picker, and two-way data bindings carry both text fields into their properties.
 */
using System;
using PlugInActions;
using PlugInActions.Interfaces;
using PlugInActions.Controllers;
using System.Windows.Forms;
using Resources = EMConditions.Properties.Resources;
using EMConditions.CommonController;
using DevExpress.XtraEditors.Controls;
using CommonDialogs;
using CommonClasses;
using DevExpress.XtraEditors;
using UEM;
using Action = UEM.Action;
using EMConditions.Helpers;

namespace EMConditions.User.Controllers
{
	class UserNameController : ValidPage, IPlugInActionPage
	{
		private EMConditions.CommonViews.NameGroupMembershipView m_View = null;
		private readonly ParentConsole m_ParentConsole;
		private IsCachedController m_IsCachedController = null;

		//Whether the RegExp operator is offered
		private readonly bool m_ConditionRegExSupport = true;

		/// <summary>
		/// The RegExp flag is fixed here and read only when the radio group is built.
		/// </summary>
		public UserNameController(ParentConsole parentConsole, bool conditionRegExSupport)
		{
			m_ParentConsole = parentConsole;
			m_ConditionRegExSupport = conditionRegExSupport;
		}

		#region IPlugInActionPage Members

		public void CreateView()
		{
			// Without properties no view is built, so View keeps returning null.
			if (m_Properties != null)
			{
				m_View = new EMConditions.CommonViews.NameGroupMembershipView();
				//Bind popertites and enable disable controls
				BindControls();
				HideControls();
				m_View.TypeLabel.Text = User.UserNameActionTitle;
				m_View.DescriptionLabel.Text = User.UserNameDescription;
				//We have a custom validation for this plugin
				AddCustomValidation();
			}
		}

		public void DestroyView()
		{
			m_View.Dispose();
			m_View = null;
		}

		public string PageName
		{
            get
            {
                return EMConditions.User.User.UserNamePageName;
            }
		}

		private object m_Properties = null;

		public object Properties
		{
			set { m_Properties = value; }
		}

		public UserControl View
		{
			get { return m_View; }
		}
		#endregion

		#region Privates

		protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			try
			{
				// The picker is limited to one plain user, no groups or built-in principals, so
				// SelectedUsers[0] is the sole choice on OK.
				UserPicker theUser = EMConditions.Client.Controllers.ClientComputerGroupController.UserPicker;
				theUser.MultipleSelection = false;
				theUser.GroupsChecked = false;
				theUser.UsersChecked = true;
				theUser.BuiltinSecurityPrinciples = false;
				theUser.LocalLookup = true;
				DialogResult result = theUser.DoModal(m_View);
				if (result == DialogResult.OK)
				{
					string temp = theUser.SelectedUsers[0].NTAccount.ToString();
					// Setting Match.Text also updates the UserName property through the binding
					// made in BindControls.
					m_View.Match.Text = temp;
				}
			}
			catch (Exception x)
			{

				XtraMessageBox.Show(User.CannotBrowseNetworkMessage + "\n" + x.Message, User.UserNameActionDescription);
			}
		}

		protected void Operator_EditValueChanged(object sender, EventArgs param)
		{
			//Update action property for Operator change.
			Action theAction;
			// When several actions are edited together, only the first action's Operator is
			// written here.
			if (m_Properties is ActionBaseCollection)
			{
				theAction = (m_Properties as ActionBaseCollection)[0] as Action;
			}
			else
			{
				theAction = m_Properties as Action;
			}
			
			if (theAction != null)
			{
				theAction.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
			}

			// Equal and NotEqual edit Match; Query and RegExp edit Query instead, and RegExp gets
			// no help text.
			if ((m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.Equal)) || (m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual)))
			{
				m_View.Query.Enabled = false;
				m_View.Match.Enabled = true;
				m_View.HelpText = Resources.UserNameMatch;
			}
			else
			{
				m_View.Query.Enabled = true;
				m_View.Match.Enabled = false;
				if (m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.Query))
				{
					m_View.HelpText = Resources.UserNameQuery;
				}
				else
				{
					m_View.HelpText = string.Empty; 
				}
			}
		}

		private void AddCustomValidation()
		{
			base.AddEditor(m_View.Match, ValidationType.DomainWithWildChar, Resources.CommonErrorMessage, ValidationOptions.None);
			// In the classic console and Application Manager an invalid query shows the common
			// error message; other consoles get an empty one.
			if (m_ParentConsole == ParentConsole.ConsoleClassic || m_ParentConsole == PlugInActions.ParentConsole.ApplicationManager)
			{
				base.AddEditor(m_View.Query, ValidationType.LDAPQuery, Resources.CommonErrorMessage, ValidationOptions.None);
			}
			else
			{
				base.AddEditor(m_View.Query, ValidationType.LDAPQuery, string.Empty, ValidationOptions.None);
			}
		}

		private void BindControls()
		{
			#region  Action Properties
			ActionProperty conditionProperty = null;
			ActionProperty matchProperty = null;
			ActionProperty queryProperty = null;

			Action theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);
			m_IsCachedController = new IsCachedController(m_View.IsCached, theAction);
			// Application Manager hides the caching option and forces it on, after the
			// IsCachedController has been attached to that checkbox.
			if (m_ParentConsole == ParentConsole.ApplicationManager)
			{
				m_View.IsCached.Visible = false;
				m_View.IsCached.Checked = true;
			}

			//Req for new Match case controller
			MatchCaseController matchCaseController = new MatchCaseController(m_View.MatchCase, m_View.Operator, m_ParentConsole);
			
			matchCaseController.InitMatchCaseController(theAction);

			// A missing Operator property is created as "Equal", so a new condition starts as an
			// equality test; UserName and Query are created with no default value.
			conditionProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "Operator", "Equal");
			matchProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "UserName");
			queryProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "Query");

			m_View.Match.Text = matchProperty.Value;

			#endregion

			//Bind the condition radio group
			//Build a radio button list
			BuildConditionRadioGroup();

			//Bind radio button list
			// Note. For this part the value needs to be read every time
			m_View.Operator.EditValueChanged += new EventHandler(Operator_EditValueChanged);
            // The stored operator string is turned into an id and then into the description that
            // the radio items hold; the handler is attached first so that applying this value can
            // also set the enabled fields and help text.
            m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(conditionProperty.Value));

			//Bind TextBoxes
			m_View.Match.DataBindings.Add("Text", matchProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			// OnPropertyChanged pushes each keystroke into the property rather than waiting for
			// the control to lose focus.
			m_View.Query.DataBindings.Add("Text", queryProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

			m_View.Match.ButtonClick += new ButtonPressedEventHandler(Match_ButtonClick);
		}

		private void BuildConditionRadioGroup()
		{
			//User Name condition supports the following conditions:
			//is equal e.g UEM
			//is not equal to e.g. UEM
			//matches query e.g. MemberOf in CM OR Name or SAMAccountName like 
			//matches the following patter e.g. Perl Reg Exp

			m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
			m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
			m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Query));

			// RegExp is offered only when the owning condition passed true for regular-expression
			// support.
			if (m_ConditionRegExSupport)
			{
				m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.RegExp));
			}

			//No  >= or <= or contains or not contains
		}

		private void HideControls()
		{
			// The new console has no use for the caching checkbox, so it is hidden there.
			if (m_ParentConsole == ParentConsole.ConsoleNew)
			{
				m_View.IsCached.Visible = false;
			}
		}
		#endregion
	}
}
