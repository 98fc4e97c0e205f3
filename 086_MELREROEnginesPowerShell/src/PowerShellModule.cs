using System;
using System.Globalization;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Engines.PowerShell
{
  /// <summary>
  ///   Provide information about a PowerShell module.
  /// </summary>
  [Serializable]
  public sealed class PowerShellModule : IComparable<PowerShellModule>, IEquatable<PowerShellModule>
  {
    private readonly String _name;
    private readonly Version _version;

    /// <summary>
    ///   Initializes a new instance of the PowerShellModule class with <paramref name="reader" />.
    /// </summary>
    /// <param name="reader">Reader to initialize instance from.</param>
    public PowerShellModule(XmlReader reader)
    {
      Argument.NotNull(reader, "reader");

      _name = reader.GetAttributeAsString("name");
      // Version.Parse throws when the version attribute is missing or badly formed, so the module
      // cannot be built from such XML.
      _version = Version.Parse(reader.GetAttributeAsString("version"));

      // The reader is moved back from the attributes to the element, so the caller can go on
      // reading from the element.
      reader.MoveToElement();
    }

    /// <summary>
    ///   Initializes a new instance of the PowerShellModule class.
    /// </summary>
    /// <param name="name">Name of the module.</param>
    /// <param name="version">Version of the module.</param>
    public PowerShellModule(String name, Version version)
    {
      Argument.NotNullOrEmpty(name, "name");
      Argument.NotNull(version, "version");

      _name = name;
      _version = version;
    }

    /// <summary>
    ///   Full name of the PowerShell module.
    /// </summary>
    public String FullName
    {
      // The version comes before the name, matching a version folder that holds the module. For
      // example, 1.2 and Tools give 1.2\Tools.
      get { return String.Format(CultureInfo.CurrentCulture, @"{0}\{1}", _version, _name); }
    }

    /// <summary>
    ///   Module name.
    /// </summary>
    public String Name
    {
      get { return _name; }
    }

    /// <summary>
    ///   Module version.
    /// </summary>
    public Version Version
    {
      get { return _version; }
    }

    /// <summary>
    ///   Module version folder.
    /// </summary>
    public String VersionFolder
    {
      get { return _version.ToString(); }
    }

    /// <summary>
    ///   Two module name and version are considered equal if they have the same name and version.
    /// </summary>
    /// <param name="left">Left operator.</param>
    /// <param name="right">Right operator.</param>
    /// <returns>true if left and right are equal; otherwise, false.</returns>
    public static bool operator ==(PowerShellModule left, PowerShellModule right)
    {
      // Two null references count as equal. A non-null left is never equal to a null right.
      if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
      return !ReferenceEquals(right, null) && (left.CompareTo(right) == 0);
    }

    /// <summary>
    ///   True if left is greater than right in sorting; otherwise, false.
    /// </summary>
    /// <param name="left">Left operator</param>
    /// <param name="right">Right operator.</param>
    /// <returns>True if left is greater than right in sorting; otherwise, false.</returns>
    public static bool operator >(PowerShellModule left, PowerShellModule right)
    {
      // Null sorts before every module, so a null left is never greater.
      if (ReferenceEquals(left, null)) return false;
      return ReferenceEquals(right, null) || (left.CompareTo(right) > 0);
    }

    /// <summary>
    ///   True if left and right are not equal; otherwise, false.
    /// </summary>
    /// <param name="left">Left operator.</param>
    /// <param name="right">Right operator.</param>
    /// <returns>True if left and right are different; otherwise, false</returns>
    public static bool operator !=(PowerShellModule left, PowerShellModule right)
    {
      if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
      return ReferenceEquals(right, null) || (left.CompareTo(right) != 0);
    }

    /// <summary>
    ///   True if left is less than right in sorting; otherwise, false.
    /// </summary>
    /// <param name="left">Left operator.</param>
    /// <param name="right">Right operator.</param>
    /// <returns>True if left is less than right in sorting; otherwise, false.</returns>
    public static bool operator <(PowerShellModule left, PowerShellModule right)
    {
      // Null is less than any non-null module, and it is not less than another null.
      if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
      return !ReferenceEquals(right, null) && (left.CompareTo(right) < 0);
    }

    /// <summary>
    ///   True if left is greater than or equal to right in sorting; otherwsie, false.
    /// </summary>
    /// <param name="left">Left operator</param>
    /// <param name="right">Right operator.</param>
    /// <returns>True if left greater than or equal to right in sorting, otherwsie, false.</returns>
    public static bool operator >=(PowerShellModule left, PowerShellModule right)
    {
      if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
      return ReferenceEquals(right, null) || (left.CompareTo(right) >= 0);
    }

    /// <summary>
    ///   True if left less than or equal to right in sorting; otherwsie, false.
    /// </summary>
    /// <param name="left">Left operator</param>
    /// <param name="right">Right operator.</param>
    /// <returns>True if left less than or equal to right in sorting; otherwise, false.</returns>
    public static bool operator <=(PowerShellModule left, PowerShellModule right)
    {
      // Null is less than or equal to anything, including another null.
      if (ReferenceEquals(left, null)) return true;
      return !ReferenceEquals(right, null) && (left.CompareTo(right) <= 0);
    }

    #region IEquatable<PowerShellModule> Members

    /// <summary>
    ///   Two PowerShell modules are considered equal if they have the same name and version.
    /// </summary>
    /// <param name="other">PowerShellModule to compare with one instance is comparing against.</param>
    /// <returns>true if other has the same name and value; otherwise, false.</returns>
    public Boolean Equals(PowerShellModule other)
    {
      if (ReferenceEquals(other, null)) return false;
      if (ReferenceEquals(other, this)) return true;

      // Names match without regard to case, in line with CompareTo and GetHashCode, so equal
      // modules always give equal hash codes.
      return String.Equals(_name, other._name, StringComparison.OrdinalIgnoreCase) && (_version == other._version);
    }

    #endregion

    #region IComparable<PowerShellModule> Members

    /// <summary>
    ///   Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same
    ///   position in the sort order as the other object.
    /// </summary>
    /// <param name="other"> An object to compare with this instance. </param>
    /// <returns> A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance precedes obj in
    ///   the sort order.Zero This instance occurs in the same position in the sort order as obj.Greater than zero This instance follows obj in the sort order. </returns>
    public Int32 CompareTo(PowerShellModule other)
    {
      Argument.NotNull(other, "other");

      var nameCompare = String.Compare(_name, other._name, StringComparison.OrdinalIgnoreCase);

      // We want to order by name first then version.
      return nameCompare == 0 ? _version.CompareTo(other._version) : nameCompare;
    }

    #endregion

    /// <summary>
    ///   Returns a hash code for this instance.
    /// </summary>
    /// <returns> A 32-bit signed integer hash code. </returns>
    public override Int32 GetHashCode()
    {
      // The hash ignores the case of the name so that it agrees with Equals.
      return StringComparer.OrdinalIgnoreCase.GetHashCode(_name) ^ _version.GetHashCode();
    }

    /// <summary>
    ///   Determines whether the specified <see cref="System.Object" /> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override Boolean Equals(Object obj)
    {
      return Equals(obj as PowerShellModule);
    }
  }
}
