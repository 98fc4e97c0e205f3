/*
 * Base type for a runnable policy operation, holding its name, engine and operation ids, user
 * visibility, an optional reserved parameter name and a list of operations to run first.
 * Subclasses supply WriteTo to serialize themselves. Equality and hashing use only the name, the
 * operation id and the engine id, so two operations that differ only in visibility, reserved name
 * or pre-run actions compare equal.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MELRERO.Engines.Policy
{
    public abstract class Operation : IEquatable<Operation>
    {
        private readonly Guid _engineId;

        private readonly Guid _operationId;

        private readonly string _operationName;

        /// <summary>
        /// This is the only list that changes after construction, through UpdatePreRunActions, and
        /// it plays no part in equality or the hash code.
        /// </summary>
        private readonly List<Operation> _preRunActions;

        private readonly string _reservedParameterName;

        private readonly bool _userVisible;

        /// <summary>
        /// Each subclass writes its own serialized form, using the serializationInfo passed in by
        /// the caller.
        /// </summary>
        public abstract void WriteTo(Stream output, SerializationInfo serializationInfo);

        protected Operation(string operationName, Guid engineId, Guid operationId, bool userVisible, string reservedParameterName, IEnumerable<Operation> preRunActions)
        {
            MELRERO.Core.Argument.NotNullOrEmpty(operationName, "operationName");
            MELRERO.Core.Argument.NotNull(preRunActions, "preRunActions");
            // The reserved parameter name is optional: null or empty skips the check, and any
            // other value must pass PolicySerializer.IsValidPartName or construction throws
            // ArgumentException.
            if (!string.IsNullOrEmpty(reservedParameterName) && !PolicySerializer.IsValidPartName(reservedParameterName))
            {
                throw new ArgumentException(MELRERO.Engines.Policy.Properties.Resources.InvalidParameterDataName, "reservedParameterName");
            }
            this._operationId = operationId;
            this._operationName = operationName;
            this._userVisible = userVisible;
            this._reservedParameterName = reservedParameterName;
            this._engineId = engineId;
            // The input is copied into a new list, so the caller's sequence is not shared.
            this._preRunActions = new List<Operation>(preRunActions);
        }

        /// <summary>
        /// This overload sets no reserved parameter name, so HasReservedParameterName is false.
        /// </summary>
        protected Operation(string operationName, Guid engineId, Guid operationId, bool userVisible, IEnumerable<Operation> preRunActions)
            : this(operationName, engineId, operationId, userVisible, null, preRunActions)
        {
        }

        public Guid EngineId => _engineId;

        public bool HasReservedParameterName => !string.IsNullOrEmpty(_reservedParameterName);

        public Guid OperationId => _operationId;

        public string OperationName => _operationName;

        public IReadOnlyList<Operation> PreRunActions => _preRunActions;

        internal string ReservedParameterName => _reservedParameterName;

        public bool UserVisible => _userVisible;

        public override bool Equals(object obj)
        {
            return Equals(obj as Operation);
        }

        public override int GetHashCode()
        {
            // XORs the hashes of the same three fields that Equals compares, so equal operations
            // always get equal hash codes.
            return _operationName.GetHashCode() ^ _operationId.GetHashCode() ^ EngineId.GetHashCode();
        }

        public bool Equals(Operation other)
        {
            // Checks reference identity first, then null, then the name by ordinal comparison,
            // then the operation id and the engine id. Example: "Scan" and "scan" with identical
            // ids are not equal.
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            if (_operationName.Equals(other.OperationName, StringComparison.Ordinal) && _operationId.Equals(other.OperationId))
            {
                return EngineId.Equals(other.EngineId);
            }
            return false;
        }

        /// <summary>
        /// Refills the same list, so PreRunActions views show the new contents, and the hash code
        /// stays unchanged.
        /// </summary>
        protected void UpdatePreRunActions(IEnumerable<Operation> preRunActions)
        {
            MELRERO.Core.Argument.NotNull(preRunActions, "preRunActions");
            this._preRunActions.Clear();
            this._preRunActions.AddRange(preRunActions);
        }
    }
}
