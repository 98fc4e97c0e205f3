/*
 * Equality comparer that also builds log text: one string for an object's operation, several for
 * old-versus-new differences.
 */
using System;
using System.Collections.Generic;

namespace ChangeTracking.HistoryLogging
{
    public interface ICompareStrategy<in T> : IEqualityComparer<T>
    {
        String CreateAffectedObjectChangeSet(T affectedObject, Operation operation);
        IEnumerable<String> CreateAffectedObjectChangeSet(T oldObject, T newObject);
    }
}
