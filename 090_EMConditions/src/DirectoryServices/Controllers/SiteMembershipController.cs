/*
 * Drives the editing page for the site membership condition. CreateView fills the site list from
 * Active Directory, then binds the operator and site controls to the action, sets IsCached
 * visibility, labels and a not-blank check on the site box. Unlike data binding, the site text and
 * operator are copied into the action by event handlers on each change. The RegExp operator is
 * offered only when the constructor enables regular-expression support. Properties must be set
 * before CreateView, and DestroyView expects that built view.
 */
using CondCommonController = EMConditions.CommonController;
using CondProperties = EMConditions.Properties;
using DirectoryServicesViews = EMConditions.DirectoryServices.Views;
using CondHelpers = EMConditions.Helpers;

using System;
using System.Windows.Forms;
using System.DirectoryServices;
using CommonClasses;
using DevExpress.XtraEditors;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using UEM;
using Action = UEM.Action;


namespace EMConditions.DirectoryServices.Controllers
{
    /// <summary>
    /// Provides a control of the Site Membership view
    /// </summary>
    internal class SiteMembershipController : ValidPage, IPlugInActionPage
    {
        #region Private Fields

        private readonly PlugInActions.ParentConsole m_ParentConsole;
        /// <summary>
        /// Assigned in BindControls to link the IsCached checkbox with the edited action.
        /// </summary>
        private CondCommonController.IsCachedController m_IsCachedController;
        /// <summary>
        /// A single Action or an ActionBaseCollection; both handlers write only to the first item
        /// of a collection.
        /// </summary>
        private object m_Properties;
        private DirectoryServicesViews.SiteMembershipView m_View;

        /// <summary>
        /// The initialiser is always overwritten by the constructor argument.
        /// </summary>
        private readonly bool m_ConditionRegExSupport = true;
        #endregion Private Fields

        #region Public Constructors

        public SiteMembershipController(PlugInActions.ParentConsole parentConsole, bool conditionRegExSupport)
        {
            m_ParentConsole = parentConsole;
            m_ConditionRegExSupport = conditionRegExSupport;
        }

        #endregion Public Constructors

        #region Public Properties

        public string PageName
        {
            get { return DirectoryServices.SiteMembershipPageName; }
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
            // With Properties unset no view is created and View remains null.
            if (m_Properties != null)
            {
                m_View = new DirectoryServicesViews.SiteMembershipView();

                // Sites are loaded before binding, so the list already exists when the stored site
                // name is placed in the box.
                PopulateSites();
                BindControls();
                HideControls();
                
                m_View.TypeLabel.Text = DirectoryServices.SiteMembershipActionTitle;
                m_View.DescriptionLabel.Text = DirectoryServices.SiteMembershipDescription;

                AddValidation();
            }

        }

        /// <summary>
        /// Clears down the pages view
        /// </summary>
        public void DestroyView()
        {
            // Relies on CreateView having built the view; View is null afterwards.
            m_View.Dispose();
            m_View = null;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Every change in the site box is written immediately to SiteName, including text picked
        /// from the list.
        /// </summary>
        protected void Match_TextChanged(object sender, EventArgs e)
        {
            Action ourAction;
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
                
                ourAction.ActionProperties["SiteName"].Value = m_View.Match.Text;
                
            }
        }

        /// <summary>
        /// Also runs when BindControls first sets EditValue, if the value changes, so the stored
        /// operator is written back in its enum-name form.
        /// </summary>
        protected void Operator_SelectedIndexChanged(object sender, EventArgs param)
        {
            Action ourAction;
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
                ourAction.ActionProperties["Operator"].Value =
                    CondHelpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }

