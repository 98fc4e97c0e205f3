/*
 * Drives the single dialog page for the computer domain condition, binding a DomainMembershipView
 * to the Operator, DomainName and Query properties of the edited action. The host sets Properties
 * first. CreateView then builds the view only when properties exist, and in order binds controls,
 * hides console-specific controls, sets labels and registers validators, since each step works on
 * the new view. The chosen operator decides which inputs are live: Equal and NotEqual use the
 * domain text, while the other choices use the query text. DNS query handling comes from the
 * DnsQueryController base and is wired only for the Generic and User consoles, which is why
 * DestroyView unhooks its events for the same two consoles.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;

using UEM;

using UEM.Helpers;

using CommonClasses;
using CommonDialogs.Pickers;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using EMConditions.CommonClasses;
using EMConditions.CommonController;
using EMConditions.CommonViews;
using EMConditions.DnsQuery.Controllers;
using EMConditions.DnsQuery.Helpers;
using EMConditions.Helpers;
using Resources = EMConditions.Properties.Resources;

using Action = UEM.Action;

namespace EMConditions.Computer.Controllers {
  internal class ComputerDomainController : DnsQueryController, IPlugInActionPage {

    #region Initialisation and Destruction

    /// <summary>
    /// Picks console-specific behaviour throughout the page; Generic until the constructor
    /// overwrites it.
    /// </summary>
    private readonly ParentConsole m_ParentConsole = ParentConsole.Generic;
    /// <summary>
    /// Keeps the controller that binds the IsCached check box referenced for the life of the page.
    /// </summary>
    private IsCachedController m_IsCachedController = null;
    private object m_Properties;
    private DomainMembershipView m_View;
    /// <summary>
    /// When false, the RegExp operator is left out of the radio group.
    /// </summary>
    private readonly bool m_ConditionRegExSupport = true;

    public ComputerDomainController(ParentConsole parentConsole, bool conditionRegExSupport) :
      base() {

      m_ParentConsole = parentConsole;
      m_ConditionRegExSupport = conditionRegExSupport;
    }
    #endregion

    #region Implementation of IPlugInActionPage

    public void CreateView() {
      // With no properties set, no view is created and View returns null.
      if (m_Properties != null) {
        m_View = new DomainMembershipView(m_ParentConsole);
        BindControls();
        HideControls();
        m_View.TypeLabel.Text = Computer.ComputerDomainTitle;
        m_View.DescriptionLabel.Text = Computer.ComputerDomainDescription;
        AddCustomValidation();
      }
    }

    public void DestroyView() {
      
      // unsubscribe from form events
      if (m_ParentConsole == ParentConsole.Generic || m_ParentConsole == ParentConsole.User) {
        // RemoveEvents pairs with ConfigureDnsQueryControl in BindControls, which runs only for
        // the Generic and User consoles.
        RemoveEvents();
      }
      m_View.Dispose();
      m_View = null;
    }

    public string PageName {
      get {
        return Computer.ComputerDomainPageName;
      }
    }

    public object Properties {
      set {
        m_Properties = value;
      }
    }

    public UserControl View {
      get {
        return m_View;
      }
    }

    #endregion

    #region Support Methods

    #region Event Handler Methods

    protected void Match_ButtonClick(object sender, ButtonPressedEventArgs e) {

      try {
        IWin32Window view = m_View;
        BrowseDomainTree treeView = new BrowseDomainTree();
        // The domain browser is shown modally, owned by the page's window handle.
        DialogResult result = treeView.ShowDialog(view.Handle);
        if (result == DialogResult.OK) {
          if (m_ParentConsole == ParentConsole.Generic || m_ParentConsole == ParentConsole.User) {
            // For Generic and User consoles the current DNS query mode decides the format. DNS
            // takes the browsed domain as returned, Windows passes it through GetDomianName, and
            // any other mode leaves Match unchanged.
            switch (this.CurrentQuery) {
              case DomainNameQuery.DNS:
                m_View.Match.Text = treeView.Domain;
                break;
              case DomainNameQuery.Windows:
                m_View.Match.Text = GetDomianName(treeView.Domain);
                break;
              default:
                break;
            }
          } else {
            m_View.Match.Text = treeView.Domain;
          }
        } else if (result == DialogResult.Abort) {
          // Abort is reported as a browser failure with a hint to check the domain connection; any
          // other result, such as Cancel, does nothing.
          XtraMessageBox.Show(Computer.ComputerDomainDirectoryBrowserErrorMessage + "\nPlease check you are connected to a domain.", Computer.ComputerDomainDirectoryBrowserErrorTitle);
        }
      } catch(Exception exp) {
        // Any exception raised while opening or reading the browser is shown to the user instead
        // of being passed on.
        XtraMessageBox.Show(Computer.ComputerDomainDirectoryBrowserErrorMessage + "\n" + exp.Message, Computer.ComputerDomainDirectoryBrowserErrorTitle);
      }
    }

    protected void Operator_EditValueChanged(object sender, EventArgs param) {

      // This property needs to be set regardless of the methods for updating the property
      Action theAction = null;
      // With a collection, only its first action receives the operator; a single action is used
      // directly. Anything else leaves theAction null, so only the controls are updated.
      if (m_Properties is ActionBaseCollection) {
        theAction = (m_Properties as ActionBaseCollection)[0] as Action;
      } else {
        theAction = (m_Properties as Action);
      }

      if (theAction != null) {
        // assign value to corresponding property - update to UEMObjectModel causes validation error when directly bound (value is ok via MSXML)
        ActionProperty actionProperty = theAction.ActionProperties.Item("Operator");
        // The radio group holds display descriptions, so the text is mapped back to a
        // ConditionChoices value and stored under its enum name.
        ConditionChoices choice = EMConditions.Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text);
        actionProperty.Value = choice.ToString();
      }

      // Equal and NotEqual compare against the domain typed or browsed into Match, so the
      // match-case and query inputs are switched off.
      if (m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.Equal) ||
          m_View.Operator.Text == ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual)) {
        m_View.MatchCase.Enabled = m_View.Query.Enabled = false;
        m_View.Match.Enabled = true;
        m_View.HelpText = EMConditions.Properties.Resources.ComputerDomainMatch;
      }
      else {
        m_View.MatchCase.Enabled = m_View.Query.Enabled = true;
        // For the other operators the domain text is emptied and locked, and the query and
        // match-case inputs are enabled.
        m_View.Match.Text = string.Empty;
        m_View.Match.Enabled = false;

        if (m_View.Operator.Text == ConditionChoices.Query.ToString()) {
          m_View.HelpText = EMConditions.Properties.Resources.ComputerDomainQuery;
        } else {
          m_View.HelpText = string.Empty;
        }
      }
    }

    #endregion
    private void AddCustomValidation() {
      // Match accepts domain names that may contain variables, and Query is checked with the
      // query-string validator; both are custom validators registered through the inherited
      // AddEditor.
      AddEditor(m_View.Match, ValidationType.Custom, Computer.ComputerDomainWithVariablesErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateDomainNameWithVariables));
      AddEditor(m_View.Query, ValidationType.Custom, Resources.CommonErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateQueryString));
    }

    /// <summary>
    /// Bind the controls on the form to the properties of the Action
    /// </summary>
    private void BindControls() {
      // Resolves the action being edited from whatever was passed in as Properties.
      Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);
      ActionProperty actionProperty = null;
      ActionProperty match = null;
      ActionProperty query = null;

      if (m_ParentConsole == ParentConsole.Generic ||
          m_ParentConsole == ParentConsole.User) {
        ConfigureDnsQueryControl(m_View, action);
      }

      // In the User console the cache option is hidden and always checked; the Client console
      // hides it in HideControls.
      m_IsCachedController = new IsCachedController(m_View.IsCached, action);
      if (m_ParentConsole == ParentConsole.User) {
        m_View.IsCached.Visible = false;
        m_View.IsCached.Checked = true;
      }

      MatchCaseController matchCaseController = new MatchCaseController(m_View.MatchCase, m_View.Operator, m_ParentConsole);
      matchCaseController.InitMatchCaseController(action);

      // Obtains the three properties to bind, with Equal supplied as the starting operator value.
      actionProperty = PropertyHelper.CreateProperty(action.ActionProperties, "Operator", ConditionChoices.Equal.ToString());
      match = PropertyHelper.CreateProperty(action.ActionProperties, "DomainName");
      query = PropertyHelper.CreateProperty(action.ActionProperties, "Query");

      // The items must exist before EditValue is set. The handler is attached first, so assigning
      // the stored operator runs it and applies the matching enabled state and help text.
      BuildConditionRadioGroup();
      m_View.Operator.EditValueChanged += new EventHandler(Operator_EditValueChanged);
      m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(actionProperty.Value));
      // OnPropertyChanged pushes each edit into the property's Value at once, rather than waiting
      // for validation.
      m_View.Match.DataBindings.Add("Text", match, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
      m_View.Query.DataBindings.Add("Text", query, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
      m_View.Match.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(Match_ButtonClick);
    }

    private void BuildConditionRadioGroup() {
      m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
      m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
      m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Query)); 
      // RegExp appears only when the host reports regular-expression support.
      if (m_ConditionRegExSupport) {
        m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.RegExp));
      }
    }

    /// <summary>
    /// Some controls are only defined for a certain console, this method removes
    /// any controls that are not applicable for the current console
    /// </summary>
    private void HideControls() {
      if (m_ParentConsole == ParentConsole.Client) {
        m_View.IsCached.Visible = false;
      }
    }
    #endregion
  } // ComputerDomainController
}
