using System;
using System.Windows.Forms;

using PlugInActions.Interfaces;


namespace PlugInActions.Controllers
{
  /// <summary>
  /// A basic page.
  /// </summary>
  public abstract class HiddenPlugInActionController : ValidPage,
    IHiddenPlugInAction
  {
    #region Properties

    /// <summary>
    /// Gets the page name to be displayed in the tab control.
    /// </summary>
    public abstract string PageName { get; }

    /// <summary>
    /// Gets the view for the page.
    /// </summary>
    public abstract UserControl View { get; }

    /// <summary>
    /// Sets the properties used in the page.
    /// </summary>
    public abstract object Properties { set; }

    public event EventHandler HideMe;
    public event EventHandler ShowMe;
    #endregion

    #region Public Methods

    /// <summary>
    /// Creates a view for the page.
    /// </summary>
    public abstract void CreateView();

    /// <summary>
    /// Destroys the view for the page.
    /// </summary>
    public abstract void DestroyView();
    #endregion

    public void HideView()
    {
      // Both events are raised with a null sender and null args. Nothing happens if the page has
      // not been added to a controller, because no handler is attached then.
      HideMe?.Invoke(null, null);
    }

    public void ShowView()
    {
      // Shows the tab again. Its view, if one was created before, is still there.
      ShowMe?.Invoke(null, null);
    }
  }
}
