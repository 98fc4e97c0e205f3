namespace MELRERO.Engines.Policy.Capabilities.Patch {
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Abstract base class for all windows patch operations.
    /// </summary>
    public abstract class PatchOperation : Operation {
        /// <summary>
        /// Patch operations that use a reserved parameter name.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="engineId">Identifier of the engine that defined this operation.</param>
        /// <param name="operationId">Unique identifier for this operatoin</param>
        /// <param name="userVisible">If set to <c>true</c> then this is a user visible option that can be run independently.
        ///   This option is used by the local console equivalent of [Scan Now], [Schedule Scan Now], [Reset Retry Count], etc. Generally,
        ///	  operations that perform data gathering or other preparatory work associated with patching will be flagged as userVisible.
        ///   Internal operations, such as "AdvancedDeployDownload" should not be visible to the user.<br/>
        /// Autologon Status (including all policy operations) operation = false<br/>
        /// Scan For Vulnerabilities operation = true<br/>
        /// Check For Updates operation = true<br/>
        /// Cleanup operation = false<br/>
        ///   Scheduled Patch Volume Discovery operations = true (but probably shouldn't be)<br/>
        ///   Scheduled Windows Patch Scan operations = true<br/>
        /// </param>
        /// <param name="reservedParameterName">Reserved parameter name.</param>
        /// <param name="preRunActions">Operations that are to be run prior to this operation (dependency).  The implementation may
        ///   return null from the "PreRunActions" property if the set of actions is not to be customized by the policy or
        ///   installed version of the agent.  DO NOT return an empty set if no actions are to be included, use "null" to
        ///   indicate that the agent or policy should enumerate the operations to use as specified by the server return.</param>
        protected PatchOperation(
                string operationName,
                Guid engineId,
                Guid operationId,
                bool userVisible,
                string reservedParameterName,
                IEnumerable<Operation> preRunActions)
                : base(operationName, engineId, operationId, userVisible, reservedParameterName, preRunActions) {
        }

        /// <summary>
        /// Patch operations that use the standard {EngineGuid}.txt output file
        /// or no output file at all.
        /// </summary>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="engineId">Identifier of the engine that defined this operation.</param>
        /// <param name="operationId">Unique identifier for this operatoin</param>
        /// <param name="userVisible">If set to <c>true</c> then this is a user visible option that can be run independently.</param>
        /// <param name="preRunActions">Operations that are to be run prior to this operation (dependency).  The implementation may
        ///   return null from the "PreRunActions" property if the set of actions is not to be customized by the policy or
        ///   installed version of the agent.  DO NOT return an empty set if no actions are to be included, use "null" to
        ///   indicate that the agent or policy should enumerate the operations to use as specified by the server return.</param>
        protected PatchOperation(
                string operationName,
                Guid engineId,
                Guid operationId,
                bool userVisible,
                IEnumerable<Operation> preRunActions)
                : base(operationName, engineId, operationId, userVisible, preRunActions) {
        }
    }
}
