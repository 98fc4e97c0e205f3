/*
 * Registers the computer name condition with the plug-in host and supplies its captions and
 * images. The host passes the edited action or collection through Properties, gets one
 * ComputerNameController page from GetDlgPages, and calls ActionComplete when the dialog closes.
 * On OK, each action is renamed from its HostName, Query and Operator values. Cleanup releases the
 * stored properties and the page controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;

using EMConditions.CommonClasses;
using EMConditions.CommonController;
using EMConditions.CommonViews;
using EMConditions.DnsQuery.Controllers;
using EMConditions.DnsQuery.Helpers;
using EMConditions.Helpers;
using EMConditions.Properties;

using UEM;
using UEM.Helpers;

using CommonClasses;
using CommonDialogs.Pickers;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UIFramework.Help;

using Action = UEM.Action;

namespace EMConditions.Computer.Controllers {
  [PlugInAction("UEM.Condition.ComputerName", ActionTypeFlags.ConditionalComputer, 40, false, true)]
  [HelpLink("\\EMClassic\\Condition\\ComputerName")]
  public class ComputerNameCondition : PlugInAction {

    /// <summary>
    /// Set by GetDlgPages so Cleanup can dispose it.
    /// </summary>
    private ComputerNameController m_ComputerNameController = null;
    /// <summary>
    /// One Action or an ActionBaseCollection; ActionComplete leaves any other value alone.
    /// </summary>
    private object m_Properties = null;

    #region IAction Members

    public override string ActionCaption {
      get {
        return Computer.ComputerNameActionCaption;
      }
    }

    public override string ActionDescription {
      get {
        return Computer.ComputerNameActionDescription;
      }
    }

    public override Image ActionImage {
      get {
        return Computer.computer_netbios_name_16;
      }
    }

    public override string ActionName {
      get {
        return Computer.ComputerNameActionName;
      }
    }

    public override Image DisabledActionImage {
      get {
        return Computer.computer_netbios_name_16_inactive;
      }
    }

    public override object Properties {
      set {
        m_Properties = value;
      }
    }

    #endregion

    #region IDlgPageController Members

    public override void ActionComplete(System.Windows.Forms.DialogResult result) {
      // Only an OK result renames; in the collection case every action in it is renamed.
      if (result == DialogResult.OK) {
        if (m_Properties is ActionBaseCollection) {
          foreach (Action theAction in (m_Properties as ActionBaseCollection)) {
            SetText(theAction);
          }
        } else if (m_Properties is UEM.Action) {
          SetText(m_Properties as Action);
        }
      }
    }

    public override System.Collections.Generic.IList<IPlugInActionPage> GetDlgPages() {
      List<IPlugInActionPage> pageList = new List<IPlugInActionPage>();
      // Each call builds a new page controller from the host's console type and regular-expression
      // support.
      m_ComputerNameController = new ComputerNameController(this.ParentConsole, this.ConditionRegExSupport);
      pageList.Add(m_ComputerNameController);
      return pageList;
    }

    protected override void Cleanup() {
      m_Properties = null;
      if (m_ComputerNameController != null) {
        // Disposes the page controller only when it implements IDisposable, then clears the
        // reference.
        if (m_ComputerNameController is IDisposable) {
          ((IDisposable)m_ComputerNameController).Dispose();
        }
        m_ComputerNameController = null;
      }
    }

    #endregion

    #region Support Methods
    
    private void SetText(Action theAction) {
      string hostName = theAction.ActionProperties.Item("HostName").Value;
      string query = theAction.ActionProperties.Item("Query").Value;
      string operation = theAction.ActionProperties.Item("Operator").Value;

      // Query and RegExp name the action by its query text. Any other operator, e.g. "Equal" with
      // HostName "PC01", formats ActionName, the operator's description and "PC01" into
      // SetTextIs3. The host name is used whole, unlike the domain condition, which extracts a
      // name from a distinguished name.
      if (operation == EMConditions.Helpers.ConditionChoices.Query.ToString()
        || operation == EMConditions.Helpers.ConditionChoices.RegExp.ToString()) {
        theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, query);
      } else {
        theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3,
          ActionName,
          ConfigurationChoicesStrings.Description(operation),
          hostName);
      }
    }
    #endregion
  } // ComputerNameCondition
}
