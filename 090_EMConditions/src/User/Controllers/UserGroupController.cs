using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PlugInActions;
using PlugInActions.Interfaces;
using PlugInActions.Controllers;
using Resources = EMConditions.Properties.Resources;
using EMConditions.CommonClasses;
using CommonClasses;
using CommonDialogs;
using System.DirectoryServices;
using UEM;
using Action = UEM.Action;
using UIFramework.Dialogs;
using System.ComponentModel;
using EMConditions.CommonController;
using EMConditions.Helpers;

namespace EMConditions.User.Controllers
{
	/// <summary>
	/// Edit page for the user group condition, editing the operator, the group name or query, and a
	/// stored group SID kept in the action's GroupSID property.
	/// </summary>
	class UserGroupController : ValidPage, IPlugInActionPage
	{
		private EMConditions.CommonViews.NameGroupMembershipView m_View = null;

		//This is captured as we need to be able to handel running in process with a console or external
		private readonly ParentConsole m_parentConsole;

        public UserGroupController(ParentConsole parentConsole)
		{
			m_parentConsole = parentConsole;
		}

		#region IPlugInActionPage Members

		public void CreateView()
		{
			if (m_Properties != null)
			{
				m_View = new EMConditions.CommonViews.NameGroupMembershipView();
                m_View.TypeLabel.Text = User.UserGroupActionTitle;
                m_View.DescriptionLabel.Text = User.UserGroupDescription;
				BindControls();
				HideControls();
                AddCustomValidation();
                m_View.Match.EditValueChanged += new EventHandler(Match_EditValueChanged);
			}
		}

		public void DestroyView()
		{
			m_View.Dispose();
			m_View = null;
		}

		public string PageName
		{
            get { return EMConditions.User.User.UserGroupPageName; }
		}

		object m_Properties = null;

		public object Properties
		{
			set { m_Properties = value; }
		}

		public UserControl View
		{
			get { return m_View; }
		}
		#endregion

		private string MatchHelpString
		{
			get
			{
				if (m_parentConsole == ParentConsole.ConsoleClassic|| m_parentConsole == ParentConsole.ApplicationManager)
				{
					return(Resources.UserGroupMatchClassic); 
				}
				return Resources.UserGroupMatch;
			}
		}

		private string QueryHelpString
		{
			get
			{
				if (m_parentConsole == ParentConsole.ConsoleClassic|| m_parentConsole==ParentConsole.ApplicationManager)
				{
					return(Resources.UserGroupQueryClassic); 
				}
				return Resources.UserGroupQuery;
			}
		}

		/// <summary>
		/// Convert the text enbtered into a SID
		/// </summary>
		/// <returns>True if there was an error</returns>
		public bool LookUpSID()
		{
			if (m_View == null)
			{
				return true;
			}

			//If we are using query we don't need to look up a SID
			if (m_View.Operator.Text == ConditionChoices.Query.ToString())
			{
				m_sSID = "";
				m_bDirtySID = false;
			}

			// The dirty flag is set only by edits to the Match box, so an unchanged group name
			// keeps the SID read at bind time without a new lookup.
			if (m_bDirtySID)
			{
				m_View.UseWaitCursor = true;
				m_StatusDialog = new WaitDialogController();
				m_StatusDialog.ShowCancel = false;
				m_StatusDialog.WindowTitle = "Working...";
				m_StatusDialog.DisplayTitle = "Please Wait";
				m_StatusDialog.Description = "Looking Up SID";
				m_bgWorker = new BackgroundWorker();
				m_bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_bgWorker_RunWorkerCompleted);
				m_bgWorker.DoWork +=new DoWorkEventHandler(this.m_bgWorker_DoWork);
				// The worker is started before ShowDialog, and its completed handler closes the
				// dialog; ShowDialog blocks here until then, so m_sSID is set by the time the next
				// lines run.
				m_bgWorker.RunWorkerAsync();
				m_StatusDialog.ShowDialog(m_View);
				m_View.UseWaitCursor = false;

				// An empty SID means the lookup failed; classic consoles only warn and still save,
				// other consoles mark the editor and return true without saving.
				if(string.IsNullOrEmpty(m_sSID))
				{
					if (m_parentConsole == ParentConsole.ConsoleClassic
					|| m_parentConsole == ParentConsole.ApplicationManager)
					{
						XtraMessageBox.Show(User.UserGroupSIDErrorText, User.UserGroupSIDErrorTitle, MessageBoxButtons.OK);
					}
					else
					{
						m_View.Match.ErrorText = User.SIDError;
						return true;
					}
				}
			}
			
