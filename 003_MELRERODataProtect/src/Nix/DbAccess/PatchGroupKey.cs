namespace MELRERO.Data.Protect.Nix.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using MELRERO.Data.DbAccessLayer;

  /// <summary>
  /// Performs Select and Delete operations in a fluent API manner.
  /// </summary>
  [GeneratedCode("DbalGenerator", "2.19.34521.0")]
  internal sealed class PatchGroupKey : KeyBase
  {
    #region Fields

    private readonly Int32 _id;

    #endregion

    #region Constructors

    #region Read

    internal PatchGroupKey(Int32 id)
    {
      _id = id; 
    }
    #endregion
    
    #endregion

    #region Properties

    /// <summary>
    /// The Patchgroup ID.
    /// </summary>
    internal Int32 Id
    {
      get
      {
        return _id;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a string representation of the key.
    /// </summary>
    /// <returns>A string that describes this instance.</returns>
    public override string ToString()
    {
      return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id='{0}'", _id);
    }
    #endregion
  } // End class.
} // End namespace.
