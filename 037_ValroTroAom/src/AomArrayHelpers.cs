/*
 * Parses a text list of ascending non-negative indices and inclusive ranges, such as "1-3,5", into
 * an IndexRangeCollection and counts the indices it covers. It also defines the exception raised
 * when an AOM change is cancelled. IndexRange holds one inclusive pair, and IndexRangeCollection
 * is the list that the parser clears and then fills in input order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValroTro.Aom
{
    #region Array helper functions

    public class AomArrayHelpers
    {
        public static void IndicesToArrayHelper(string indices, IndexRangeCollection theCollection, 
                                                out int count, out int highestIndex)
        {
            // Starting highestIndex at -1 lets a first index of 0 pass the strictly-ascending
            // checks below.
            count        = 0;
            highestIndex = -1;

            if (indices == null)
            {
                throw new ArgumentNullException("indices");
            }

            if (theCollection == null)
            {
                throw new ArgumentNullException("theCollection");
            }

            // The collection is cleared before validation, so if a later check throws, it keeps
            // only the ranges added before the failure.
            theCollection.Clear();

            // Trim removes only outer whitespace, so "1, 2" is rejected by the character check
            // because of its inner space.
            string trimmedIndices = indices.Trim();

            if (trimmedIndices.Length == 0)
            {
                throw new ArgumentOutOfRangeException("indices", "The String parameter is empty. " +
                                                      "It must contain at least one index. ");
            }

            // Check for an illegal character
            string allowedChars = "01234567890-,";

            // Only digits, '-' and ',' may appear, so no segment can hold a sign or a decimal
            // point. A leading '-' is read as a range separator, not as a minus sign.
            for (int i = 0; i < trimmedIndices.Length; i++)
            {
                if (!allowedChars.Contains(trimmedIndices[i].ToString()))
                {
                    throw new ArgumentOutOfRangeException("indices", "The String contains non-numeric characters. ");
                }
            } 

            // Split up the string
            IEnumerator theEnum = trimmedIndices.Split(',').GetEnumerator();

            while (theEnum.MoveNext())
            {
                string current = (string)theEnum.Current;

                // Need to be caseful to check we're at least 1 above the previous highest index in
                // each case in order to prevent duplicate indices
                if (current.Contains("-"))
                {
                    string[] subString = current.Split('-');

                    // A segment such as "1-2-3" splits into three parts and is rejected here.
                    if (subString.Length != 2)
                    {
                        throw new ArgumentOutOfRangeException("indices", "The String is badly formatted. It should contain a comma-separated list " +
                                                              "of integers, or integers in the form x-y (to specify a range). ");
                    }

                    int beginning = Convert.ToInt32(subString[0]);
                    int ending    = Convert.ToInt32(subString[1]);

                    // A range must span at least two indices, so "3-3" throws and a single index
                    // must be written as "3".
                    if (ending <= beginning)
                    {
                        throw new ArgumentOutOfRangeException("indices", "One of the ranges is invalid because the " +
                                                              "second value is less than or equal to the the " +
                                                              "first. ");
                    }

                    // Each segment must start above the end of the previous one, which rules out
                    // both overlaps and descending order. For example, "1-3,3" throws here.
                    if (beginning <= highestIndex)
                    {
                        throw new ArgumentOutOfRangeException("indices", "The indexes are not in sequential order or have been repeated. ");
                    }

                    highestIndex = ending;

                    // The number of members added so far is calculated by ensuring that we don't
                    // count memebers more than once. We calculate the total number of members in
                    // this range by adding one and subtracting the starting range from the ending
                    // range, so that both ends of the range are counted.

                    count = count + (1 + ending - beginning);

                    theCollection.Add(new IndexRange(beginning, ending));
                }
                else
                {
                    // An empty segment, as in "1,,2", reaches Convert.ToInt32 with an empty string
                    // and throws a FormatException rather than ArgumentOutOfRangeException.
                    int index = Convert.ToInt32(current);

                    if (index <= highestIndex)
                    {
                        throw new ArgumentOutOfRangeException("indices", "The indexes are not in sequential order or have been repeated. ");
                    }

                    theCollection.Add(new IndexRange(index, index));

                    count = count + 1;
 
                    highestIndex = index;
                }
            }
        }
    }

    #endregion

    #region AOM exceptions

    /// <summary>
    /// Carries the cancellation reason and the event arguments of the change that was refused, both
    /// set once by the constructors and read-only afterwards.
    /// </summary>
    public class
    AomChangingCancelledException : ApplicationException
    {
        // The reason for cancellation as we might like to display this
        public readonly string                  Reason;
        // The event used when the exception is thrown
        public readonly Events.AomEventArgsBase CancelledEventArgs;

        public AomChangingCancelledException(string strReason, Events.AomEventArgsBase eventArgs)
                                             : base(strReason)
        {
            Reason              = strReason;
            CancelledEventArgs  = eventArgs;
        }
        
        public AomChangingCancelledException(string strReason, Events.AomEventArgsBase eventArgs, Exception innerException)
                                             : base(strReason, innerException)
        {
            Reason              = strReason;
            CancelledEventArgs  = eventArgs;
        }
    }

    #endregion

    #region Generic collections

    /// <summary>
    /// Immutable inclusive pair of indices. The constructor rejects a negative start or a start
    /// greater than the end, so every instance satisfies 0 &lt;= First &lt;= Last.
    /// </summary>
    public class IndexRange
    {
        public readonly int First;
        public readonly int Last;

        public IndexRange(int first, int last)
        {
            if (first < 0 || first > last)
            {
                throw new ArgumentOutOfRangeException("first");
            }

            if (last < 0)
            {
                throw new ArgumentOutOfRangeException("last");
            }

            First = first;
            Last  = last;
        }
    }

    /// <summary>
    /// Ordered list of IndexRange values. The parser above adds them in ascending, non-overlapping
    /// order.
    /// </summary>
    public class IndexRangeCollection : List<IndexRange>
    {
        public 
        IndexRangeCollection()
        {
        }

        /// <summary>
        /// Passes the capacity to List&lt;T&gt; to preallocate storage. Count still starts at zero.
        /// </summary>
        public 
        IndexRangeCollection(int capacity) : base(capacity)
        {
        }
    }

    #endregion

    // End namespace
} 
