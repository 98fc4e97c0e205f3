/*
 * Registers the computer domain membership condition with the plug-in host and supplies its
 * captions and images from the Computer resources. The host passes in the edited action, or a
 * collection of actions, through Properties. It calls GetDlgPages to get a single
 * ComputerDomainController page, then calls ActionComplete when the dialog closes. On OK, each
 * action is renamed from its DomainName, Query and Operator properties. Cleanup drops the stored
 * properties and the page controller.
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

  [PlugInAction("UEM.Condition.ComputerDomainMembership", ActionTypeFlags.ConditionalComputer, 45, false, true)]
  [HelpLink("\\EMClassic\\Condition\\ComputerDomain")]
  public class ComputerDomainCondition : PlugInAction {

    /// <summary>
    /// Set by GetDlgPages so Cleanup can dispose it; null until the pages are requested and after
    /// Cleanup.
    /// </summary>
    private ComputerDomainController m_ComputerDomainController = null;
    /// <summary>
    /// Either one UEM.Action or an ActionBaseCollection; ActionComplete acts only on these two
    /// shapes and does nothing for any other value.
    /// </summary>
    private object m_Properties = null;

    #region IAction Members

    public override string ActionCaption {
      get {
        return Computer.ComputerDomainActionCaption;
      }
    }

    public override string ActionDescription {
      get {
        return Computer.ComputerDomainActionDescription;
      }
    }

    public override Image ActionImage {
      get {
        return Computer.computer_domain_16;
      }
    }

    public override string ActionName {
      get {
        return Computer.ComputerDomainActionName;
      }
    }

    public override Image DisabledActionImage {
      get {
        return Computer.computer_domain_16_inactive;
      }
    }

    public override object Properties {
      set {
        m_Properties = value;
      }
    }

    #endregion

    #region IDlgPageController Members

    /// <summary>
    /// Only an OK result renames actions; any other result leaves the names as they were.
    /// </summary>
    public override void ActionComplete(System.Windows.Forms.DialogResult result) {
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
      // A new page controller is built on every call, carrying the host console type and whether
      // regular-expression matching is offered.
      m_ComputerDomainController = new ComputerDomainController(this.ParentConsole, this.ConditionRegExSupport);
      pageList.Add(m_ComputerDomainController);
      return pageList;
    }

    protected override void Cleanup() {
      m_Properties = null;
      // Disposes the page controller only when it implements IDisposable, then clears the
      // reference either way.
      if (m_ComputerDomainController != null) {
        if (m_ComputerDomainController is IDisposable) {
          ((IDisposable)m_ComputerDomainController).Dispose();
        }
        m_ComputerDomainController = null;
      }
    }

    #endregion

    #region Support Methods

    private void SetText(Action theAction) {
      string value = theAction.ActionProperties.Item("DomainName").Value;
      string description = value;
      string query = theAction.ActionProperties.Item("Query").Value;

      // Pulls the first naming component out of a distinguished-name style value. For
      // "CN=Sales,DC=corp", '=' is at 2, so the name starts at 3; the first ',' is at 8, so the
      // description becomes "Sales". A value with no '=' (or '=' at position 0), or with no ',' or
      // '>' after it, is shown whole.
      int nameStart = value.IndexOf('=');
      if (nameStart > 0) {
        nameStart++;
        int nameEnd = value.IndexOfAny(new char[] { ',', '>' }, nameStart);
        if (nameEnd > 0) {
          description = value.Substring(nameStart, (nameEnd - nameStart));
        }
      }

      string operation = theAction.ActionProperties.Item("Operator").Value;
      // Query and RegExp show the query text instead of the domain, because the page clears and
      // disables the domain field for those operators.
      if (operation == EMConditions.Helpers.ConditionChoices.Query.ToString()
        || operation == EMConditions.Helpers.ConditionChoices.RegExp.ToString()) {
        theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, query);
      } else {
        // Other operators show the operator's description and the extracted name, e.g. ActionName,
        // the description of NotEqual and "Sales".
        theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3,
          ActionName,
          ConfigurationChoicesStrings.Description(operation),
          description);
      }
    }
    #endregion
  } // ComputerDomainCondition
}
