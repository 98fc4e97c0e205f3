using DevExpress.XtraBars.Docking2010;
using System.ComponentModel;
using DevExpress.XtraEditors;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  /// <summary>
  /// Provides extended behavior for use within the SuperTrace UI application.
  /// </summary>
  /// <seealso cref="DocumentManager" />
  public sealed class STDocumentManager : DocumentManager
  {
    /// <summary>
    /// Holds the path last passed to LoadLayout, which SaveLayout writes back to; it stays null
    /// until a layout is loaded.
    /// </summary>
    private string _layoutFilePath;
    
    /// <summary> 
    /// Initializes a new instance of the STDocumentManager class.
    /// </summary>
    public STDocumentManager()
    {
    }
        
    /// <summary> 
    /// Creates a new instance of the STDocumentManager class with the specified container.
    /// </summary>
    /// <param name="components">The container of controls required by the STDocumentManager.</param>
    public STDocumentManager(IContainer components) : base(components)
    {      
    }


    /// <summary>
    /// Loads the layout.
    /// </summary>
    /// <param name="layoutFilePath">The layout file path.</param>
    public void LoadLayout(string layoutFilePath)
    {
      _layoutFilePath = layoutFilePath;

      // Acts on the manager's current View, so a layout saved from one view type is loaded into
      // whatever view is set.
      View.LoadLayoutFromFile(layoutFilePath);
    }

    /// <summary>
    /// Saves the layout.
    /// </summary>
    public void SaveLayout()
    {
      View.SaveLayoutToFile(_layoutFilePath);
    }
  }
}
