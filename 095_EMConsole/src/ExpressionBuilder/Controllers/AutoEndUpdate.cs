/*
 * Brackets a batch of tree list changes: the constructor calls TreeListBeginUpdate on the view at
 * once and Dispose calls TreeListEndUpdate, so a using block around the changes pairs the two
 * calls even when an exception leaves the block.
 */
using EMConsole.ExpressionBuilder.Interfaces;
using System;

namespace EMConsole.ExpressionBuilder.Controllers
{
  /// <summary>
  /// A class that will wrap a <see cref="ISupportsAutoEndUpdate"/> views call to BeginUpdate and EndUpdate.
  /// </summary>
  public class AutoEndUpdate : IDisposable
  {
    #region Fields

    private readonly ISupportsAutoEndUpdate _SupportedView;
    private bool _Disposed = false;
    #endregion Fields

    #region Constructors

    public AutoEndUpdate(ISupportsAutoEndUpdate supportedView)
    {
      _SupportedView = supportedView ?? throw new ArgumentNullException("supportedView");
      _SupportedView.TreeListBeginUpdate();
    } 

    #endregion Constructors

    #region Finalizers

    ~AutoEndUpdate()
    {
      Dispose(false);
    }

    #endregion Finalizers

    #region Methods

    public void Dispose()
    {
      Dispose(true);
      // Suppress finalization.
      GC.SuppressFinalize(this);
    } 
    #endregion Methods

    #region Others

    private void Dispose(bool disposing)
    {
      // Only the first Dispose reaches the view, so later calls never repeat EndUpdate.
      if (!this._Disposed)
      {
        // From the finalizer disposing is false, so an instance that is never disposed never calls
        // TreeListEndUpdate.
        if (disposing)
        {
          _SupportedView.TreeListEndUpdate();
        }
        _Disposed = true;
      }
    } 
    #endregion Others
  }
}
