/*
 * Drives the single property page for the computer-OU condition. It builds an OUMembershipView and
 * binds its operator, OU, query and sub-OU controls to the action's Operator, OUName, Query and
 * SearchScope properties, then registers validation. Properties must be set before CreateView, or
 * no view is created. Operator changes write the chosen operator back into the action and switch
 * which inputs are enabled and which help text is shown. The browse button fills the OU match box.
 */
using System;
using System.Windows.Forms;
using CommonClasses;
using DevExpress.XtraEditors.DXErrorProvider;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using UEM;
using EMConditions.Helpers;
using EMConditions.CommonViews.Dialogs;
using EMConditions.CommonController;
using UIFramework.Help;
using EMConditions.CommonClasses;
using DevExpress.XtraEditors.Controls;

namespace EMConditions.DirectoryServices.Controllers
{
    //
    // The class that manages the plug-in page
    //
    internal class ClientComputerOUMembershipController : ValidPage, IPlugInActionPage
    {
        public ClientComputerOUMembershipController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #region IPlugInActionPage Members

        /// <summary>
        /// This is called to create the View that is presented to the user and bind the UI controls.
        /// </summary>
        public void CreateView()
        {
            // Without properties there is nothing to bind, so View stays null.
            if (m_Properties != null)
            {
                m_View = new EMConditions.CommonViews.OUMembershipView();
                // Binding comes first because it fills the operator list and assigns the initial
                // operator; validation is added last, once the Match and Query editors exist in
                // the new view.
                BindControls();

                ShowControls();

                m_View.TypeLabel.Text = DirectoryServices.ClientComputerOUMembershipActionTitle;
                m_View.DescriptionLabel.Text = DirectoryServices.ComputerOUMembershipDescription;
                AddCustomValidation();
            }
        }

        /// <summary>
        /// Disposes the view.
        /// </summary>
        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        /// <summary>
        /// Returns the name of the page
        /// </summary>
        public string PageName
        {
            get { return DirectoryServices.ClientComputerOUMembershipPageName; }
        }

        /// <summary>
        /// Sets the plug-in action properties. This is the configuration XML contents.
        /// </summary>
        public object Properties
        {
            set { m_Properties = value; }
        }

        /// <summary>
        /// Returns the view as a UIControl.
        /// </summary>
        public System.Windows.Forms.UserControl View
        {
            get { return m_View; }
        }

        #endregion IPlugInActionPage Members

        #region Implementation

        /// <summary>
        /// Displays a dialog box to enable a user to search for an OU.
        /// </summary>
        /// <param name="sender">Item that raised the event.</param>
        /// <param name="e">Supporting arguments.</param>
        protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string selected = BrowseForContainer.DoModal(m_View.Handle, true);
            // An empty result leaves the match text as it was. Anything before the first "OU=" is
            // dropped when that marker is not at the start: "CN=PC1,OU=Sales,DC=corp" becomes
            // "OU=Sales,DC=corp". A path that starts with "OU=", or lacks it (the search is
            // case-sensitive), is kept whole.
            if (selected != string.Empty)
            {
                int ou = selected.IndexOf("OU=");
                if (ou > 0)
                {
                    selected = selected.Substring(ou);
                }
                m_View.Match.Text = selected;
            }
        }

