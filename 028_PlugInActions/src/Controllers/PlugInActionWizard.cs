using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ChangeTracking;
using ChangeTracking.HistoryLogging;

using PlugInActions.Interfaces;


namespace PlugInActions.Controllers
{
  /// <summary>
  /// Base class for Wizard like plug-ins.
  /// </summary>
  public abstract class PlugInActionWizard : IPlugInActionWizard
  {
    #region Public Methods

    /// <summary>
    /// Displays a wizard.
    /// </summary>
    /// <param name="owner">Window that will be the owner of the modal wizard.</param>
    /// <param name="parameters">Parameter passed into controller.</param>
    /// <param name="readOnly">Indicates of the tabs should be readonly which disables all of the controls.</param>
    /// <returns>OK or Cancel as a dialog result.</returns>
    public abstract DialogResult ShowWizard(
      IWin32Window owner,
      object parameters,
      bool readOnly);

    #endregion
    #region Properties

    public abstract Image ActionImage { get; }
    public PlugInActionDisplayOptions DisplayOptions { get; set; }

    public string ActionId
    {
      get { return m_ActionId; }
      set { m_ActionId = value; }
    }

    /// <summary>
    /// Gets and sets the ActionType.
    /// </summary>
    public object ActionType
    {
      get { return m_ActionType; }
      set { m_ActionType = value; }
    }

    public int MenuOrder
    {
      get { return m_MenuOrder; }
      set { m_MenuOrder = value; }
    }

    /// <summary>
    /// Gets the caption for the plug-in action.
    /// </summary>
    public virtual string ActionCaption => string.Empty;

    /// <summary>
    /// Gets the description of the plug-in action.
    /// </summary>
    public virtual string ActionDescription => string.Empty;

    public bool ShowRunAs
    {
      // The getter always returns true, and the setter ignores the value it is given.
      get { return true; }
      set { }
    }

    public PlugInOriginType PlugInOrigin { get; set; }
    public ConfigurationContext ConfigurationContext { get; set; }

    public virtual Image DisabledActionImage =>
      null;

    public IEnumerable<ChangeSummary> LogStatements { get; protected set; }

    /// <summary>
    /// The default returns a single empty string, so the Union call in GetLogStatements adds one
    /// empty detail line unless a subclass overrides this.
    /// </summary>
    protected virtual IEnumerable<string> GetHistoryStatements()
    {
      return new[] { "" };
    }

    protected ChangeSummary GetLogStatements(
      IEnumerable<ChangeSet> map,
      HistoryStatement defaultStatement,
      string actionId = null)
    {
      // If no id is given, the action's own ActionId is used. The overview and the details both
      // use the same id and statement.
      actionId = actionId ?? ActionId;
      return new ChangeSummary
      {
        Overview = LogStatementManager.GetStatement(actionId, defaultStatement, map),
        Detail = LogStatementManager
          .GetStatements(actionId, defaultStatement, map)
          .Union(GetHistoryStatements())
      };
    }
    #endregion

    #region Fields

    private object m_ActionType;
    private int m_MenuOrder;
    /// <summary>
    /// ActionId starts as an empty string, not null, so a null actionId argument falls back to an
    /// empty string.
    /// </summary>
    private string m_ActionId = string.Empty;
    #endregion

  }
}
