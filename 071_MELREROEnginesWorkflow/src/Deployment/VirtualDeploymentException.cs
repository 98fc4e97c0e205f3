namespace MELRERO.Engines.Workflow.Deployment;

using System;
using System.Runtime.Serialization;
using MELRERO.Core;

/// <summary>
/// Represents unrecoverable deployment errors. This class cannot be inherited.
/// </summary>
[Serializable]
public sealed class VirtualDeploymentException : Exception
{
    /// <summary>
    /// Key under which the error is stored as an int during serialization. It must match in both
    /// the serializer and the deserialization constructor.
    /// </summary>
    private const string SerializationTag = "_virtualMachineError";
    private readonly VirtualMachineError _virtualMachineError;

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualDeploymentException"/> class.
    /// </summary>
    /// <param name="virtualMachineError">
    /// The virtual machine error related to this exception.
    /// </param>
    public VirtualDeploymentException(VirtualMachineError virtualMachineError)
    {
        _virtualMachineError = virtualMachineError;
    }

    /// <summary>
    /// Deserialization constructor required by the serialization pattern for [Serializable]
    /// exceptions. It restores the error from the int written by GetObjectData.
    /// </summary>
    private VirtualDeploymentException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        _virtualMachineError = (VirtualMachineError)info.GetInt32(SerializationTag);
    }

    /// <summary>
    /// Gets the virtual machine error associated with the exception.
    /// </summary>
    /// <value>
    /// The virtual machine error associated with the exception.
    /// </value>
    public VirtualMachineError VirtualMachineError => _virtualMachineError;

    /// <summary>
    /// When overridden in a derived class, sets the <see cref="System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
    /// </summary>
    /// <param name="info">
    /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.
    /// </param>
    /// <param name="context">
    /// The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.
    /// </param>
    /// <exception cref="T:System.ArgumentNullException">
    /// The <paramref name="info"/> parameter is a null reference (Nothing in Visual Basic).
    /// </exception>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Argument.NotNull(info, nameof(info));

        // The enum is stored as an int so that it is read back with GetInt32. Changing the stored
        // type would break the deserialization constructor.
        info.AddValue(SerializationTag, (int)_virtualMachineError);

        // Calls the base so the standard exception fields, such as the message and stack, are also
        // serialized.
        base.GetObjectData(info, context);
    }
}