        /// <summary>
        /// Stores the chosen operator and enables the controls and help text that belong to it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="param"></param>
        protected void Operator_EditValueChanged(object sender, EventArgs param)
        {
            UEM.Action theAction = null;
            // With a collection, only its first action receives the operator; a single action is
            // used directly, and any other properties value skips the write.
            if (m_Properties is UEM.ActionBaseCollection)
            {
                theAction = ((UEM.ActionBaseCollection)m_Properties)[0] as UEM.Action;
            }
            else
            {
                theAction = m_Properties as UEM.Action;
            }
            if (theAction != null)
            {
                // The combo shows descriptions, so the text is mapped back to a choice and stored
                // as that choice's string form.
                theAction.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // Query mode enables only the query box; the other modes enable the OU match box and
            // the sub-OU check instead.
            bool isQuery = m_View.Operator.Text == "Query";
            m_View.Query.Enabled = isQuery;
            m_View.Match.Enabled = !isQuery;
            m_View.IncludeSubOUs.Enabled = !isQuery;
            if (isQuery)
            {
                m_View.HelpText = EMConditions.Properties.Resources.DirectoryClientComputerOUQuery;
            }
            else
            {
                m_View.HelpText =  EMConditions.Properties.Resources.DirectoryClientComputerOUMatch;
            }
        }

        private void AddCustomValidation()
        {
            AddEditor(m_View.Match, ValidationType.NotBlank, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None);
            AddEditor(m_View.Query, ValidationType.Custom, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None, ADHelper.ValidateOUQuery);
        }

        /// <summary>
        /// Binds variables to controls, for refreshing and accepting data.
        /// </summary>
        private void BindControls()
        {
            // The action is taken from the properties, whether a single action or a collection,
            // through PropertyHelper. The four properties are then requested from CreateProperty,
            // with Equal as the operator's default and bool.TrueString typed Boolean for
            // SearchScope.
            UEM.Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);
            UEM.ActionProperty operatorProp = null;
            UEM.ActionProperty OUName = null;
            UEM.ActionProperty subOUs = null;
            UEM.ActionProperty query = null;
            m_IsCachedController = new EMConditions.CommonController.IsCachedController(m_View.IsCached, action);
            
            operatorProp = PropertyHelper.CreateProperty(action.ActionProperties, "Operator", ConditionChoices.Equal.ToString());
            OUName = PropertyHelper.CreateProperty(action.ActionProperties, "OUName");
            subOUs = PropertyHelper.CreateProperty(action.ActionProperties, "SearchScope", bool.TrueString, "Boolean");
            query = PropertyHelper.CreateProperty(action.ActionProperties, "Query");

            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Query));
            // The handler is attached before EditValue is assigned, so the initial operator also
            // sets the enabled controls and the help text.
            this.m_View.Operator.EditValueChanged += Operator_EditValueChanged;
            m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(operatorProp.Value));
            // OnPropertyChanged pushes each change into the bound property's Value rather than
            // waiting for the editor to validate.
            m_View.Match.DataBindings.Add("Text", OUName, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", query, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            Binding subOUsBindings = new Binding("Checked", subOUs, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // SearchScope is stored as text while the check box needs a bool, so Format and Parse
            // convert in each direction.
            subOUsBindings.Format += new ConvertEventHandler(subOUsBindings_Format);
            subOUsBindings.Parse += new ConvertEventHandler(subOUsBindings_Parse);
            m_View.IncludeSubOUs.DataBindings.Add(subOUsBindings);

            m_View.Match.ButtonClick += Match_ButtonClick;
        }

        private void ShowControls()
        {
            // Only the policy console shows the IsCached box; elsewhere it keeps the view's
            // default visibility.
            if (m_ParentConsole == ParentConsole.PolicyConsole)
            {
                m_View.IsCached.Visible = true;
            }
        }

        /// <summary>
        /// Converts the stored text for display: "True" becomes true, and text that Convert cannot
        /// parse, such as "yes", shows as unchecked (false) instead of throwing.
        /// </summary>
        void subOUsBindings_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                e.Value = Convert.ChangeType(e.Value, e.DesiredType);
            }
            catch (FormatException)
            {
                if (e.DesiredType == typeof(bool))
                {
                    e.Value = false;
                }
                else
                {
                    e.Value = null;
                }
            }
        }

        /// <summary>
        /// Writes the check state back as text, so true is stored as "True" and false as "False".
        /// </summary>
        void subOUsBindings_Parse(object sender, ConvertEventArgs e)
        {
            e.Value = e.Value.ToString();
        }

        #endregion Implementation


        readonly ParentConsole m_ParentConsole;
        /// <summary>
        /// Created in BindControls for the IsCached box and the bound action.
        /// </summary>
        private EMConditions.CommonController.IsCachedController m_IsCachedController;
        object m_Properties;
        /// <summary>
        /// Null until CreateView runs with properties set, and again after DestroyView.
        /// </summary>
        EMConditions.CommonViews.OUMembershipView m_View;

    }
}
