using System;

using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.UI.Controllers;
using MELRERO.Protect.Forms.SmartFilter;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  /// A message that groups have been saved.
  /// </summary>
  public sealed class SmartFiltersChangedMessage : Message
  {
    private readonly SmartFilterGroup _group;
    private readonly Operation _operation;
    private readonly ISearchBar _searchBar;

    /// <summary>
    /// Initializes a new instance of the <see cref="SmartFiltersChangedMessage"/> class.
    /// </summary>
    /// <param name="group">The group.</param>
    /// <param name="searchBar">The searchBar.</param>
    /// <param name="operation">The operation.</param>
    /// <exception cref="ArgumentNullException">
    /// group
    /// or
    /// searchBar
    /// </exception>
    internal SmartFiltersChangedMessage(SmartFilterGroup group, ISearchBar searchBar, Operation operation)
    {
      Argument.NotNull(group, nameof(group));
      Argument.NotNull(searchBar, nameof(searchBar));
      _operation = operation;
      _group = group;
      _searchBar = searchBar;
    }

    /// <summary>
    /// Gets the type of the filter group.
    /// </summary>
    /// <value>
    /// The type of the filter group.
    /// </value>
    internal GroupType FilterGroupType => _group.FilterGroupType;

    /// <summary>
    /// Gets the group.
    /// </summary>
    /// <value>
    /// The group.
    /// </value>
    internal SmartFilterGroup Group => _group;

    /// <summary>
    /// Gets the operation.
    /// </summary>
    /// <value>
    /// The operation.
    /// </value>
    internal Operation Operation => _operation;

    /// <summary>
    /// Gets the search bar.
    /// </summary>
    /// <value>
    /// The search bar.
    /// </value>
    internal ISearchBar SearchBar => _searchBar;
  }
}
