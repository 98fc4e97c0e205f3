using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using UEM;
using CommonClasses;
using EMConditions.CommonClasses;
using EMConditions.Helpers;
using EMConditions.CommonController;
using EMConditions.CommonViews;
using EMConditions.CommonViews.Dialogs;
using Resources = EMConditions.Properties.Resources;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using Action = UEM.Action;

namespace EMConditions.DirectoryServices.Controllers
{
    /// <summary>
    /// Class for a controller that handles views of the type <see cref="CommonViews.OUMembershipView"/>.
    /// </summary>
    internal class OUMembershipController: ValidPage, IPlugInActionPage
    {
        #region Members

        private readonly ParentConsole m_ParentConsole;
        private IsCachedController     m_IsCachedController;
        private object                 m_Properties;
        private OUMembershipView       m_View;

        #endregion

        #region Construction

        /// <param name="parentConsole"></param>
        public OUMembershipController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #endregion

        #region IPlugInActionPage implementation

        /// <summary>
        /// Implementation that creates the content of a page.
        /// </summary> 
        public void CreateView()
        {
            // Properties must be assigned before the view is built. Without them, no view is
            // created and View stays null.
            if (m_Properties != null)
            {
                m_View = new OUMembershipView();

                BindControls();

                HideControls();

                m_View.TypeLabel.Text        = DirectoryServices.OUMembershipActionTitle;
                m_View.DescriptionLabel.Text = DirectoryServices.OUMembershipDescription;

                AddCustomValidation();
            }
        }

        ///<summary>
        /// Implementation that destroys the content of a page.
        /// </summary> 
        public void DestroyView()
        {
            // DestroyView must not be called unless CreateView built a view, because m_View would
            // be null.
            m_View.Dispose();
            m_View = null;
        }

        /// <summary>
        /// Get the name of the page as it appears in the wizard navigation tree.
        /// </summary>
        public string PageName
        {
            get { return DirectoryServices.OUMembershipPageName; }
        }

        /// <summary>
        /// Set the actions properties.
        /// </summary>
        public object Properties
        {
            set { m_Properties = value; }
        }

        /// <summary>
        /// Get the view.
        /// </summary>
        public UserControl View
        {
            get { return m_View; }
        }

        #endregion

        #region UI events

        /// <summary>
        /// Invokes the OU browse dialog.
        /// </summary>
        protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string ouDn = BrowseForContainer.DoModal(m_View.Handle, false);

            // An empty result means nothing was chosen, and the current text is kept.
            if (ouDn != string.Empty)
            {
                // A distinguished name with an OU component is cut to start at its first "OU=", so
                // leading components are dropped. For example, "CN=x,OU=Sales,DC=corp" becomes
                // "OU=Sales,DC=corp". A position of 0 already starts with "OU=", and -1 (no "OU=")
                // keeps the full string.
                int pos = ouDn.IndexOf("OU=");
                if (pos > 0)
                {
                    ouDn = ouDn.Substring(pos);
                }

                m_View.Match.Text = ouDn;
            }
        }