			//Make sure the property gets saved use the existing collection!
			Action theAction;
			// With several actions edited together only the first one gets the SID written here.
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
				//Force the group SID to be be saved, we do this so long as we are not using query this is so if query is specified the saved SID is from the last time matches was used
				ActionProperty property = PropertyHelper.CreateProperty(theAction.ActionProperties, "GroupSID", m_sSID);
				property.Value = m_sSID;
				// Cleared only once the SID is written to an action, so without an action the next
				// call looks it up again.
				m_bDirtySID = false;
			}
			return false;
		}

		protected void Match_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{
				// The picker is shared with the client computer group page, so every option is set
				// again before each use.
				UserPicker theUser = EMConditions.Client.Controllers.ClientComputerGroupController.UserPicker;
				theUser.MultipleSelection = false;
				theUser.GroupsChecked = true;
				theUser.UsersChecked = false;
				theUser.BuiltinSecurityPrinciples = false;
				theUser.LocalLookup = true;
				DialogResult result = theUser.DoModal(m_View);
				if (result == DialogResult.OK)
				{
					string fullPath = theUser.SelectedUsers[0].AdsPath;
					int index = fullPath.IndexOf("//");
					if (index > 0)
					{
						index+=2;
						index = fullPath.IndexOf('/',index);
					}
					if (index > 0)
					{
						index++;
						fullPath = fullPath.Substring(index);
					}
					m_View.Match.Text = fullPath;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(User.CannotBrowseNetworkMessage + "\n" + ex.Message, User.UserGroupActionDescription);
			}
		}

		/// <summary>
		/// Caters for the change in the radio buttons. 
		/// </summary>
		protected void Operator_EditValueChanged(object sender, EventArgs param)
		{
			//Update action property for Operator change.
			Action theAction;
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
				// The radio group shows descriptions, so the text is mapped back to the choice
				// name before it is stored.
				theAction.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
			}

			if (m_View.Operator.Text == ConditionChoices.Query.ToString())
				{
				m_View.Query.Enabled = true;
				m_View.Match.Enabled = false;
				m_View.HelpText = QueryHelpString;
			}
			else
			{
				m_View.Query.Enabled = false;
				m_View.Match.Enabled = true;
				m_View.HelpText = MatchHelpString;
			}
				
		}

		#region Privates

		private void AddCustomValidation()
		{
			// An empty group name passes validation here, unlike on the user name page.
			base.AddEditor(m_View.Match, ValidationType.DomainWithWildChar, Resources.CommonErrorMessage, ValidationOptions.None);
            if (m_parentConsole == ParentConsole.ConsoleClassic || m_parentConsole == PlugInActions.ParentConsole.ApplicationManager)
            {
                base.AddEditor(m_View.Query, ValidationType.LDAPQuery, Resources.CommonErrorMessage, ValidationOptions.None);
            }
            else
            {
                base.AddEditor(m_View.Query, ValidationType.LDAPQuery, Resources.CommonErrorMessage, ValidationOptions.None);
            }
		}

		private void BindControls()
		{
			Action theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);
			m_IsCachedController = new IsCachedController(m_View.IsCached, theAction);

			#region Action Properties
			ActionProperty conditionProperty = null;
			ActionProperty matchProperty = null;
			ActionProperty queryProperty = null;

			// Operator defaults to "Equal" when the action has no stored value.
			conditionProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "Operator", "Equal");
			matchProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "GroupName");
			queryProperty = PropertyHelper.CreateProperty(theAction.ActionProperties, "Query");

			// The saved SID is loaded so that an untouched group name needs no lookup on save.
			m_sSID = PropertyHelper.ReadProperty(theAction.ActionProperties, "GroupSID");

			m_View.Match.Text = matchProperty.Value;

			#endregion

			BuildConditionRadioGroup();
			
			//Bind radio button list
			// Note. For this part the value needs to be read every time
			m_View.Operator.EditValueChanged += new EventHandler(Operator_EditValueChanged);
            m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(conditionProperty.Value));

			//Bind TextBoxes
			m_View.Match.DataBindings.Add("Text", matchProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
			m_View.Query.DataBindings.Add("Text", queryProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

			m_View.Match.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Match_ButtonClick);
		}

		private void BuildConditionRadioGroup()
		{
			//User Group condition supports the following:
			//equal to list of User groups e.g. LiteUser1, LiteUsers and TempUsers
			//not equal to list of User groups e.g. LiteUser1, LiteUsers and TempUsers
			//Matches Query e.g. MemberOf in CM

			m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
			m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
			m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Query));

			//User group condition does not support contains or not contains
		}

		/// <summary>
		/// Hide user group unsupported controls 
		/// </summary>
		private void HideControls()
		{
			if (m_parentConsole == ParentConsole.ConsoleNew)
			{
				m_View.IsCached.Visible = false;
			}
		}

		/// <summary>
		/// Perform the lookup of the SID 
		/// </summary>
		private void m_bgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			string theSID = EMConditions.CommonClasses.ADHelper.LookUpSID(m_View.Match.Text);
			e.Result = theSID;
		}
		
		/// <summary>
		/// When the thread exits - get the result
		/// </summary>
		private void m_bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//Get the collection and check we have a SID we we can use it, if we don't we don't
			m_sSID = e.Result.ToString();
			m_StatusDialog.Close();

		}
		#endregion

		#region Members
		
		private IsCachedController m_IsCachedController = null;
		private BackgroundWorker m_bgWorker;
		WaitDialogController m_StatusDialog;
		bool m_bDirtySID = false;
		string m_sSID = string.Empty;
		#endregion

		/// <summary>
		/// Attached in CreateView after binding, so loading the stored name into Match does not
		/// mark the SID dirty.
		/// </summary>
		private void Match_EditValueChanged(object sender, EventArgs e)
		{
			//User has entered new stuff make sure we look up the SID
			m_bDirtySID = true;
		}
	}
}
