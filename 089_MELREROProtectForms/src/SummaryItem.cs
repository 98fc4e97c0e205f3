using System;

using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;

using MELRERO.Core;
using MELRERO.UI.UserControls;
using MELRERO.Data.Protect;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   A summary item to be displayed in a combo box.
  /// </summary>
  /// <seealso cref="ComboBoxItem" />
  /// <seealso cref="System.IEquatable{SummaryItem}" />
  public class SummaryItem : STImageComboBoxItem, IEquatable<SummaryItem>
  {
    private readonly ISummary _data;
    private readonly int      _summaryId;

    /// <summary>
    ///   Initializes a new instance of the <see cref="SummaryItem" /> class.
    /// </summary>
    internal SummaryItem()
    {
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="SummaryItem" /> class.
    /// </summary>
    /// <param name="summary">
    ///   The summary.
    /// </param>
    /// <param name="summaryId">
    ///   The summary identifier.
    /// </param>
    internal SummaryItem(ISummary summary, int? summaryId)
    {
      // The item is its own value, so the combo box selects and returns SummaryItem instances.
      Value = this;
      Text = summary.Name;
      _data = summary;
      // Without an explicit id, the summary's hash code serves as the identity that equality
      // depends on.
      _summaryId = summaryId ?? summary.GetHashCode();
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="SummaryItem" /> class.
    /// </summary>
    /// <param name="summary">
    ///   The summary.
    /// </param>
    /// <param name="image">
    ///   The image.
    /// </param>
    /// <param name="summaryId">
    ///   The summary identifier.
    /// </param>
    internal SummaryItem(ISummary summary, SvgImage image, int? summaryId)
      : this(summary, image, summaryId, summary.Name)
    {
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="SummaryItem" /> class whose identity is the
    ///   summary's hash code.
    /// </summary>
    internal SummaryItem(ISummary summary, SvgImage image)
      : this(summary, image, null)
    {
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="SummaryItem" /> class.
    /// </summary>
    /// <param name="summary">
    ///   The summary.
    /// </param>
    /// <param name="image">
    ///   The image.
    /// </param>
    /// <param name="summaryId">
    ///   The summary identifier.
    /// </param>
    /// <param name="displayTextOverride">
    ///   The display text oveerride.
    /// </param>
    protected SummaryItem(ISummary summary, SvgImage image, int? summaryId, string displayTextOverride)
    {
      Argument.NotNull(summary, nameof(summary));
      Value = this;
      Text = displayTextOverride;
      Image = image;
      _data = summary;
      // The id fixed here decides equality for the whole life of the item; summaries with the same
      // id compare equal.
      _summaryId = summaryId ?? summary.GetHashCode();
    }

    /// <summary>
    ///   Gets the data.
    /// </summary>
    /// <value>
    ///   The data.
    /// </value>
    internal ISummary Data => _data;

    /// <summary>
    /// Gets the summary identifier.
    /// </summary>
    /// <value>
    /// The summary identifier.
    /// </value>
    internal int SummaryId => _summaryId;

    /// <summary>
    ///   Determines whether the specified <see cref="object" /> is equal to this instance.
    /// </summary>
    /// <param name="obj">
    ///   The <see cref="object" /> to compare with this instance.
    /// </param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object obj)
    {
      return Equals(obj as SummaryItem);
    }

    /// <summary>
    ///   Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    ///   A 32-bit signed integer that is the hash code for this instance.
    /// </returns>
    public override int GetHashCode()
    {
      if (_data == null)
      {
        // The parameterless constructor leaves data unset, so such items fall back to reference
        // hashing.
        return base.GetHashCode();
      }

      // The type is mixed in so that equal ids in different subclasses usually hash differently,
      // matching Equals.
      return SummaryId.GetHashCode() ^ GetType().GetHashCode();
    }

    /// <summary>
    ///   Returns a <see cref="string" /> that represents this instance.
    /// </summary>
    /// <returns>
    ///   A <see cref="string" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return Text;
    }

    /// <summary>
    ///   Equalses the specified other.
    /// </summary>
    /// <param name="other">
    ///   The other.
    /// </param>
    /// <returns>
    ///   <see langword="true" /> if the specified <see cref="SummaryItem" />, is equal to this instance;
    ///   otherwise, <see langword="false" />.
    /// </returns>
    public bool Equals(SummaryItem other)
    {
      if (other is null)
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      // Equality needs the same id and the exact same runtime type; a subclass never equals its
      // base.
      return SummaryId.Equals(other.SummaryId) && GetType() == other.GetType();
    }
  }
}
