using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  /// <summary>
  /// Defines a button to appear in a task dialog.
  /// </summary>
#pragma warning disable 660,661
  public struct TaskDialogButton : IEquatable<TaskDialogButton>
  {
    #region Fields

    /// <summary>
    /// The id and both texts together make up value equality, with the texts compared ignoring
    /// case.
    /// </summary>
    private readonly ButtonId _buttonId;
    private readonly string _primaryText;
    private readonly string _secondaryText;

    #endregion


    #region Methods - Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="TaskDialogButton" /> struct with the specified values.
    /// </summary>
    /// <param name="buttonId">The identifier.</param>
    /// <param name="primaryText">The primary text.</param>
    /// <param name="secondaryText">The secondary text.</param>
    public TaskDialogButton(
      ButtonId buttonId,
      [Localizable(true)] string primaryText,
      [Localizable(true)] string secondaryText)
    {
      _buttonId = buttonId;
      // Null texts are stored as empty, so a null and an empty text compare equal and hash the
      // same.
      _primaryText = primaryText ?? string.Empty;
      _secondaryText = secondaryText ?? string.Empty;
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="TaskDialogButton" /> struct with the specified values.
    /// </summary>
    /// <param name="customButtonId">The identifier.</param>
    /// <param name="buttonText">The primary text.</param>
    public TaskDialogButton(ButtonId customButtonId, [Localizable(true)] string buttonText)
      : this(customButtonId, buttonText, string.Empty)
    {
    }

    #endregion


    #region Properties - Public

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>
    /// The identifier.
    /// </value>
    public ButtonId ButtonId
    {
      get { return _buttonId; }
    }


    /// <summary>
    /// Gets the primary text.
    /// </summary>
    /// <value>
    /// The primary text.
    /// </value>
    internal string PrimaryText
    {
      get { return _primaryText; }
    }


    /// <summary>
    /// Gets the secondary text.
    /// </summary>
    /// <value>
    /// The secondary text.
    /// </value>
    internal string SecondaryText
    {
      get { return _secondaryText; }
    }

    #endregion


    #region Methods - Operators

    /// <summary>
    /// A dialog's answer as the button it names, with no text; compare its ButtonId.
    /// </summary>
    public static implicit operator TaskDialogButton(ButtonId buttonId)
    {
      return new TaskDialogButton(buttonId, string.Empty);
    }

    /// <summary>
    /// Implements the operator ==.
    /// </summary>
    /// <param name="left">The left.</param>
    /// <param name="right">The right.</param>
    /// <returns>The result of the operator.</returns>
    public static bool operator ==(TaskDialogButton left, TaskDialogButton right)
    {
      return left.Equals(right);
    }


    /// <summary>
    /// Implements the operator !=.
    /// </summary>
    /// <param name="left">The left.</param>
    /// <param name="right">The right.</param>
    /// <returns>The result of the operator.</returns>
    public static bool operator !=(TaskDialogButton left, TaskDialogButton right)
    {
      return !left.Equals(right);
    }

    #endregion


    #region IEquatable<T> Members

    /// <summary>
    /// Indicates whether the specified object is equal to this one.
    /// </summary>
    /// <param name="obj">The object under test.</param>
    /// <returns>
    /// True if the objects are equal.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Null gives false before the cast; an object of any other type makes the unboxing cast
      // throw InvalidCastException.
      if (obj == null)
      {
        return false;
      }

      return Equals((TaskDialogButton)obj);
    }


    /// <summary>
    /// Indicates whether the specified object is equal to this one.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>
    /// True if the objects are equal.
    /// </returns>
    public bool Equals(TaskDialogButton other)
    {
      // Texts are compared with OrdinalIgnoreCase, so "OK" equals "ok" when the ids match.
      return other.ButtonId == _buttonId &&
        string.Equals(other.PrimaryText, _primaryText, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(other.SecondaryText, _secondaryText, StringComparison.OrdinalIgnoreCase);
    }


    /// <summary>
    /// Gets the hash code.
    /// </summary>
    /// <returns>
    /// The hash code value.
    /// </returns>
    public override int GetHashCode()
    {
      // Hashes each text with the same ignore-case comparer used by Equals, so buttons that
      // compare equal always get the same hash.
      return _buttonId.GetHashCode() ^
        StringComparer.OrdinalIgnoreCase.GetHashCode(_primaryText) ^
        StringComparer.OrdinalIgnoreCase.GetHashCode(_secondaryText);
    }
    #endregion
  }
#pragma warning restore 660,661
}
