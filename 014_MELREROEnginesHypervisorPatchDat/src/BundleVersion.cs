namespace MELRERO.Engines.HypervisorPatch.Data
{
   using System;
   using System.Globalization;
   using MELRERO.Core;

   /// <summary>
   /// Represents an installation bundle's version.
   /// </summary>
   public sealed class BundleVersion :
      IComparable<BundleVersion>,
      IEquatable<BundleVersion>
   {
      #region fields

      /// <summary>
      /// This is kept verbatim for ToString and hashing. The ordering is computed on every
      /// comparison.
      /// </summary>
      private readonly string _versionString;

      #endregion fields

      /// <summary>
      /// Initializes a new instance of the <see cref="BundleVersion"/> class.
      /// </summary>
      /// <param name="version">The version string to generate this instance from.</param>
      public BundleVersion(string version)
      {
         Argument.NotNullOrEmpty(version, "version");

         _versionString = version;
      }

      /// <summary>
      /// Determines whether the specified <see cref="BundleVersion"/> instances are the same.
      /// </summary>
      /// <param name="left">The <see cref="BundleVersion"/> on the left-hand side of the operation.</param>
      /// <param name="right">The <see cref="BundleVersion"/> on the right-hand side of the operation.</param>
      /// <returns>True if the <see cref="BundleVersion"/> instances are the same, otherwise False.</returns>
      public static bool operator ==(
         BundleVersion left,
         BundleVersion right)
      {
         // Two null references count as equal, and null is unequal to any instance.
         if (ReferenceEquals(left, null))
         {
            return ReferenceEquals(right, null);
         }

         return left.CompareTo(right) == 0;
      }

      /// <summary>
      /// Determines whether the <see cref="BundleVersion"/> instance on the left-hand side of the comparison is greater than the version on the right-hand side.
      /// </summary>
      /// <param name="left">The <see cref="BundleVersion"/> on the left-hand side of the comparison.</param>
      /// <param name="right">The <see cref="BundleVersion"/> on the right-hand side of the comparison.</param>
      /// <returns>True if the <see cref="BundleVersion"/> instance on the left is greater (newer) than the instance on the right, otherwise False.</returns>
      public static bool operator >(
         BundleVersion left,
         BundleVersion right)
      {
         // Null is treated as the lowest version. A null left operand is never greater than
         // anything.
         if (ReferenceEquals(left, null))
         {
            return false;
         }

         return left.CompareTo(right) > 0;
      }

      /// <summary>
      /// Determines whether the specified <see cref="BundleVersion"/> instances are different.
      /// </summary>
      /// <param name="left">The <see cref="BundleVersion"/> on the left-hand side of the operation.</param>
      /// <param name="right">The <see cref="BundleVersion"/> on the right-hand side of the operation.</param>
      /// <returns>True if the <see cref="BundleVersion"/> instances are different, otherwise False.</returns>
      public static bool operator !=(
         BundleVersion left,
         BundleVersion right)
      {
         if (ReferenceEquals(left, null))
         {
            return !ReferenceEquals(right, null);
         }

         return left.CompareTo(right) != 0;
      }

      /// <summary>
      /// Determines whether the <see cref="BundleVersion"/> instance on the left-hand side of the comparison is less than the version on the right-hand side.
      /// </summary>
      /// <param name="left">The <see cref="BundleVersion"/> on the left-hand side of the comparison.</param>
      /// <param name="right">The <see cref="BundleVersion"/> on the right-hand side of the comparison.</param>
      /// <returns>True if the <see cref="BundleVersion"/> instance on the left is less than (older) than the instance on the right, otherwise False.</returns>
      public static bool operator <(
         BundleVersion left,
         BundleVersion right)
      {
         if (ReferenceEquals(left, null))
         {
            // Null is less than any non-null version but not less than null.
            return !ReferenceEquals(right, null);
         }

         return left.CompareTo(right) < 0;
      }

      /// <summary>
      /// Determines whether the <see cref="BundleVersion"/> instance on the left-hand side of the comparison is greater than or equal to the version on the right-hand side.
      /// </summary>
      /// <param name="left">The <see cref="BundleVersion"/> on the left-hand side of the comparison.</param>
      /// <param name="right">The <see cref="BundleVersion"/> on the right-hand side of the comparison.</param>
      /// <returns>True if the <see cref="BundleVersion"/> instance on the left is greater than or equal (newer) than the instance on the right, otherwise False.</returns>
      public static bool operator >=(
         BundleVersion left,
         BundleVersion right)
      {
         if (ReferenceEquals(left, null))
         {
            // A null left operand is greater than or equal only to null.
            return ReferenceEquals(right, null);
         }

         return left.CompareTo(right) >= 0;
      }

      /// <summary>
      /// Determines whether the <see cref="BundleVersion"/> instance on the left-hand side of the comparison is less than or equal to the version on the right-hand side.
      /// </summary>
      /// <param name="left">The <see cref="BundleVersion"/> on the left-hand side of the comparison.</param>
      /// <param name="right">The <see cref="BundleVersion"/> on the right-hand side of the comparison.</param>
      /// <returns>True if the <see cref="BundleVersion"/> instance on the left is less than or equal (older) than the instance on the right, otherwise False.</returns>
      public static bool operator <=(
         BundleVersion left,
         BundleVersion right)
      {
         if (ReferenceEquals(left, null))
         {
            // Null is less than or equal to everything, including null.
            return true;
         }

         return left.CompareTo(right) <= 0;
      }

      #region IComparable Members

      /// <summary>
      /// Determines the sort order of two <see cref="BundleVersion"/> instances.
      /// </summary>
      /// <param name="value">The <see cref="BundleVersion"/> this instance is compared to.</param>
      /// <returns>An integer representing the result of the comparison.</returns>
      public int CompareTo(object value)
      {
         // This overload is public but is not part of any interface the class declares.
         var other = value as BundleVersion;
         if (other == null)
         {
            // greater than null is always true
            return 1;
         }

         return CompareTo(other);
      }

      #endregion IComparable Members

      #region IEquatable<BundleVersion> Members

      /// <summary>
      /// Determines whether this instance and another specified <see cref="BundleVersion" /> instance have the same <see cref="BundleVersion"/>.
      /// </summary>
      /// <param name="other">The <see cref="BundleVersion" /> to compare to this instance.</param>
      /// <returns>
      /// true if the value parameter equals the value of this instance; otherwise, false.
      /// </returns>
      public bool Equals(BundleVersion other)
      {
         if (ReferenceEquals(other, null))
         {
            return false;
         }

         // Equality follows the comparison rules, so "1.0" equals "1.00" because the numeric parts
         // are equal.
         return CompareTo(other) == 0;
      }

      #endregion IEquatable<BundleVersion> Members

      /// <summary>
      /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
      /// </summary>
      /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
      /// <returns>
      ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
      /// </returns>
      public override bool Equals(object obj)
      {
         BundleVersion other = obj as BundleVersion;
         if (other == null)
         {
            return false;
         }

         return CompareTo(other) == 0;
      }

      /// <summary>
      /// Returns a hash code for this instance.
      /// </summary>
      /// <returns>
      /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
      /// </returns>
      public override int GetHashCode()
      {
         // The hash uses the raw string, while Equals uses the numeric comparison. As a result,
         // "1.0" and "1.00" are equal but can hash differently, which matters when versions are
         // used as dictionary keys.
         return _versionString.GetHashCode();
      }

      /// <summary>
      /// Returns a <see cref="string" /> that represents this instance.
      /// </summary>
      /// <returns>
      /// The original string the instance was generated from.
      /// </returns>
      public override string ToString()
      {
         return _versionString;
      }

      #region IComparable<BundleVersion> Members

      /// <summary>
      /// Determines the sort order of two <see cref="BundleVersion"/> instances.
      /// </summary>
      /// <param name="other">The <see cref="BundleVersion"/> this instance is compared to.</param>
      /// <returns>An integer representing the result of the comparison.</returns>
      public int CompareTo(BundleVersion other)
      {
         if (other == null)
         {
            // greater than null is always true
            return 1;
         }

         // same version string is always the same version
         if (_versionString == other._versionString)
         {
            return 0;
         }

         // This is level one: hyphen-separated segments, compared pairwise. For example,
         // "6.7.0-1.25" splits into "6.7.0" and "1.25".
         var thisParts = _versionString.Split('-');
         var otherParts = other._versionString.Split('-');

         // get highest number of comparison steps
         var maxLength = Math.Max(thisParts.Length, otherParts.Length);
         var compareLength = Math.Min(thisParts.Length, otherParts.Length);

         for (int i = 0; i < compareLength; i++)
         {
            int result = CompareSubVersion(thisParts[i], otherParts[i]);
            if (result != 0)
            {
               return result;
            }
         }

         // no difference up to now
         if (compareLength == maxLength)
         {
            // versions are the same
            return 0;
         }

         // the version with more sub-elements is the newer one
         return otherParts.Length <= thisParts.Length ? 1 : -1;
      }

      #endregion IComparable<BundleVersion> Members

      /// <summary>
      /// Compares the string or number.
      /// </summary>
      /// <param name="leftVersion">The left version string.</param>
      /// <param name="rightVersion">The right version string.</param>
      /// <returns>An integer representing the comparison of the two subelements.</returns>
      private static int CompareStringOrNumber(
         string leftVersion,
         string rightVersion)
      {
         int left, right;
         // A numeric comparison is used only when both parts parse as integers, so "10" is greater
         // than "9". If either part is non-numeric, the comparison is ordinal: "a" is greater than
         // "B", and "10a" is less than "9".
         if (int.TryParse(leftVersion, NumberStyles.Number, CultureInfo.InvariantCulture, out left) &&
             int.TryParse(rightVersion, NumberStyles.Number, CultureInfo.InvariantCulture, out right))
         {
            return left.CompareTo(right);
         }

         return string.Compare(leftVersion, rightVersion, StringComparison.Ordinal);
      }

      /// <summary>
      /// Compares the sub version of the major.minor version string.
      /// </summary>
      /// <param name="thisVersion">The left side of the comparison operation.</param>
      /// <param name="otherVersion">The right side of the comparison operation.</param>
      /// <returns>The result of the comparison.</returns>
      private static int CompareSubVersion(string thisVersion, string otherVersion)
      {
         // same version string is always the same version
         if (thisVersion.Equals(otherVersion, StringComparison.Ordinal))
         {
            return 0;
         }

         // This is level two: dot-separated parts within one segment. For example, "6.7" is less
         // than "6.7.1" because the extra part wins.
         var thisParts = thisVersion.Split('.');
         var otherParts = otherVersion.Split('.');

         // get highest number of comparison steps
         var maxLength = Math.Max(thisParts.Length, otherParts.Length);
         var compareLength = Math.Min(thisParts.Length, otherParts.Length);

         for (int i = 0; i < compareLength; i++)
         {
            int result = CompareStringOrNumber(thisParts[i], otherParts[i]);
            if (result != 0)
            {
               return result;
            }
         }

         // no difference up to now
         if (compareLength == maxLength)
         {
            // versions are the same
            return 0;
         }

         // the version with more sub-elements is the newer one
         return otherParts.Length <= thisParts.Length ? 1 : -1;
      }
   }
}
