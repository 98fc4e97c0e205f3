/*
 * Wizard page that edits a computer-name condition in a NameGroupMembershipView, and owner of the
 * computer picker that other pages reuse. Once Properties is set, CreateView builds the view,
 * binds it to the action's Operator, HostName and Query properties, hides console-specific
 * controls and registers validators. Changing the operator stores its enum name on the action and
 * switches between the Match and Query editors. The Match button fills Match from the picker and
 * revalidates at once. Whether RegExp is offered comes from a constructor flag, not from the
 * console.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using EMConditions.CommonViews;
using EMConditions.CommonClasses;
using EMConditions.CommonController;
using CommonDialogs;
using CommonClasses;
using DevExpress.XtraEditors;
using Action = UEM.Action;
using Resources = EMConditions.Properties.Resources;

namespace EMConditions.Computer.Controllers
{
    class ComputerNameController : ValidPage, IPlugInActionPage
    {
        /// <summary>
        /// Controls whether IsCached is shown, and is passed on to the match-case controller.
        /// </summary>
        private readonly ParentConsole m_ParentConsole;
        /// <summary>
        /// Kept in a field so the controller tying the IsCached check box to the action stays
        /// referenced while the page lives.
        /// </summary>
        IsCachedController m_IsCachedController = null;
        private object m_Properties = null;
        NameGroupMembershipView m_View = null;
        /// <summary>
        /// The single constructor always overwrites the initial true. When the flag is false,
        /// RegExp is left out of the operator list.
        /// </summary>
        readonly bool m_ConditionRegExSupport = true;

        public ComputerNameController(ParentConsole parentConsole, bool conditionRegExSupport)
        {
            m_ParentConsole = parentConsole;
            m_ConditionRegExSupport = conditionRegExSupport;
        }

        public void CreateView()
        {
            // Without properties no view is built, so View stays null.
            if (m_Properties != null)
            {
                m_View = new NameGroupMembershipView();
                BindControls();
                HideControls();
                m_View.TypeLabel.Text = Computer.ComputerNameTitle;
                m_View.DescriptionLabel.Text = Computer.ComputerNameDescription;
                // Validators are attached after both editors are bound.
                AddCustomValidation();
            }
        }

        public void DestroyView()
        {
            // Expects the view built by CreateView. Afterwards View returns null.
            m_View.Dispose();
            m_View = null;
        }

        public string PageName
        {
            get
            {
                return Computer.ComputerNamePageName;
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

        /// <summary>
        /// One picker, created with false when the type is initialized, is shared by every page
        /// that reads ComputerPicker, including the NETBIOS-name page. Settings such as
        /// MultipleSelection carry over between uses, so each caller sets them before showing it.
        /// </summary>
        private static readonly ComputerPicker ms_ComputerPickerSingle = new ComputerPicker(false);

        public static ComputerPicker ComputerPicker
        {
            get
            {
                return ms_ComputerPickerSingle;
            }
        }

        protected void Match_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                ComputerPicker cp = ComputerPicker;
                cp.MultipleSelection = false;
                // A single selection is forced, so only the first entry of SelectedComputers is
                // read.
                if (cp.DoModal(m_View) == DialogResult.OK)
                {
                    var netbios = cp.SelectedComputers[0].NetbiosName;
                    this.m_View.Match.Text = netbios;
                    // ValidateChildren reruns the view's validators, so a picked name is checked
                    // by ValidateNetBIOS without the user leaving the editor.
                    m_View.ValidateChildren();
                }
            }
            catch (Exception ex)
            {
                // The newline separates the fixed error text from the exception message.
                XtraMessageBox.Show(Computer.ComputerDomainDirectoryBrowserErrorMessage + "\n" + ex.Message, Computer.ComputerNameActionDescription);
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
            // With a collection, only the first action's Operator is updated. A type that is
            // neither a collection nor an Action leaves oneAction null, and the write is skipped.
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
                // The shown description is turned back into a ConditionChoices value and stored by
                // enum name, so a later load through ConvertConditionChoicesStringToId finds it
                // again.
                oneAction.ActionProperties["Operator"].Value = Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // Equal and NotEqual take a literal name in Match. Every other operator edits Query.
            if (m_View.Operator.Text == Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Equal)
                || m_View.Operator.Text == Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.NotEqual))
            {
                m_View.Query.Enabled = false;
                m_View.Match.Enabled = true;
                m_View.HelpText = Resources.ComputerNameMatch;
            }
            else
            {
                m_View.Query.Enabled = true;
                m_View.Match.Enabled = false;
                // RegExp, when offered, falls through to an empty help text.
                if (m_View.Operator.Text == Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Query))
                {
                    m_View.HelpText = Resources.ComputerNameQuery;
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
            // ADHelper.ValidateQueryString. Both report CommonErrorMessage.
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
                // In ManageApps the check box is hidden and forced on, so it cannot be cleared
                // there.
                m_View.IsCached.Visible = false;
                m_View.IsCached.Checked = true;
            }

            // Bind the MatchCase controls
            MatchCaseController mc = new MatchCaseController(m_View.MatchCase, m_View.Operator, m_ParentConsole);
            mc.InitMatchCaseController(action);

            // Create and or set the common properties of the action
            operatorProperty = action.ActionProperties.CreateProperty("Operator", "Equal");
            // HostName is the stored name that Match edits for Equal and NotEqual.
            matchProperty = action.ActionProperties.CreateProperty("HostName");
            queryProperty = action.ActionProperties.CreateProperty("Query");

            // Match is filled with the stored host name directly. The Text binding added below
            // keeps it in step with HostName afterwards.
            m_View.Match.Text = matchProperty.Value;

            // populate the configuration operator
            BuildConditionRadioGroup();

            // Assigned event handler for operator change
            m_View.Operator.EditValueChanged += new System.EventHandler(Operator_EditValueChanged);

            // this must be call after the controls are built 
            // otherwise we don't know the mapping from string to description.
            m_View.Operator.EditValue = Helpers.ConfigurationChoicesStrings.Description(Helpers.Utilities.ConvertConditionChoicesStringToId(operatorProperty.Value));

            // The operator handler is already attached, so assigning EditValue above has stored
            // the operator and set which editor is enabled. OnPropertyChanged pushes every text
            // change straight into Value.
            m_View.Match.DataBindings.Add("Text", matchProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", queryProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            m_View.Match.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Match_ButtonClick);
        }

        /// <summary>
        /// Build the condition radio group
        /// </summary>
        private void BuildConditionRadioGroup()
        {
            // Order is fixed: Equal, NotEqual, Query, and then RegExp only when
            // m_ConditionRegExSupport is true. With the flag false, three operators are offered.
            m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Query));
            if (m_ConditionRegExSupport)
            {
                m_View.Operator.Properties.Items.Add(Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.RegExp));
            }
        }

        /// <summary>
        /// Hides the controls depending on the condition of which console is powering this condition.
        /// </summary>
        private void HideControls()
        {
            // Only ManageGroups hides IsCached here. ManageApps hides it in BindControls, and
            // ManageHipMs and any other console leave it visible.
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
