using MELRERO.Engines.Policy.Agent;
using System;

namespace MELRERO.Engines.Policy.Capabilities.MacPatch
{
    /// <summary>
    /// Represents an operation for a MacPatch engine operation.
    /// </summary>
    /// <seealso cref="Operation" />
    public abstract class MacPatchOperation : Operation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MacPatchOperation" /> class.
        /// Pipe streaming, no serialization data.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="engineId">The engine unique identifier.</param>
        /// <param name="operationId">The operation unique identifier.</param>
        /// <param name="userVisible">if set to <c>true</c> operation considered user visible.</param>
        /// <param name="preRunActions">The pre-run actions.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="operationName"/> is <c>null</c>.or
        /// <paramref name="engineId"/> is <c>null</c>.or
        /// <paramref name="operationId"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="operationName"/> is empty.
        /// </exception>
        protected MacPatchOperation(string operationName, Guid engineId, Guid operationId, bool userVisible, System.Collections.Generic.IEnumerable<Operation> preRunActions) : base(operationName, engineId, operationId, userVisible, preRunActions)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MacPatchOperation" /> class.
        /// Will serialize using <see cref="Operation.WriteTo(System.IO.Stream)" /> prior to execution to the file represented by the parameter.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="engineId">The engine unique identifier.</param>
        /// <param name="operationId">The operation unique identifier.</param>
        /// <param name="userVisible">if set to <c>true</c> operation considered user visible.</param>
        /// <param name="reservedParameterName">Name of the reserved parameter.</param>
        /// <param name="preRunActions">The pre-run actions.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="operationName"/> is <c>null</c>.or
        /// <paramref name="engineId"/> is <c>null</c>.or
        /// <paramref name="operationId"/> is <c>null</c>.or
        /// <paramref name="reservedParameterName"/> is <c>null</c>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="operationName"/> is empty.</exception>
        protected MacPatchOperation(string operationName, Guid engineId, Guid operationId, bool userVisible, string reservedParameterName, System.Collections.Generic.IEnumerable<Operation> preRunActions) : base(operationName, engineId, operationId, userVisible, reservedParameterName, preRunActions)
        {
        }
    }
}
