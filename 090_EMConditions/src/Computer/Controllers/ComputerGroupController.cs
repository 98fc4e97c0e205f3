using System;
using System.Windows.Forms;
using PlugInActions;
using ValroTro.Aom.Generic;
using EMConditions.CommonViews;
using UEM;
using EMConditions.CommonController;
using PlugInActions.Controllers;
using CommonDialogs;

using EMConditions.CommonClasses;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;
using Action = UEM.Action;
using PropertyHelper = CommonClasses.PropertyHelper;

namespace EMConditions.Computer.Controllers
{
    /// <summary>
    /// This class will control the DLG page that plugs into the Action
    /// </summary>
    internal class ComputerGroupController : ValidPage, PlugInActions.Interfaces.IPlugInActionPage
    {
        #region members...

        private readonly ParentConsole m_parentConsole;
        private IsCachedController m_IsCachedController;
        private object m_Properties;
        private NameGroupMembershipView m_View;

        #endregion

        #region Interface methods...

        public ComputerGroupController(ParentConsole parentConsole)
        {
            m_parentConsole = parentConsole;
        }

        /// <summary>
        /// Create and Bind the control for the dialog page
        /// </summary>
        public void CreateView()
        {
            // Nothing is created until Properties has been set, so View stays null before that.
            if (m_Properties != null)
            {
                // Make sure the control exists
                m_View = new NameGroupMembershipView();

                m_View.TypeLabel.Text = Computer.ComputerGroupTitle;
                m_View.DescriptionLabel.Text = Computer.ComputerGroupDescription;

                // Binding has to come before validation is added, because it sets the Match and
                // Query enabled state and help text for the current operator.
                BindControls();

                // Hide the controls not needed by the current console
                HideControls();

                // Add some extra validation to the Match and Query controls
                AddCustomValidation();
            }
        }

        /// <summary>
        /// Clean up the views...
        /// </summary>
        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returning the Page Name will allow the presenter to match actions up to their corresponding pages.
        /// </summary>
        public string PageName
        {
            get
            {
                return Computer.ComputerGroupPageName;
            }
        }

        /// <summary>
        /// The actiondef brings the page the array of selected items
        /// </summary>
        public object Properties
        {
            set
            {
                m_Properties = value;
            }
        }

        /// <summary>
        /// Gets the inner view.
        /// </summary>
        public System.Windows.Forms.UserControl View
        {
            get
            {
                return m_View;
            }
        }

        #endregion

        #region Events...

        protected void Match_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                // MultipleSelection is off, so only the first selected entry is read below.
                UserPicker theUserPicker = EMConditions.Client.Controllers.ClientComputerGroupController.UserPicker;
                theUserPicker.MultipleSelection = false;
                theUserPicker.GroupsChecked = true;
                theUserPicker.UsersChecked = false;
                theUserPicker.BuiltinSecurityPrinciples = false;

