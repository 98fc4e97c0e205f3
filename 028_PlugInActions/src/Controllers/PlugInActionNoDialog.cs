using System.Collections.Generic;
using System.Drawing;

using ChangeTracking;
using ChangeTracking.HistoryLogging;

using PlugInActions.Interfaces;

using UEM;


namespace PlugInActions.Controllers
{
  /// <summary>
  /// Base class for actions that show no dialog. Every member is either a plain property or a no-op
  /// default.
  /// </summary>
  public abstract class PlugInActionNoDialog :
    IPlugInActionNoDialog
  {
    #region Public Methods

    /// <summary>
    /// Some plug-in actions may have logic to disable the action based
    /// on current configurations.
    /// </summary>
    /// <param name="selectedAction"></param>
    public virtual void ActionAppend(ActionBaseCollection selectedAction)
    {
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the caption of the action.
    /// </summary>
    public abstract string ActionCaption { get; }

    /// <summary>
    /// Gets the description of the action.
    /// </summary>
    public abstract string ActionDescription { get; }

    /// <summary>
    /// Gets the enabled action image.
    /// </summary>
    public abstract Image ActionImage { get; }

    public string ActionId { get; set; }
    public object ActionType { get; set; }

    public int MenuOrder { get; set; }

    public PlugInActionDisplayOptions DisplayOptions { get; set; }
    public bool ShowRunAs { get; set; }

    public PlugInOriginType PlugInOrigin { get; set; }
    public ConfigurationContext ConfigurationContext { get; set; }
    /// <summary>
    /// By default a single ChangeSummary.None is reported, so history always gets exactly one
    /// entry.
    /// </summary>
    public virtual IEnumerable<ChangeSummary>
      LogStatements => new[] { ChangeSummary.None };

    /// <summary>
    /// Null means there is no separate disabled image.
    /// </summary>
    public virtual Image DisabledActionImage => null;
    #endregion


  }
}
