/*
 * Extends VimClientException with the name of the virtual machine involved. Its one public
 * constructor requires both a non-empty server name and a non-empty machine name. GetObjectData
 * writes the machine name and then calls the base, which adds the error code, server name and
 * Exception fields. The private serialization constructor reads the name back after the base has
 * restored those.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Virtual.Vim
{
    [Serializable]
    public sealed class VirtualMachineOperationException : VimClientException
    {
        private const string VirtualMachineName = "_virtualMachine";

        private readonly string _virtualMachine;

        public VirtualMachineOperationException(int errorCode, string serverName, string virtualMachine, string message, Exception innerException)
            : base(errorCode, serverName, message, innerException)
        {
            Argument.NotNullOrEmpty(virtualMachine, "virtualMachine");
            _virtualMachine = virtualMachine;
        }

        private VirtualMachineOperationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            _virtualMachine = serializationInfo.GetString(VirtualMachineName);
        }

        public string VirtualMachine
        {
            get { return _virtualMachine; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Argument.NotNull(info, "info");

            info.AddValue(VirtualMachineName, _virtualMachine);

            base.GetObjectData(info, context);
        }
    }
}
