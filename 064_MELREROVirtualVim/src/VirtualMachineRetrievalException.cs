using System;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using System.Security.Permissions;
using MELRERO.Core;

namespace MELRERO.Virtual.Vim
{
        /// <summary>
        /// Raised when a virtual machine or other inventory entity cannot be found or read. It
        /// carries the entity's name on top of the code and server name from the base class.
        /// </summary>
        [Serializable]
        public sealed class VirtualMachineRetrievalException : VimClientException
        {
                #region serialization

                /// <summary>
                /// The key under which the entity name is stored during serialization. It must
                /// match between GetObjectData and the serialization constructor, or entity names
                /// are lost when the exception crosses a boundary.
                /// </summary>
                private const string EntityNameName = "_entityName";

                #endregion

                private readonly string _entityName;

                /// <summary>
                ///   Initializes a new instance of the <see cref="VirtualMachineRetrievalException" />
                ///   class with a specified error message.
                /// </summary>
                /// <param name="errorCode">The numeric code that identifies the error.</param>
                /// <param name="serverName"> Name of the virtual server. </param>
                /// <param name="entityName"> The name of the entity. </param>
                /// <param name="message">A message that describes the error.</param>
                public VirtualMachineRetrievalException(int errorCode, string serverName, string entityName,
                                                        string message)
                        : base(
                                errorCode, serverName, message)
                {
                        // An entity name is required whenever one of these constructors is used.
                        Argument.NotNullOrEmpty(entityName, "entityName");
                        Contract.EndContractBlock();

                        _entityName = entityName;
                }

                /// <summary>
                ///   Initializes a new instance of the <see cref="VirtualMachineRetrievalException" />
                ///   class with a specified error message, server name and reference to the inner exception that is
                ///   the
                ///   cause of this exception.
                /// </summary>
                /// <param name="errorCode">The numeric code that identifies the error.</param>
                /// <param name="serverName">Name of the virtual server.</param>
                /// <param name="message">A message that describes the error.</param>
                /// <param name="innerException">
                ///   The exception that is the cause of the current exception.
                ///   If the innerException parameter is not a null reference, the current exception is
                ///   raised
                ///   in a catch block that handles the inner exception.
                /// </param>
                public VirtualMachineRetrievalException(int errorCode, string serverName, string message,
                                                        Exception innerException)
                        : base(
                                errorCode, serverName, message, innerException)
                {
                }

                /// <summary>
                ///   Initializes a new instance of the <see cref="VirtualMachineRetrievalException" />
                ///   class with a specified error message, server name and reference to the inner exception that is
                ///   the
                ///   cause of this exception.
                /// </summary>
                /// <param name="errorCode">The numeric code that identifies the error.</param>
                /// <param name="serverName">Name of the virtual server.</param>
                /// <param name="entityName"> The name of the entity. </param>
                /// <param name="message">A message that describes the error.</param>
                /// <param name="innerException">
                ///   The exception that is the cause of the current exception.
                ///   If the innerException parameter is not a null reference, the current exception is
                ///   raised
                ///   in a catch block that handles the inner exception.
                /// </param>
                public VirtualMachineRetrievalException(int errorCode, string serverName, string entityName,
                                                        string message, Exception innerException)
                        : base(
                                errorCode, serverName, message, innerException)
                {
                        Argument.NotNullOrEmpty(entityName, "entityName");
                        Contract.EndContractBlock();
                        _entityName = entityName;
                }

                /// <summary>
                ///   Initializes a new instance of the <see cref="VirtualMachineRetrievalException" />
                ///   class with serialized data.
                /// </summary>
                /// <param name="serializationInfo">
                ///   The <see
                ///   cref="SerializationInfo" />
                ///   that holds the serialized object data about the exception being thrown.
                /// </param>
                /// <param name="streamingContext">
                ///   The <see cref="StreamingContext" />
                ///   that contains contextual information about the source or destination.
                /// </param>
                private VirtualMachineRetrievalException(SerializationInfo serializationInfo,
                                                         StreamingContext streamingContext)
                        : base(serializationInfo, streamingContext)
                {
                        // Restores the field that GetObjectData wrote, using the same key.
                        _entityName = serializationInfo.GetString(EntityNameName);
                }

                /// <summary>
                ///   Gets name of the entity.
                /// </summary>
                public string EntityName
                {
                        get { return _entityName; }
                }

                [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
                public override void GetObjectData(SerializationInfo info, StreamingContext context)
                {
                        Argument.NotNull(info, "info");
                        // The entity name is written before the base data. Both are needed,
                        // because the base class has no knowledge of this field.
                        info.AddValue(EntityNameName, _entityName);
                        base.GetObjectData(info, context);
                }
        }
}
