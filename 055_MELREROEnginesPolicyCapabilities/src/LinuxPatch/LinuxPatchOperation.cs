using System;
using System.Collections.Generic;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    /// <summary>
    /// Represents an operation for a Linux patch engine operation.
    /// </summary>
    /// <seealso cref="Operation" />
    public abstract class LinuxPatchOperation : Operation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchOperation" /> class.
        /// Pipe streaming, no serialization data.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="engineId">The engine unique identifier.</param>
        /// <param name="operationId">The operation unique identifier.</param>
        /// <param name="userVisible">if set to <c>true</c> operation considered user visible.</param>
        /// <param name="preRunActions">The resource update actions.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="operationName"/> is <c>null</c>.or
        /// <paramref name="engineId"/> is <c>null</c>.or
        /// <paramref name="operationId"/> is <c>null</c>.or
        /// <paramref name="preRunActions"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="operationName"/> is empty.
        /// </exception>
        protected LinuxPatchOperation(string operationName, Guid engineId, Guid operationId, bool userVisible, IEnumerable<Operation> preRunActions) : base(operationName, engineId, operationId, userVisible, preRunActions)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxPatchOperation" /> class.
        /// Will serialize using <see cref="Operation.WriteTo(System.IO.Stream)" /> prior to execution to the file represented by the parameter <paramref name="reservedParameterName" />.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="engineId">The engine unique identifier.</param>
        /// <param name="operationId">The operation unique identifier.</param>
        /// <param name="userVisible">if set to <c>true</c> operation considered user visible.</param>
        /// <param name="reservedParameterName">Name of the reserved parameter.</param>
        /// <param name="preRunActions">The resource update actions.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="operationName"/> is <c>null</c>.or
        /// <paramref name="engineId"/> is <c>null</c>.or
        /// <paramref name="operationId"/> is <c>null</c>.or
        /// <paramref name="reservedParameterName"/> is <c>null</c>.or
        /// <paramref name="preRunActions"/> is <c>null</c>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="operationName"/> is empty.</exception>
        protected LinuxPatchOperation(string operationName, Guid engineId, Guid operationId, bool userVisible, string reservedParameterName, IEnumerable<Operation> preRunActions) : base(operationName, engineId, operationId, userVisible, reservedParameterName, preRunActions)
        {
        }
    }
}
