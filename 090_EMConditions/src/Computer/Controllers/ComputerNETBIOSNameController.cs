/*
 * Wizard page that edits a NETBIOS-name condition in a NameGroupMembershipView. Properties must be
 * set before CreateView, which builds the view, binds it to the action's Operator, BIOSName and
 * Query properties, hides console-specific controls, sets the labels and registers validators.
 * Choosing an operator writes its enum name back to the action and switches between the Match and
 * Query editors. The Match button opens the computer picker shared with ComputerNameController and
 * copies the chosen computer's NETBIOS name. DestroyView disposes the view that CreateView built.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using UEM;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using EMConditions.CommonViews;
using EMConditions.CommonClasses;
using EMConditions.CommonController;
using CommonDialogs;
using CommonClasses;
using Action = UEM.Action;
using Resources = EMConditions.Properties.Resources;


namespace EMConditions.Computer.Controllers
{
    class ComputerNETBIOSNameController : ValidPage, IPlugInActionPage
    {
        /// <summary>
        /// Decides which operators are offered and which IsCached controls are shown.
        /// </summary>
        private readonly ParentConsole m_ParentConsole;
        /// <summary>
        /// Kept in a field so the controller tying the IsCached check box to the action stays
        /// referenced for the life of the page.
        /// </summary>
        IsCachedController m_IsCachedController = null;
        private object m_Properties = null;
        NameGroupMembershipView m_View = null;

        public ComputerNETBIOSNameController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        public void CreateView()
        {
            // Without properties no view is built, so View returns null and nothing is bound.
            if (m_Properties != null)
            {
                m_View = new NameGroupMembershipView();
                BindControls();
                HideControls();
                m_View.TypeLabel.Text = Computer.ComputerNETBIOSNameTitle;
                m_View.DescriptionLabel.Text = Computer.ComputerNETBIOSNameDescription;
                // Validators are attached last, after both editors have been bound to their
                // properties.
                AddCustomValidation();
            }
        }

        public void DestroyView()
        {
            // Expects the view built by CreateView. After this call View returns null until
            // CreateView runs again.
            m_View.Dispose();
            m_View = null;
        }

        public string PageName
        {
            get
            {
                return Computer.ComputerNETBIOSNamePageName;
            }
        }

        public object Properties
        {
            set
            {
                m_Properties = value;
            }
        }

        public UserControl View
        {
            get
            {
                return m_View;
            }
        }

        protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // The picker is a static instance owned by ComputerNameController, so both pages
                // share one dialog. Each use sets MultipleSelection again before showing it.
                ComputerPicker cp = ComputerNameController.ComputerPicker;
                cp.MultipleSelection = false;
                if (cp.DoModal(m_View) == DialogResult.OK)
                {
                    // MultipleSelection is false, so the first selected computer is the one taken.
                    // Setting Match.Text then reaches BIOSName through the OnPropertyChanged
                    // binding.
                    var netbios = cp.SelectedComputers[0].NetbiosName;
                    this.m_View.Match.Text = netbios;
                }
            }
            catch (Exception ex)
            {
                // Any failure while picking is shown in a message box rather than thrown, and
                // Match keeps its previous text.
                XtraMessageBox.Show(Computer.ComputerDomainDirectoryBrowserErrorMessage + ex.Message, Computer.ComputerNETBIOSNameActionDescription);
            }
        }

        /// <summary>
        /// The operator has been changed: store it and enable the controls that belong to it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        protected void Operator_EditValueChanged(object sender, System.EventArgs param)
        {
            // Update the operator property on the event of a change in the radio button state.
            // Note that this is not happening through binding.
            Action oneAction;
            // With a collection, only the first action's Operator is written here. Both branches
            // use as-casts, so an unexpected type gives null and the write is skipped.
            if (m_Properties is ActionBaseCollection)
            {
                oneAction = (m_Properties as ActionBaseCollection)[0] as Action;
            }
            else
            {
                oneAction = m_Properties as Action;
            }
            if (oneAction != null)
            {
                // The description shown in the radio group is mapped back to its ConditionChoices
                // value and stored by enum name. This is the form that SetText in
                // ComputerNETBIOSNameCondition compares against.
                oneAction.ActionProperties["Operator"].Value = Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // Equal and NotEqual compare against one name, so only Match is editable. Query and
            // RegExp use the Query editor instead.
            if (m_View.Operator.Text == Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Equal)
                || m_View.Operator.Text == Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.NotEqual))
            {
                m_View.Query.Enabled = false;
                m_View.Match.Enabled = true;
                m_View.HelpText = Resources.ComputerNetbiosMatch;
            }
            else
            {
                m_View.Query.Enabled = true;
                m_View.Match.Enabled = false;
                // RegExp also reaches this branch but has no help text of its own, so the help is
                // cleared.
                if (m_View.Operator.Text == Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Query)) 
                {
                    m_View.HelpText = Resources.ComputerNetbiosQuery;
                }
                else
                {
                    m_View.HelpText = String.Empty;
                }
            }
                      
        }

        #region Private Methods

        /// <summary>
        /// Add custom validation for the view
        /// </summary>
        private void AddCustomValidation()
        {
            // Match is checked by ADHelper.ValidateNetBIOS and Query by
            // ADHelper.ValidateQueryString. Both report CommonErrorMessage on failure.
            AddEditor(m_View.Match, ValidationType.Custom, Resources.CommonErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateNetBIOS));
            AddEditor(m_View.Query, ValidationType.Custom, Resources.CommonErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateQueryString));
        }

        /// <summary>
        /// Database binding for controls
        /// </summary>
        private void BindControls()
        {
            Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);
            ActionProperty operatorProperty = null;
            ActionProperty matchProperty = null;
            ActionProperty queryProperty = null;

            // Bind the is cached controls
            m_IsCachedController = new IsCachedController(m_View.IsCached, action);

            // set isCached to true and hides the is Cached controls if manage mode is Manage Apps
            if (m_ParentConsole == ParentConsole.ManageApps)
            {
                // In ManageApps the check box is forced on and hidden, so the user cannot change
                // it in that console.
                m_View.IsCached.Visible = false;
                m_View.IsCached.Checked = true;
            }

            // Bind the MatchCase controls
            MatchCaseController mc = new MatchCaseController(m_View.MatchCase, m_View.Operator, m_ParentConsole);
            mc.InitMatchCaseController(action);

            // Create and or set the common properties of the action
            operatorProperty = action.ActionProperties.CreateProperty("Operator", "Equal");
            // BIOSName is the value that SetText in ComputerNETBIOSNameCondition shows for Equal
            // and NotEqual.
            matchProperty = action.ActionProperties.CreateProperty("BIOSName");
            queryProperty = action.ActionProperties.CreateProperty("Query");

            // populate the configuration operator
            BuildConditionRadioGroup();

            // Assigned event handler for operator change
            m_View.Operator.EditValueChanged += new System.EventHandler(Operator_EditValueChanged);

            // this must be call after the controls are built 
            // otherwise we don't know the mapping from string to description.
            m_View.Operator.EditValue = Helpers.ConfigurationChoicesStrings.Description(Helpers.Utilities.ConvertConditionChoicesStringToId(operatorProperty.Value));

            // Operator_EditValueChanged was subscribed before EditValue was assigned. Loading the
            // stored operator therefore also stores it and enables the matching editor.
            // OnPropertyChanged copies each text change into the property's Value at once.
            m_View.Match.DataBindings.Add("Text", matchProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", queryProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Pressing the Match editor's button fills the name from the computer picker instead
            // of typing it.
            m_View.Match.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Match_ButtonClick);
        }


        /// <summary>
        /// Build the condition radio group
        /// </summary>
        private void BuildConditionRadioGroup()
        {
            // Items are added in a fixed order: Equal, NotEqual, Query, and then RegExp only for
            // ManageApps or ManageHipMs. A ManageGroups page therefore offers three operators.
            m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Query));
            if (m_ParentConsole == ParentConsole.ManageApps || m_ParentConsole == ParentConsole.ManageHipMs)
            {
                m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.RegExp));
            }
        }

        /// <summary>
        /// Hides the controls depending on the condition of which console is powering this condition.
        /// </summary>
        private void HideControls()
        {
            // Only ManageGroups changes anything here. ManageApps hides IsCached in BindControls
            // instead, and other console values leave the check box as it is.
            switch (m_ParentConsole)
            {
                case ParentConsole.ManageGroups:
                    m_View.IsCached.Visible = false;
                    break;
                case ParentConsole.ManageApps:
                    break;
                case ParentConsole.ManageHipMs:
                    break;
            }
        }

        #endregion

    }
}
