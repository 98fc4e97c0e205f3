/*
 * Drives the primary-group settings page, which holds a group name or query, an
 * Equal/NotEqual/Query operator radio group and the cached-data box. CreateView builds the shared
 * NameGroupMembershipView, binds the Match and Query text to the action's GroupName and Query
 * properties, and adds validation. Editing Match marks the stored SID as stale. LookUpSID, called
 * on an OK close, resolves the SID on a BackgroundWorker behind a modal wait dialog and writes
 * GroupSID to the first action. Operator changes are written straight to the action and switch
 * which of Match or Query is enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonDialogs;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using UIFramework.Dialogs;
using UIFramework.Help;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using EMConditions.Helpers;
using EMConditions.Properties;
using UEM;
using EMConditions.CommonController;
using CommonClasses;
using Action = UEM.Action;

namespace EMConditions.User.Controllers
{
    internal class PrimaryGroupController : ValidPage, IPlugInActionPage
    {
        private readonly PlugInActions.ParentConsole m_parentConsole;
        /// <summary>
        /// Set by any edit of the Match text and cleared once GroupSID is written, so an unchanged
        /// group name is not looked up again.
        /// </summary>
        private bool m_bDirtySID = false;
        private BackgroundWorker m_bgWorker;
        private IsCachedController m_IsCachedController = null;
        private object m_Properties;
        /// <summary>
        /// Starts as the stored GroupSID and is replaced by the background lookup result; an empty
        /// value triggers the error message in LookUpSID.
        /// </summary>
        private string m_sSID = string.Empty;
        private WaitDialogController m_StatusDialog;
        private EMConditions.CommonViews.NameGroupMembershipView m_View = null;

        public PrimaryGroupController(PlugInActions.ParentConsole parentConsole)
        {
            m_parentConsole = parentConsole;
        }

    #region Implementation of IPlugInActionPage

    #region Implementation of IPageBase

        public void CreateView()
        {
            if (m_Properties != null)
            {
                m_View = new EMConditions.CommonViews.NameGroupMembershipView();

                m_View.TypeLabel.Text = User.PrimaryGroupActionTitle;
                m_View.DescriptionLabel.Text = User.PrimaryGroupDescription;
                BindControls();
                AddCustomValidation();
                // Hooked after BindControls has set the initial group name, so loading the page
                // does not mark the SID as stale.
                m_View.Match.EditValueChanged += new EventHandler(Match_EditValueChanged);
            }
        }

        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

    #endregion

    #region Implementation of ITabbedDialog

    public string PageName
		{
            get { return User.PrimaryGroupPageName; }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        public UserControl View
        {
            get { return m_View; }
        }

    #endregion

    #endregion

        public void LookUpSID()
        {
            // Without a view nothing is updated, not even GroupSID.
            if (m_View == null) return;

            //if the sid doesn't need to be looked up, clear it
            if (m_View.Operator.Text == EMConditions.Helpers.ConditionChoices.Query.ToString())
            {
                // A Query condition needs no SID, so the lookup is skipped and an empty GroupSID
                // is written below.
                m_sSID = "";
                m_bDirtySID = false;
            }

            if(m_bDirtySID)
            {
                //we want to display a wait dialog and look up the group sid in a background thread
                m_View.UseWaitCursor = true;
                m_StatusDialog = new WaitDialogController();
                m_StatusDialog.ShowCancel = false;

                m_StatusDialog.WindowTitle = "Working...";
                m_StatusDialog.DisplayTitle = "Please Wait";
                m_StatusDialog.Description = "Looking Up SID";

                m_bgWorker = new BackgroundWorker();
                m_bgWorker.RunWorkerCompleted += m_bgWorker_RunWorkerCompleted;
                m_bgWorker.DoWork += m_bgWorker_DoWork;
                // The worker starts before the dialog is shown; RunWorkerCompleted stores the
                // result and closes the dialog, which releases ShowDialog below.
                m_bgWorker.RunWorkerAsync();

                // Blocks modally until the worker completes, so the user cannot edit while the
                // lookup runs.
                m_StatusDialog.ShowDialog(m_View);
                m_View.UseWaitCursor = false;

                //if the SID came back as empty string it means the user group doesn't exist in AD
                if (string.IsNullOrEmpty(m_sSID))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(User.UserGroupSIDErrorText, User.UserGroupSIDErrorTitle, MessageBoxButtons.OK);
                }

            }

            //even if the sid is in the model it may be different than the textbox so we always reset it.
            Action theAction;
            if (m_Properties is ActionBaseCollection)
            {
                // For a collection, only the first action receives the SID.
                theAction = (m_Properties as ActionBaseCollection)[0] as Action;
            }
            else
            {
                theAction = m_Properties as Action;
            }

            if (theAction != null)
            {
                // Assigning Value after CreateProperty overwrites any earlier GroupSID, including
                // with an empty string.
                PropertyHelper.CreateProperty(theAction.ActionProperties, "GroupSID", m_sSID).Value = m_sSID;
                m_bDirtySID = false;
            }
        }

        protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                //invoke the user picker
                UserPicker picker = EMConditions.Client.Controllers.ClientComputerGroupController.UserPicker;
                // Limits the shared picker to one group at a time, excluding users and built-in
                // principals.
                picker.MultipleSelection = false;
                picker.GroupsChecked = true;
                picker.UsersChecked = false;
                picker.BuiltinSecurityPrinciples = false;
                picker.LocalLookup = true;
                if (picker.DoModal(m_View) == DialogResult.OK)
                {
                    // get the path 
                    string theText = picker.SelectedUsers[0].AdsPath;

                    int domainIndex = theText.IndexOf("//");
                    if (domainIndex > 0)
                    {
                        domainIndex += 2;
                        domainIndex = theText.IndexOf('/', domainIndex);
                    }
                    if (domainIndex > 0)
                    {
                        domainIndex += 1;  //put it behind the slash
                        theText = theText.Substring(domainIndex);
                    }

                    //set the text
                    m_View.Match.Text = theText;
                }

            }
            catch (Exception ex)
            {
                // Any failure while browsing is reported, and the Match text is left unchanged.
                DevExpress.XtraEditors.XtraMessageBox.Show(User.CannotBrowseNetworkMessage + "\n" + ex.Message, User.PrimaryGroupActionDescription);
            }
        }

        protected void Operator_EditValueChanged(object sender, EventArgs param)
        {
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
                // The action stores the choice's enum name, not the displayed description; the
                // enum name is what the condition's SetText compares against.
                theAction.ActionProperties["Operator"].Value = EMConditions.Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // Query mode enables only the query box and match mode only the group name box, each
            // with matching help text.
            if (m_View.Operator.Text == EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.Query))
            {
                m_View.Query.Enabled = true;
                m_View.Match.Enabled = false;
                m_View.HelpText = EMConditions.Properties.Resources.ComputerGroupQuery;
            }
            else
            {
                m_View.Query.Enabled = false;
                m_View.Match.Enabled = true;
                m_View.HelpText = EMConditions.Properties.Resources.ComputerGroupMatch;
            }
        }

        private void AddCustomValidation()
        {
            // The group name may not be blank, and the query text is checked by
            // ADHelper.ValidateQueryString.
            AddEditor(m_View.Match, ValidationType.NotBlank, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None);

            AddEditor(m_View.Query, ValidationType.Custom, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None,
                      EMConditions.CommonClasses.ADHelper.ValidateQueryString);
        }

        private void BindControls()
        {
            // Properties must resolve to an action, because its ActionProperties are used directly
            // below.
            Action theAction = PropertyHelper.GetActionFromProperties(m_Properties, true);
            ActionProperty operatorWith;
            ActionProperty groupName;
            ActionProperty queryString;

            m_IsCachedController = new IsCachedController(m_View.IsCached, theAction);

            // A missing Operator defaults to Equal. GroupName and Query are created if absent,
            // while GroupSID is only read.
            operatorWith = PropertyHelper.CreateProperty(theAction.ActionProperties, "Operator", EMConditions.Helpers.ConditionChoices.Equal.ToString());
            groupName = PropertyHelper.CreateProperty(theAction.ActionProperties, "GroupName");
            queryString = PropertyHelper.CreateProperty(theAction.ActionProperties, "Query");
            m_sSID = PropertyHelper.ReadProperty(theAction.ActionProperties, "GroupSID");

            m_View.Match.Text = groupName.Value;

            // The items must exist and the handler must be attached before EditValue is set. That
            // way the handler runs for the initial operator, writes it back and enables the right
            // box.
            BuildConditionRadioGroup();
            m_View.Operator.EditValueChanged += Operator_EditValueChanged;
            // The stored enum name is mapped to an id and then to its description, because the
            // radio group lists descriptions.
            m_View.Operator.EditValue = EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.Utilities.ConvertConditionChoicesStringToId(operatorWith.Value));
            m_View.Match.DataBindings.Add("Text", groupName, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", queryString, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            //wireup picker button
            m_View.Match.ButtonClick += Match_ButtonClick;
        }

        private void BuildConditionRadioGroup()    
        {
            m_View.Operator.Properties.Items.Add(EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(EMConditions.Helpers.ConfigurationChoicesStrings.Description(EMConditions.Helpers.ConditionChoices.Query));
        }

        //runs in the background thread and looks up the group SID.  
        private void m_bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Hands the looked-up text to RunWorkerCompleted through e.Result.
            string groupSID = EMConditions.CommonClasses.ADHelper.LookUpSID(m_View.Match.Text);

            e.Result = groupSID;
        }

        private void m_bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Raised after DoWork finishes; closing the status dialog here is what lets LookUpSID
            // continue past ShowDialog.
            m_sSID = e.Result.ToString();
            m_StatusDialog.Close();  
        }

        private void Match_EditValueChanged(object sender, EventArgs e)
        {
            m_bDirtySID = true;
        }

    }
}
