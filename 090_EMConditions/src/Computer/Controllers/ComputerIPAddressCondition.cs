/*
 * Registers the computer IP address condition with the plug-in host and supplies its captions and
 * images. The host passes the edited action or collection through Properties, gets one
 * ComputerIPAddressController page from GetDlgPages, and calls ActionComplete when the dialog
 * closes. On OK, each action's name is rebuilt from its Operator, IPAddress and EndIPAddress
 * values. Cleanup releases the stored properties and the page controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CommonClasses;
using CommonDialogs.Pickers;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using EMConditions.CommonClasses;
using EMConditions.CommonController;
using EMConditions.CommonViews;
using EMConditions.Helpers;
using EMConditions.Properties;

using UEM;
using UEM.Helpers;

using UIFramework.Help;

using Action = UEM.Action;

namespace EMConditions.Computer.Controllers {
  [PlugInAction("UEM.Condition.ComputerIPAddress", ActionTypeFlags.ConditionalComputer, 57, false, false)]
  [HelpLink("\\EMClassic\\Condition\\ComputerIPAddress")]
  public class ComputerIPAddressCondition : PlugInAction {

    /// <summary>
    /// Set by GetDlgPages and released by Cleanup.
    /// </summary>
    private ComputerIPAddressController m_ComputerIPAddressController = null;
    /// <summary>
    /// One Action or an ActionBaseCollection; ActionComplete ignores any other value.
    /// </summary>
    private object m_Properties = null;

    #region IAction Members

    public override string ActionCaption {
      get {
        return Computer.ComputerIPAddressActionCaption;
      }
    }

    public override string ActionDescription {
      get {
        return Computer.ComputerIPAddressActionDescription;
      }
    }

    public override Image ActionImage {
      get {
        return Computer.computer_ip_16;
      }
    }

    public override string ActionName {
      get {
        return Computer.ComputerIPAddressActionName;
      }
    }

    public override Image DisabledActionImage {
      get {
        return Computer.computer_ip_16_inactive;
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
      // Names change only on OK; for a collection every action in it is renamed.
      if (result == DialogResult.OK) {
        if (m_Properties is ActionBaseCollection) {
          foreach (Action theAction in (UEM.ActionBaseCollection)m_Properties) {
            SetText(theAction);
          }
        } else if (m_Properties is UEM.Action) {
          SetText(m_Properties as Action);
        }
      }
    }

    public override System.Collections.Generic.IList<IPlugInActionPage> GetDlgPages() {
      List<IPlugInActionPage> pageList = new List<IPlugInActionPage>();
      // Only the console type is passed: unlike the domain and name conditions, this page offers
      // no regular-expression choice.
      m_ComputerIPAddressController = new ComputerIPAddressController(this.ParentConsole);
      pageList.Add(m_ComputerIPAddressController);
      return pageList;
    }

    protected override void Cleanup() {
      m_Properties = null;
      // Disposes the page controller only when it implements IDisposable, then clears the
      // reference.
      if (m_ComputerIPAddressController != null) {
        if (m_ComputerIPAddressController is IDisposable) {
          ((IDisposable)m_ComputerIPAddressController).Dispose();
        }
        m_ComputerIPAddressController = null;
      }
    }

    #endregion

    #region Support Methods

    private void SetText(Action theAction) {
      string operand1 = theAction.ActionProperties.Item("IPAddress").Value;
      string operand2 = theAction.ActionProperties.Item("EndIPAddress").Value;
      string test = theAction.ActionProperties.Item("Operator").Value;

      if (test == "Between") {
        theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIsBetween3,
                                       ActionName,
                                       operand1,
                                       operand2);
      } else {
        theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3,
          ActionName,
          ConfigurationChoicesStrings.Description(test),
          operand1);
      }
    }
    #endregion
  } // ComputerIPAddressCondition
}
