using System;
using MELRERO.Core;

namespace MELRERO.Data.Services.ImportExport
{
   /// <summary>
   /// Separates the records that have already been processed from the ones to process.
   /// </summary>
   public struct Bookmark : IEquatable<Bookmark>
   {
      private readonly int _count;
      private readonly ulong _position;

      /// <summary>
      /// Initializes a new instance of the <see cref="Bookmark"/> structure.
      /// </summary>
      /// <param name="position">The value that acknowledges processed data up to this point.</param>
      /// <param name="count">The exact number of the records matching bookmark.</param>
      [CLSCompliant(false)]
      public Bookmark(ulong position, int count)
      {
         // A negative count is rejected at construction. A default-constructed Bookmark bypasses
         // this check and has position 0 and count 0.
         Argument.Nonnegative(count, nameof(count));

         // Position and count are stored unchanged; equality and hashing depend on both.
         _position = position;
         _count = count;
      }

      /// <summary>
      /// Gets the exact number of the records matching bookmark.
      /// </summary>
      public int Count => _count;

      /// <summary>
      /// Gets the last processed record.
      /// </summary>
      [CLSCompliant(false)]
      public ulong Position => _position;

      /// <summary>
      /// Tests whether this bookmark is equal to a specific bookmark.
      /// </summary>
      /// <param name="left">The first object to compare.</param>
      /// <param name="right">The second object to compare.</param>
      /// <returns>
      /// <c>true</c> if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise, <c>false</c>.
      /// </returns>
      public static bool operator ==(Bookmark left, Bookmark right)
      {
         return left.Equals(right);
      }

      /// <summary>
      /// Tests whether this bookmark differ from a specific bookmark.
      /// </summary>
      /// <param name="left">The first object to compare.</param>
      /// <param name="right">The second object to compare.</param>
      /// <returns>
      /// <c>true</c> if <paramref name="left"/> and <paramref name="right"/> are unequal; otherwise, <c>false</c>.
      /// </returns>
      public static bool operator !=(Bookmark left, Bookmark right)
      {
         return !left.Equals(right);
      }

      /// <summary>
      /// Indicates whether this instance and a specified object are equal.
      /// </summary>
      /// <param name="obj">The object to compare with this instance.</param>
      /// <returns>
      /// <c>true</c> if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, <c>false</c>.
      /// </returns>
      public override bool Equals(object obj)
      {
         // A boxed Bookmark is unboxed by pattern matching; null or any other type yields false.
         if (obj is Bookmark other)
            return Equals(other);

         return false;
      }

      /// <summary>
      /// Returns the hash code for this instance.
      /// </summary>
      /// <returns>An integer that represents the hash code for this instance.</returns>
      public override int GetHashCode()
      {
         // Equal bookmarks have equal position and count, so this XOR-based hash is consistent
         // with Equals. Collisions are possible, for example position 1 with count 0 against
         // position 0 with count 1.
         return _position.GetHashCode() ^ _count;
      }

      /// <summary>
      /// Indicates whether this instance and a specified bookmark are equal.
      /// </summary>
      /// <param name="other">A value to compare to this instance.</param>
      /// <returns>
      /// <c>true</c> if the bookmark value is the same as the value of this instance; otherwise, <c>false</c>
      /// </returns>
      public bool Equals(Bookmark other)
      {
         // Two bookmarks are equal only when both fields match, so the same position with a
         // different count counts as a different bookmark.
         return _position == other._position && _count == other._count;
      }
   }
}
