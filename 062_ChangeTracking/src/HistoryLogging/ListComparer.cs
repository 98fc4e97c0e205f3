/*
 * Compares an old and a new list of T by membership under the strategy's equality. An item found
 * only in the new list counts as added and one found only in the old list as removed; one found in
 * both is unchanged. Added and removed items are turned into statements one at a time by the
 * strategy, and each unchanged item is paired with its old counterpart so the strategy can report
 * field-level edits. Each membership test scans the other list, so the cost grows with the product
 * of the two lengths, and the queries are deferred until enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ChangeTracking.HistoryLogging
{
    /// <summary>
    /// Pairs the old and new lists through a strategy that also serves as the equality comparer.
    /// </summary>
    public class ListComparer<T>
    {

        #region Fields

        private readonly ICompareStrategy<T> _comparer;
        private readonly IEnumerable<T> _newList;
        private readonly IEnumerable<T> _oldList;

        #endregion

        #region Constructor

        public ListComparer(IEnumerable<T> oldList, IEnumerable<T> newList, ICompareStrategy<T> comparer)
        {
            _oldList = oldList;
            _newList = newList;
            _comparer = comparer;
        }

        #endregion

        #region Methods

        public IEnumerable<ChangeSet> GetDeltaItemChangeSet(Func<T, Operation, ChangeSet> statementGenerator)
        {
            // The generator may return null to skip an item; nulls are dropped before the two
            // halves are joined.
            return
                (
                    from item in GetItemsAdded()
                    select statementGenerator.Invoke(item, Operation.ValueAdded)
                ).Where(item => item != null).ToList().Union
                (
                    from item in GetItemsRemoved()
                    select statementGenerator.Invoke(item, Operation.ValueDeleted)
                ).Where(item => item != null).ToList();
        }

        public IEnumerable<T> GetItemsAdded()
        {
            return (from newItem in _newList
                    where !_oldList.Contains(newItem, _comparer)
                    select newItem
                   );
        }

        public IEnumerable<T> GetItemsRemoved()
        {
            return (from oldItem in _oldList
                    where !_newList.Contains(oldItem, _comparer)
                    select oldItem
                   );
        }

        public IEnumerable<string> GetLogStatements()
        {
            // Union on strings keeps delta statements first and drops any statement text that
            // repeats.
            return GetDeltaItemStatements().Union(GetCommonItemStatements());
        }

        /// <summary>
        /// Yields the new-list instance of each matched item.
        /// </summary>
        public IEnumerable<T> GetUnchangedItems()
        {
            return (from newItem in _newList
                    where _oldList.Contains(newItem, _comparer)
                    select newItem
                   );
        }

        private IEnumerable<string> GetCommonItemStatements()
        {
            var statements = new List<string>();
            foreach (var item in GetUnchangedItems())
            {
                // Both sides resolve to their first match, so extra items in one list that compare
                // equal are not paired separately.
                var oldItem = _oldList.FirstOrDefault(candidate => _comparer.Equals(candidate, item));
                var newItem = _newList.FirstOrDefault(candidate => _comparer.Equals(candidate, item));

                statements.AddRange(_comparer.CreateAffectedObjectChangeSet(oldItem, newItem));
            }

            return statements;
        }

        private IEnumerable<string> GetDeltaItemStatements()
        {
            // A null statement from the strategy is filtered out before the union.
            return
                (
                    from item in GetItemsAdded()
                    select _comparer.CreateAffectedObjectChangeSet(item, Operation.ValueAdded)
                ).Where(item => item != null).ToList().Union
                (
                    from item in GetItemsRemoved()
                    select _comparer.CreateAffectedObjectChangeSet(item, Operation.ValueDeleted)
                ).Where(item => item != null).ToList();
        }

        #endregion
    }
}
