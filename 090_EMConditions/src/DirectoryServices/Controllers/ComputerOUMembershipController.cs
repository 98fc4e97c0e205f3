/*
 * Drives the editing page for the computer OU membership condition. CreateView builds an
 * OUMembershipView only when Properties has been set, then binds the view to the action's
 * properties, sets IsCached visibility for the console, and registers validators. The operator
 * combo switches the page between matching an OU path (with sub-OU scope) and entering a query.
 * The browse button fills the match box from a container picker. Properties must be set before
 * CreateView, and DestroyView expects the view that CreateView built.
 */
using CondCommonClasses = EMConditions.CommonClasses;
using CondCommonController = EMConditions.CommonController;
using CondCommonViews = EMConditions.CommonViews;
using CondHelpers = EMConditions.Helpers;
using CondProperties = EMConditions.Properties;

using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValroTro.Aom.Generic;
using static CommonClasses.PropertyHelper;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using UEM;
using Action = UEM.Action;


namespace EMConditions.DirectoryServices.Controllers
{
    /// <summary>
    /// Provides a control of the ComputerOUMembership view
    /// </summary>
    internal class ComputerOUMembershipController : ValidPage, IPlugInActionPage
    {
        #region Private Fields

        /// <summary>
        /// Chosen by the constructor; HideControls uses it to decide whether the IsCached checkbox
        /// is shown.
        /// </summary>
        private readonly PlugInActions.ParentConsole m_ParentConsole;
        /// <summary>
        /// Assigned only in BindControls, where it links the IsCached checkbox to the action being
        /// edited.
        /// </summary>
        private CondCommonController.IsCachedController m_IsCachedController;
        /// <summary>
        /// Holds a single Action or an ActionBaseCollection; with a collection, the operator
        /// handler writes only to its first item.
        /// </summary>
        private object m_Properties;
        private CondCommonViews.OUMembershipView m_View;

        #endregion Private Fields

        #region Public Constructors