            // Case-insensitive match against the RegExp description; that choice clears the help
            // text, any other restores the site-match help.
            if (m_View.Operator.Text.Equals(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.RegExp), StringComparison.CurrentCultureIgnoreCase))
            {
                m_View.HelpText = string.Empty;
            }
            else
            {
                m_View.HelpText = CondProperties.Resources.DirectorySiteMatch;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        private void AddValidation()
        {
            // The site box must not be blank; no format check is applied.
            AddEditor(m_View.Match, ValidationType.NotBlank, CondProperties.Resources.CommonErrorMessage);
        }

        private void BindControls()
        {
            Action ourAction = PropertyHelper.GetActionFromProperties(m_Properties, true);

            ActionProperty operatorProperty = null;
            ActionProperty siteProperty = null;

            m_IsCachedController = new CondCommonController.IsCachedController(m_View.IsCached, ourAction);

            // Hooks the MatchCase checkbox to the operator control for this console, then
            // initialises it from the action.
            CondCommonController.MatchCaseController matchController =
                new CondCommonController.MatchCaseController(m_View.MatchCase,
                                                             m_View.Operator, m_ParentConsole);
            matchController.InitMatchCaseController(ourAction);

            // Operator defaults to "Equal"; SiteName is given no default.
            operatorProperty = PropertyHelper.CreateProperty(ourAction.ActionProperties, "Operator", "Equal");
            siteProperty = PropertyHelper.CreateProperty(ourAction.ActionProperties, "SiteName");

            // Items must exist before EditValue is set, otherwise the stored operator's
            // description has no entry to select.
            BuildConditionRadioGroup();
            m_View.Operator.SelectedIndexChanged += Operator_SelectedIndexChanged;
            m_View.Operator.EditValue = CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.Utilities.ConvertConditionChoicesStringToId(operatorProperty.Value));

            // The stored site is set before the TextChanged handler is attached, so loading it
            // does not write back to the action.
            m_View.Match.Text = siteProperty.Value;
            m_View.Match.TextChanged += Match_TextChanged;

            // Set after the operator assignment, so the page always opens with the site-match
            // help, even when the stored operator is RegExp.
            m_View.HelpText = CondProperties.Resources.DirectorySiteMatch;
        }

        private void BuildConditionRadioGroup()
        {
            m_View.Operator.Properties.Items.Add(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.Equal));
            m_View.Operator.Properties.Items.Add(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.NotEqual));
            // Without regular-expression support only Equal and NotEqual are offered.
            if (m_ConditionRegExSupport)
            {
                m_View.Operator.Properties.Items.Add(CondHelpers.ConfigurationChoicesStrings.Description(CondHelpers.ConditionChoices.RegExp));
            }
        }

        private void HideControls()
        {
            // Only the Filter console hides IsCached; others keep the view's default.
            if (m_ParentConsole == PlugInActions.ParentConsole.Filter)
            {
                m_View.IsCached.Visible = false;
            }
        }

        /// <summary>
        /// Reads the configuration naming context from RootDSE, searches it for objects of class
        /// site, and adds each site's first name value to the dropdown.
        /// </summary>
        private void PopulateSites()
        {
            try
            {
                m_View.UseWaitCursor = true;
                // Null user name and password mean the current user's credentials are used, with
                // secure authentication against a read-only server allowed.
                using (DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE", null, null, AuthenticationTypes.Secure | AuthenticationTypes.ReadonlyServer))
                {
                    string configurationNamingContext = rootDSE.Properties["configurationNamingContext"].Value.ToString();
                    DirectorySearcher searcher = new DirectorySearcher(new DirectoryEntry("LDAP://" + configurationNamingContext, null, null, AuthenticationTypes.Secure | AuthenticationTypes.ReadonlyServer));
                    searcher.Filter = "(objectClass=site)";
                    // Subtree scope reaches site objects nested below the configuration container.
                    searcher.SearchScope = SearchScope.Subtree;
                    foreach (SearchResult result in searcher.FindAll())
                    {
                        m_View.Match.Properties.Items.Add(result.Properties["name"][0]);
                    }
                }
			}
			catch
			{
                // Any failure, including an unreachable directory, shows a warning and leaves
                // whatever sites were already added; the user can still type a name.
                XtraMessageBox.Show(m_View,
                    DirectoryServices.NoSitesFoundMessage,
                    DirectoryServices.BrowseForestForDomainsTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
			}
            finally
            {
                // In finally, so the wait cursor is cleared whether the lookup succeeds or fails.
                m_View.UseWaitCursor = false;
            }
        }

        #endregion Private Methods
    }
}