                if (theUserPicker.DoModal(m_View) == DialogResult.OK)
                {
                    // Strip off the doman from the path
                    string path = theUserPicker.SelectedUsers[0].AdsPath;
                    int pos = path.IndexOf("//");
                    if (pos > 0)
                    {
                        pos += 2;
                        pos = path.IndexOf('/', pos);
                    }
                    // If there is no "//", it is at the start, or no '/' follows the server, pos
                    // is not positive and the path is kept whole.
                    if (pos > 0)
                    {
                        pos++;
                        path = path.Substring(pos);
                    }

                    m_View.Match.Text = path;
                }
            }
            catch (Exception ex)
            {
                // Picker failures are reported to the user with the exception text instead of
                // being thrown out of the click handler.
                MessageBox.Show(Computer.ComputerDomainDirectoryBrowserErrorMessage + ex.Message, Computer.BrowseForUsers);
            }
        }

        /// <summary>
        /// Handles setting the action name when ever the operator combo box changes
        /// </summary>
        protected void Operator_SelectedIndexChanged(object sender, EventArgs param)
        {
            // Check the action directly
            Action theAction;
            if (m_Properties is ActionBaseCollection)
            {
                // For a multi-selection, only the first action's Operator is written here. The
                // other actions keep their stored operator.
                theAction = ((ActionBaseCollection)m_Properties)[0] as Action;
            }
            else
            {
                theAction = m_Properties as Action;
            }

            if (theAction != null)
            {
                theAction.ActionProperties.Item("Operator").Value = EMConditions.Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // Query and Match are mutually exclusive. Only the editor for the chosen operator is
            // enabled, and the help text follows it.
            if (m_View.Operator.Text == EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.Query))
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

        #endregion
        #region Helper methods

        /// <summary>
        /// Choose the best help depending on the current console
        /// </summary>
        private string MatchHelpString
        {
            get
            {
                // The ActionManager and Admin consoles get the classic help text, and all other
                // consoles get the default one.
                if (m_parentConsole == ParentConsole.ActionManager || m_parentConsole == ParentConsole.Admin)
                {
                    return EMConditions.Properties.Resources.ComputerGroupMatchClassic;
                }

                return EMConditions.Properties.Resources.ComputerGroupMatch;
            }
        }

        /// <summary>
        /// Choose the best help depending on the current console
        /// </summary>
        private string QueryHelpString
        {
            get
            {
                if (m_parentConsole == ParentConsole.ActionManager || m_parentConsole == ParentConsole.Admin)
                {
                    return EMConditions.Properties.Resources.ComputerGroupQueryClassic;
                }

                return EMConditions.Properties.Resources.ComputerGroupQuery;
            }
        }

        /// <summary>
        /// Attach extra validation to multiple controls that have the same validation
        /// </summary>
        private void AddCustomValidation()
        {
            // String validation
            AddEditor(m_View.Match, ValidationType.DomainWithWildChar, EMConditions.Properties.Resources.CommonErrorMessage, PlugInActions.Controllers.ValidationOptions.None);

            // Validation Specific to Query
            if (m_parentConsole == ParentConsole.ActionManager || m_parentConsole == ParentConsole.Admin)
            {
                // The ActionManager and Admin consoles add ADHelper.ValidateQueryString as a
                // custom check. Other consoles accept an LDAP filter that contains variables.
                AddEditor(m_View.Query, ValidationType.Custom, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateQueryString));
            }
            else
            {
                AddEditor(m_View.Query, ValidationType.LDAPQuery, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None);
            }
        }

        /// <summary>
        /// Bind the controls to the underlying object
        /// </summary>
        private void BindControls()
        {
            Action theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);
            
            ActionProperty Operator = null;
            ActionProperty MatchString = null;
            ActionProperty LdapQueryString = null;
            ActionProperty SearchNestedGroups = null;

            // Define the IsCached controller
            m_IsCachedController = new IsCachedController(m_View.IsCached, theAction);

            // A new condition defaults to the Equal operator and an empty group name and query.
            Operator = PropertyHelper.CreateProperty(theAction.ActionProperties, "Operator", "Equal");
            MatchString = PropertyHelper.CreateProperty(theAction.ActionProperties, "GroupName");
            LdapQueryString = PropertyHelper.CreateProperty(theAction.ActionProperties, "Query");

            // Set up the match case checkbox
            SearchNestedGroups = PropertyHelper.CreateProperty(theAction.ActionProperties, "SearchNestedGroups", "False", "Boolean");
            m_View.MatchCase.Visible = true;
            m_View.MatchCase.Text = EMConditions.Properties.Resources.SearchNestedGroups;
            // OnPropertyChanged writes each click to the property at once instead of waiting for
            // validation.
            m_View.MatchCase.DataBindings.Add(new Binding("Checked", SearchNestedGroups, "Value", false, DataSourceUpdateMode.OnPropertyChanged));

            // Set the warning message
            if (m_parentConsole == ParentConsole.ActionManager)
            {
                m_View.Message.Text = AMResources.SearchNestedGroupsWarning;
                m_View.Message.Visible = true;
            }
            else
            {
                m_View.Message.Text = EMConditions.Properties.Resources.SearchNestedGroupsWarning;
                m_View.Message.Visible = true;
            }

            // The operator items must exist before EditValue is assigned below, and the handler is
            // attached first so the assignment is written back to the action.
            BuildConditionRadioGroup();
            m_View.Operator.SelectedIndexChanged += new EventHandler(Operator_SelectedIndexChanged);

            m_View.Operator.EditValue = EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.Utilities.ConvertConditionChoicesStringToId(Operator.Value));
            m_View.Match.DataBindings.Add("Text", MatchString, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", LdapQueryString, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            m_View.Match.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Match_ButtonClick);

            // Trigger the event
            Operator_SelectedIndexChanged(m_View.Operator, null);
        }

        /// <summary>
        /// This method populates all the possible radio buttons for the page's single radio group
        /// </summary>
        private void BuildConditionRadioGroup()
        {
            m_View.Operator.Properties.Items.Add(EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.Query));
        }

        /// <summary>
        /// Based on the choice of parent console, show the correct controls
        /// </summary>
        private void HideControls()
        {
            if (m_parentConsole == ParentConsole.Client)
            {
                // The Client console has no caching option, so the IsCached box is hidden only
                // there.
                m_View.IsCached.Visible = false;
            }
        }
        #endregion
    }
}
