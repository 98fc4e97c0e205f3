using MELRERO.Data.Protect;

namespace MELRERO.Protect.Forms
{
  internal sealed class EmptySummary : ISummary
  {
    /// <summary>
    /// A fixed id of -1 is used for every empty summary, so they all share one identity.
    /// </summary>
    private const int Id = -1;
    private readonly string _displayName;

    /// <summary>
    /// The display name is shown as given; a null name gives a null Text on the SummaryItem built
    /// from it.
    /// </summary>
    internal EmptySummary(string displayName)
    {
      _displayName = displayName;
    }

    #region IKeyedType implementation

    /// <summary>
    ///   Gets a unique identifier.
    /// </summary>
    /// <value>
    ///   The unique identifier.
    /// </value>
    public int UniqueId => Id;
    #endregion

    #region INamedEntity implementation

    /// <summary>
    ///   Gets the name.
    /// </summary>
    /// <value>
    ///   The name.
    /// </value>
    public string Name => _displayName;
    #endregion

    #region ISummary implementation

    /// <summary>
    /// Gets the type of the summary.
    /// </summary>
    /// <value>
    /// The type of the summary.
    /// </value>
    public SummaryType SummaryType => SummaryType.None;
    #endregion

    #region IUserCreated implementation

    /// <summary>
    ///   Gets the creator.
    /// </summary>
    /// <value>
    ///   The creator.
    /// </value>
    public string Creator => string.Empty;
    #endregion
  }
}