        /// <summary>
        /// Enable/disable the condition controls and set the help text appropriately.
        /// </summary>
        protected void Operator_EditValueChanged(object sender, EventArgs param)
        {
            Action action;

            if (m_Properties is ActionBaseCollection)
            {
                // For a collection, only the first element is treated as the edited action. An
                // element that is not an Action leaves the stored operator unchanged.
                action = ((ActionBaseCollection)m_Properties)[0] as Action;
            }
            else
            {
                action = m_Properties as Action;
            }

            if (action != null)
            {
                // The displayed description is mapped back to its choice and stored by name, which
                // keeps the stored value independent of the display text.
                action.ActionProperties["Operator"].Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // This compares against the literal display text, so it depends on the Query
            // description being exactly "Query".
            bool query = m_View.Operator.Text == "Query";
            m_View.Query.Enabled = query;
            m_View.Match.Enabled = !query;
            m_View.IncludeSubOUs.Enabled = !query;

            if (query)
            {
                m_View.HelpText = Resources.DirectoryUserOUQuery;
            }
            else
            {
                m_View.HelpText = Resources.DirectoryUserOUMatch;
            }
        }

        #endregion

        #region Private helper methods

        private void AddCustomValidation()
        {
            // Match is required only while enabled, so in Query mode an empty OU does not block
            // the page.
            AddEditor(m_View.Match, ValidationType.NotBlank, Resources.CommonErrorMessage, ValidationOptions.None);

            // Query must be present and must also pass the OU query check, even when disabled.
            AddEditor(m_View.Query, ValidationType.Custom, Resources.CommonErrorMessage, ValidationOptions.None,
                new CustomValidator(ADHelper.ValidateOUQuery));
        }

        private void BindControls()
        {
            // The four properties are created with defaults when absent, so the bindings below
            // always have a target: operator "Equal", and sub-unit search on.
            Action currentAction = PropertyHelper.GetActionFromProperties(m_Properties, true);

            m_IsCachedController = new IsCachedController(m_View.IsCached, currentAction);

            ActionProperty typeProperty        = PropertyHelper.CreateProperty(currentAction.ActionProperties, "Operator", "Equal");
            ActionProperty ouProperty          = PropertyHelper.CreateProperty(currentAction.ActionProperties, "OUName");
            ActionProperty subOUSearchProperty = PropertyHelper.CreateProperty(currentAction.ActionProperties, "SearchScope", true.ToString(), "Boolean");
            ActionProperty queryProperty       = PropertyHelper.CreateProperty(currentAction.ActionProperties, "Query");

            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
            m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Query));

            // Setting EditValue below raises EditValueChanged, which stores the operator and
            // enables the Query or Match controls. If the handler were attached afterwards, the
            // initial enable state and help text would never be applied.
            m_View.Operator.EditValueChanged += Operator_EditValueChanged;    // Add the handler BEFORE setting the value!
            m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(typeProperty.Value));

            m_View.Match.DataBindings.Add("Text", ouProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Query.DataBindings.Add("Text", queryProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // When querying UEM, property "Checked" is empty (not "True") but still gives a value of false for "IncludeSubOUs".
            // As this conflicts with the databinding, we need to specify cascaded formatting events.
            Binding subOUsBindings = new Binding("Checked", subOUSearchProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            subOUsBindings.Format += subOUsBindings_Format;
            subOUsBindings.Parse  += subOUsBindings_Parse;
            m_View.IncludeSubOUs.DataBindings.Add(subOUsBindings);

            // Register an event
            m_View.Match.ButtonClick += Match_ButtonClick;
        }

        private void HideControls()
        {
            // Only the PolicyModel and Offline consoles change the caching checkbox. Any other
            // console keeps the view's default visibility.
            if (m_ParentConsole == ParentConsole.PolicyModel)
            {
                m_View.IsCached.Visible = false;
            }
            else if (m_ParentConsole == ParentConsole.Offline)
            {
                m_View.IsCached.Visible = true;
            }
        }

        /// <summary>
        /// Cascaded mapping event to convert null values to <code>bool</code> and let others throw an exception.
        /// </summary>
        private void subOUsBindings_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                // An empty stored value cannot be converted to bool and raises FormatException.
                // The checkbox then shows unchecked instead of the binding failing.
                e.Value = Convert.ChangeType(e.Value, e.DesiredType);
            }
            // thrown for empty values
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
        /// Cascaded mapping event to store <code>bool</code> as strings.
        /// </summary>
        private void subOUsBindings_Parse(object sender, ConvertEventArgs e)
        {
            // The action property stores text, so the checkbox state is written back as "True" or
            // "False".
            e.Value = e.Value.ToString();
        }

        #endregion
    }
}
