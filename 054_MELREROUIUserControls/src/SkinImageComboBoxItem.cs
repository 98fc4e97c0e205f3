using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    ///     Provides a <see cref="STImageComboBoxItem" /> consumable from a skin selection combo box.
    /// </summary>
    /// <remarks>
    ///     This class is <see cref="IEquatable{T}" /> so ensure <see cref="GetHashCode" /> and
    ///     <see cref="Equals(Object)" /> are overridden.
    /// </remarks>
    public sealed class SkinImageComboBoxItem : STImageComboBoxItem, IEquatable<SkinImageComboBoxItem>
    {
        /// <summary>
        /// The item is its own Value, so the combo box's selected value is this instance and is
        /// compared through Equals.
        /// </summary>
        internal SkinImageComboBoxItem(string displayTextOverride, SvgImage image)
        {
            Text = displayTextOverride;
            Image = image;
            Value = this;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as SkinImageComboBoxItem);
        }

        /// <summary>
        ///     Serves as the default hash function.
        /// </summary>
        /// <returns>A hash code for the object.</returns>
        [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode")]
        public override int GetHashCode()
        {
            // Must agree with Equals, which compares Text case-insensitively, so "Dark" and "dark"
            // get the same hash. Text can change after the item is placed in a hashed collection.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Text);
        }

        /// <summary>
        ///     Returns the display text of this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="T:System.String" /> containing the display text.
        /// </returns>
        public override string ToString()
        {
            return Text;
        }

        #region IEquatable<SkinImageComboBoxItem> members

        /// <summary>
        ///     Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        ///     true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(SkinImageComboBoxItem other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Identity is the display text alone, ignoring case. The image plays no part, so two
            // items with the same text and different images are equal.
            return string.Equals(Text, other.Text, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
