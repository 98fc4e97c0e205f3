/*
 * Drives the single dialog page for the IP address condition, binding an IPAddressView to the
 * Operator, IPAddress and EndIPAddress properties of the edited action. The host sets Properties
 * first. CreateView then builds the view only if properties exist, binds controls, hides the cache
 * option for the Client console, sets labels and registers the IP validators. The operator choice
 * is written back into the action on every change and controls whether the end-address field is
 * shown. Both address editors are also validated when they lose focus, besides the validators
 * registered through the ValidPage base.
 */
using System;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using EMConditions.CommonClasses;
using CommonClasses;
using EMConditions.CommonController;
using EMConditions.CommonViews;
using System.ComponentModel;
using System.Windows.Forms;
using UEM;
using UEM.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Controls;
using EMConditions.Helpers;
using Action = UEM.Action;

namespace EMConditions.Computer.Controllers {
  internal class ComputerIPAddressController : ValidPage, IPlugInActionPage {

    #region Initialisation and Destruction

    /// <summary>
    /// Generic until the constructor sets the host console.
    /// </summary>
    private readonly ParentConsole m_ParentConsole = ParentConsole.Generic;
    private IsCachedController m_IsCachedController = null;
    private object m_Properties;
    /// <summary>
    /// Created by CreateView and disposed by DestroyView; null before creation and after
    /// destruction.
    /// </summary>
    private IPAddressView m_View;

    public ComputerIPAddressController(ParentConsole parentConsole)
      : base() {
      // Clears the inherited validateOn_m_Timer flag before any view exists; the address editors
      // are also checked on LostFocus.
      validateOn_m_Timer = false;
      m_ParentConsole = parentConsole;
    }
    #endregion

    #region Implementation of IPlugInActionPage

    public void CreateView() {
      // No view is built without properties, so View then returns null.
      if (m_Properties != null) {
        m_View = new IPAddressView();
        BindControls();
        HideControls();
        m_View.TypeLabel.Text = Computer.ComputerIPAddressTitle;
        m_View.DescriptionLabel.Text = Computer.ComputerIPAddressDescription;
        AddCustomValidation();
      }
    }

    public void DestroyView() {
      m_View.Dispose();
      m_View = null;
    }

    public string PageName {
      get {
        return Computer.ComputerIPAddressPageName;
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

    protected void Operator_EditValueChanged(object sender, EventArgs param) {

      // This property needs to be set regardless of the methods for updating the property
      Action theAction = null;
      // Only the first action of a collection gets the operator; a single action is used directly,
      // and any other value skips the write.
      if (m_Properties is ActionBaseCollection) {
        theAction = (m_Properties as ActionBaseCollection)[0] as Action;
      } else {
        theAction = (m_Properties as Action);
      }

      if (theAction != null) {
        // assign value to corresponding property - update to UEMObjectModel causes validation error when directly bound (value is ok via MSXML)
        theAction.ActionProperties.Item("Operator").Value = ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
      }

      // The end-address editor is shown only when the operator text is "Between", the one choice
      // that needs a range.
      if (m_View.Operator.Text == "Between") {
        m_View.ShowOperand2 = true;
      } else {
        m_View.ShowOperand2 = false;
      }
    }
    #endregion
    private void AddCustomValidation() {
      // Both addresses use the same IP validator and the common error message.
      AddEditor(m_View.IPAddress, ValidationType.Custom, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateIP));
      AddEditor(m_View.EndIPAddress, ValidationType.Custom, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None, new CustomValidator(ADHelper.ValidateIP));
    }
    /// <summary>
    /// Bind the controls on the form to the properties of the Action
    /// </summary>
    private void BindControls() {
      Action action = PropertyHelper.GetActionFromProperties(m_Properties, true);
      ActionProperty actionProperty = null;
      ActionProperty ipAddress = null;
      ActionProperty endIPAddress = null;

      if (m_ParentConsole == ParentConsole.User) {
        m_IsCachedController = new IsCachedController(m_View.IsCached, action);
      } else {
        m_IsCachedController = new IsCachedController(m_View.IsCached, action, false);
      }

      // Obtains the three properties to bind, with Equal supplied as the starting operator value.
      actionProperty = PropertyHelper.CreateProperty(action.ActionProperties, "Operator", "Equal");
      ipAddress = PropertyHelper.CreateProperty(action.ActionProperties, "IPAddress");
      endIPAddress = PropertyHelper.CreateProperty(action.ActionProperties, "EndIPAddress");

      // Items are added before EditValue is assigned, and the handler is attached first, so
      // setting the stored operator also sets the end-address visibility.
      m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Equal));
      m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual));
      m_View.Operator.Properties.Items.Add(ConfigurationChoicesStrings.Description(ConditionChoices.Between));
      m_View.Operator.EditValueChanged += new EventHandler(Operator_EditValueChanged);
      m_View.Operator.EditValue = ConfigurationChoicesStrings.Description(Utilities.ConvertConditionChoicesStringToId(actionProperty.Value));
      // OnPropertyChanged writes each edit into the bound property's Value at once.
      m_View.IPAddress.DataBindings.Add("Text", ipAddress, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
      m_View.EndIPAddress.DataBindings.Add("Text", endIPAddress, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
      // One handler serves both address editors and validates whichever one raised the event.
      m_View.IPAddress.LostFocus += new EventHandler(IPAddress_LostFocus);
      m_View.EndIPAddress.LostFocus += new EventHandler(IPAddress_LostFocus);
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

    /// <summary>
    /// sender is cast to BaseEdit, so this handler may only be attached to DevExpress editors.
    /// </summary>
    private void IPAddress_LostFocus(object sender, EventArgs e) {
      //Need to validate the target - Windows 7 problem
      base.ValidateEditor((BaseEdit)sender);
    }
    #endregion
  } // ComputerIPAddressController
}
