using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Describes an operation handled externally to a capability but is associated with it such as scheduling it and triggers to execute it.
    /// </summary>
    public abstract class ScheduleItem : IEquatable<ScheduleItem>
    {
        private readonly string _description;
        private readonly bool _onDemand;
        private readonly Operation _operation;
        private readonly Trigger[] _triggers;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="description">error message returned if scheduling fails on device.</param>
        /// <param name="operation">operation to trigger.</param>
        /// <param name="triggers">triggers that will cause the task to start running.</param>
        /// <param name="onDemand">whether or not the task can be started on demand.</param>
        protected ScheduleItem(string description, Operation operation, IEnumerable<Trigger> triggers, bool onDemand)
        {
            Argument.NotNullOrEmpty(description, "description");
            Argument.NotNull(operation, "operation");
            // At least one trigger is required. The triggers are copied into an array, so their
            // order is fixed.
            Argument.NotNullOrEmpty(triggers, "triggers");

            _description = description;
            _operation = operation;
            _triggers = triggers.ToArray();
            _onDemand = onDemand;
        }

        /// <summary>
        /// Gets the error message returned if scheduling fails on the device.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets whether or not this task can be run on demand.
        /// </summary>
        public bool OnDemand
        {
            get { return _onDemand; }
        }

        /// <summary>
        /// Gets the operation to trigger.
        /// </summary>
        public Operation Operation
        {
            get { return _operation; }
        }

        /// <summary>
        /// Gets the triggers that will cause the task to start running.
        /// </summary>
        public IReadOnlyList<Trigger> Schedule
        {
            get { return _triggers; }
        }

        /// <summary>
        /// Compares 2 ScheduleItems for equality.
        /// </summary>
        /// <param name="obj">the object to compare.</param>
        /// <returns>true if equal</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ScheduleItem);
        }

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        /// <returns>the hash code.</returns>
        public override int GetHashCode()
        {
            // XOR makes the hash independent of trigger order. This is still consistent with
            // Equals, which is order-sensitive, because items that are equal hash the same.
            int result = _operation.GetHashCode() ^ _onDemand.GetHashCode();
            foreach (var trigger in _triggers)
            {
                result ^= trigger.GetType().GetHashCode();
                result ^= trigger.StartBoundary.GetHashCode();
                // The interval's string form is hashed, to match the string comparison in Equals.
                result ^= trigger.Interval != null ? trigger.Interval.ToString().GetHashCode() : 0;
            }

            return result;
        }

        /// <summary>
        /// Compares 2 ScheduleItems for equality.
        /// </summary>
        /// <param name="other">the object to compare.</param>
        /// <returns>true if equal</returns>
        public bool Equals(ScheduleItem other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            if (!_operation.Equals(other._operation) || _onDemand != other._onDemand)
            {
                return false;
            }

            if (_triggers.Length != other._triggers.Length)
            {
                return false;
            }

            // Triggers are compared position by position, so the same triggers in a different
            // order are not equal.
            for (int i = 0; i < _triggers.Length; ++i)
            {
                if (_triggers[i].GetType() != other._triggers[i].GetType())
                {
                    return false;
                }

                if (!_triggers[i].StartBoundary.Equals(other._triggers[i].StartBoundary))
                {
                    return false;
                }

                // A null interval equals only another null interval.
                if (!String.Equals(_triggers[i].Interval == null ? null : _triggers[i].Interval.ToString(), other._triggers[i].Interval == null ? null : other._triggers[i].Interval.ToString(), StringComparison.Ordinal))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
