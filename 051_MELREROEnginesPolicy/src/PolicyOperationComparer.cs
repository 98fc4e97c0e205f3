/*
 * Equates operations by ordinal name, id and engine id, so separately created copies deduplicate
 * in hash sets.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.Engines.Policy
{
    internal sealed class PolicyOperationComparer : IEqualityComparer<Operation>
    {
        public bool Equals(Operation x, Operation y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;
            return x.OperationName.Equals(y.OperationName, StringComparison.Ordinal) && x.OperationId.Equals(y.OperationId) && x.EngineId.Equals(y.EngineId);
        }

        public int GetHashCode(Operation obj)
        {
            MELRERO.Core.Argument.NotNull<Operation>(obj, "obj");
            // XOR of the same three fields' hashes, so operations that are equal under Equals
            // always hash equal.
            return obj.OperationName.GetHashCode() ^ obj.OperationId.GetHashCode() ^ obj.EngineId.GetHashCode();
        }
    }
}
