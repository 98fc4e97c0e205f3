/*
 * Registers the is-VDI computer condition with the plug-in host and supplies its captions and
 * images. The host passes the edited action or collection through Properties, requests the one
 * ComputerIsVDIController page from GetDlgPages, and calls ActionComplete afterwards. On OK, each
 * action is named from its Equal flag. Cleanup releases the stored properties and the page
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using UEM;
using UEM.Helpers;

using PlugInActions;
using PlugInActions.Interfaces;

using UIFramework.Help;

using Action = UEM.Action;

namespace EMConditions.Computer.Controllers
{
  [PlugInAction("UEM.Condition.ComputerIsVDI", ActionTypeFlags.ConditionalComputer, 70, false, false)]
  [HelpLink("\\EMClassic\\Condition\\IsVDI")]
  public class ComputerIsVDICondition : PlugInAction
  {
    private ComputerIsVDIController m_isVDIController = null;
    /// <summary>
    /// Holds one Action or an ActionBaseCollection; ActionComplete ignores anything else.
    /// </summary>
    private object m_properties = null;

    #region IAction Members

    public override string ActionCaption
    {
      get
      {
        return Computer.IsVDICaption;
      }
    }

    public override string ActionDescription
    {
      get
      {
        return Computer.IsVDIActionDescription;
      }
    }

    public override Image ActionImage
    {
      get
      {
        return Computer.isvdi_16;
      }
    }

      public override string ActionName
    {
        get
        {
            return Computer.IsVDIActionName;
        }
    }

    public override Image DisabledActionImage
    {
      get
      {
        return Computer.isvdi_16_inactive;
      }
    }

    public override object Properties
    {
      set
      {
        m_properties = value;
      }
    }

    #endregion

    #region IDlgPageController Members

    public override void ActionComplete(System.Windows.Forms.DialogResult result)
    {
      // Names are rebuilt only when the dialog ends with OK.
      if (result == DialogResult.OK)
      {
        if (m_properties is ActionBaseCollection)
        {
          foreach (Action theAction in (UEM.ActionBaseCollection)m_properties)
          {
            SetText(theAction);
          }
        }
        else if (m_properties is UEM.Action)
        {
          SetText(m_properties as Action);
        }
      }
    }

    public override IList<IPlugInActionPage> GetDlgPages()
    {
      List<IPlugInActionPage> pageList = new List<IPlugInActionPage>();
      m_isVDIController = new ComputerIsVDIController(this.ParentConsole);
      pageList.Add(m_isVDIController);
      return pageList;
    }

    protected override void Cleanup()
    {
      m_properties = null;
      if (m_isVDIController != null)
      {
        // Disposes the page controller only when it implements IDisposable, then clears the
        // reference.
        if (m_isVDIController is IDisposable)
        {
          ((IDisposable)m_isVDIController).Dispose();
        }
        m_isVDIController = null;
      }
    }

    #endregion

    #region Support Methods

    private void SetText(Action theAction)
    {
      // The stored flag is text: "True" in any letter case selects the is-VDI name, while "False",
      // an empty string or any other text selects the is-not-VDI name. Unlike the other
      // conditions, the name does not include ActionName.
      string equal = theAction.ActionProperties.Item("Equal").Value;
      theAction.Name = equal.Equals("True", StringComparison.InvariantCultureIgnoreCase) ? EMConditions.Properties.Resources.ComputerIsVDI : EMConditions.Properties.Resources.ComputerIsNotVDI;
    }

    #endregion
  } // ComputerIsVDICondition
}