        public ComputerOUMembershipController(PlugInActions.ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #endregion Public Constructors

        #region Public Properties

        public string PageName
        {
            get { return DirectoryServices.ComputerOUMembershipPageName; }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        /// <summary>
        /// Provides an instance of the actions options view
        /// </summary>
        public UserControl View
        {
            get { return m_View; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Builds the pages view
        /// </summary>
        public void CreateView()
        {
            // With no properties set, no view is built and View stays null.
            if (m_Properties != null)
            {
                m_View = new CondCommonViews.OUMembershipView();

                // Binding runs before validation is registered, so the editors already carry the
                // stored values when validators are attached.
                BindControls();
                HideControls();

                m_View.TypeLabel.Text = DirectoryServices.ComputerOUMembershipActionTitle;
                m_View.DescriptionLabel.Text = DirectoryServices.ComputerOUMembershipDescription;

                AddCustomValidation();
            }
        }

        /// <summary>
        /// Clears down the pages view
        /// </summary>
        public void DestroyView()
        {
            // Expects the view created by CreateView; afterwards View returns null until
            // CreateView runs again.
            m_View.Dispose();
            m_View = null;
        }

        #endregion Public Methods

        #region Protected Methods

        protected void Match_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // An empty string is taken as no selection and leaves the match box unchanged.
            string ou = CondCommonViews.Dialogs.BrowseForContainer.DoModal(m_View.Handle, true);
            if (ou != string.Empty)
            {
                // Cuts any prefix before the first "OU=": "X/OU=Sales,DC=corp" becomes
                // "OU=Sales,DC=corp"; when "OU=" is at the start or absent the path is kept whole.
                int index = ou.IndexOf("OU=");
                if (index > 0)
                    ou = ou.Substring(index);
                
                m_View.Match.Text = ou;
            }
        }

        protected void Operator_EditValueChanged(object sender, EventArgs param)
        {
            Action ourAction;
            // For a collection only item 0 receives the new operator.
            if (m_Properties is ActionBaseCollection)
            {
                ourAction = (m_Properties as ActionBaseCollection)[0] as Action;
            }
            else
            {
                ourAction = m_Properties as Action;
            }

            if (ourAction != null)
            {
                // Stores the choice's enum name, converted back from the displayed description,
                // not the description itself.
                ourAction.ActionProperties["Operator"].Value =
                    CondHelpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }
            // Query mode is detected by the displayed text equalling "Query" exactly.
            bool isQuery = ((m_View.Operator.Text == "Query") ? true : false);

            // Query and the Match/IncludeSubOUs pair are mutually exclusive, so only one way of
            // picking OUs is editable at a time.
            m_View.Query.Enabled = isQuery;
            m_View.Match.Enabled = !isQuery;
            m_View.IncludeSubOUs.Enabled = !isQuery;

            if (isQuery)
            {
                m_View.HelpText = CondProperties.Resources.DirectoryComputerOUQuery;
            }
            else
            {
                m_View.HelpText = CondProperties.Resources.DirectoryComputerOUMatch;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        private void AddCustomValidation()
        {
            // The match box uses LDAP validation that allows an OU; the query box is checked by
            // ADHelper.ValidateOUQuery.
            AddEditor(m_View.Match, ValidationType.LDAPQuery, CondProperties.Resources.CommonErrorMessage,
                      ValidationOptions.AllowOU);

            AddEditor(m_View.Query, ValidationType.Custom, CondProperties.Resources.CommonErrorMessage,
                      ValidationOptions.None,
                      new CustomValidator(CondCommonClasses.ADHelper.ValidateOUQuery));
        }

        private void BindControls()
        {
            Action ourAction = GetActionFromProperties(m_Properties, true);

            ActionProperty operatorProperty = null;
            ActionProperty methodProperty = null;
            ActionProperty searchScopeProperty = null;
            ActionProperty queryProperty = null;

            m_IsCachedController = new CondCommonController.IsCachedController(m_View.IsCached, ourAction);

            // Defaults passed here are "Equal" for Operator and bool.TrueString typed "Boolean"
            // for SearchScope; OUName and Query get none.
            operatorProperty = CreateProperty(ourAction.ActionProperties, "Operator", "Equal");
            methodProperty = CreateProperty(ourAction.ActionProperties, "OUName");
            searchScopeProperty = CreateProperty(ourAction.ActionProperties, "SearchScope", bool.TrueString, "Boolean");
            queryProperty = CreateProperty(ourAction.ActionProperties, "Query");

            // Offers three operators: Equal, NotEqual and Query.
            m_View.Operator.Properties.Items.Add(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.Query));
            // The handler is attached before EditValue is set, so when that assignment changes the
            // value the handler applies the enabled state and help text for the stored operator.
            m_View.Operator.EditValueChanged += Operator_EditValueChanged;
            m_View.Operator.EditValue = CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.Utilities.ConvertConditionChoicesStringToId(operatorProperty.Value));

            // OnPropertyChanged writes each edit straight into the property's Value rather than
            // waiting for validation.
            m_View.Match.DataBindings.Add("Text", methodProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", queryProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // SearchScope is kept as a string, so the Checked binding converts it through the
            // Format and Parse handlers below.
            Binding bindSearchScope = new Binding("Checked", searchScopeProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            bindSearchScope.Format += subOUsBindings_Format;
            bindSearchScope.Parse += subOUsBindings_Parse;
            m_View.IncludeSubOUs.DataBindings.Add(bindSearchScope);

            m_View.Match.ButtonClick += Match_ButtonClick;
        }

        private void HideControls()
        {
            // Filter hides IsCached and FilterSourceGroup shows it; any other console keeps the
            // view's own setting.
            if (m_ParentConsole == PlugInActions.ParentConsole.Filter)
            {
                m_View.IsCached.Visible = false;
            }
            else if (m_ParentConsole == PlugInActions.ParentConsole.FilterSourceGroup)
            {
                m_View.IsCached.Visible = true;
            }
        }


        /// <summary>
        /// Converts the stored string for display: "True" gives a checked box, while text Convert
        /// cannot parse, such as "yes", raises FormatException and falls back to false for a
        /// Boolean target or null otherwise.
        /// </summary>
        private void subOUsBindings_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                e.Value = System.Convert.ChangeType(e.Value, e.DesiredType);
            }
            catch (FormatException)
            {
                if (e.DesiredType == typeof(Boolean))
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
        /// Writes the checkbox state back as its string form, "True" or "False", keeping
        /// SearchScope a string.
        /// </summary>
        private void subOUsBindings_Parse(object sender, ConvertEventArgs e)
        {
            e.Value = e.Value.ToString();
        }

        #endregion Private Methods
    }
}
