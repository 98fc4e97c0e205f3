/*
 * Carries a resolution result for a machine hosted on a VMware server across the service boundary.
 * The constructor wraps the resolver's hosted machine and moves its RealMachineError into a
 * separate field, so the error is not serialized with HostedMachine. The error travels instead as
 * the HostedMachineError byte array, written with BinaryFormatter. It is read back through a
 * binder that resolves only exceptions and a short list of simple types. HostedMachineException
 * exposes the error after either path.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using MELRERO.Core;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;

namespace MELRERO.Services.Interfaces.Engines
{
    [DataContract(Namespace = "http://schemas.calvavex.com/Services/Engines")]
    public sealed class VMwareServerResolutionResult : MachineResolutionResult
    {
        private VMwareHostedMachine _hostedMachine;
        private Exception _hostedMachineError;

        public VMwareServerResolutionResult(MELRERO.Engines.MachineResolver.VMware.VMwareServerResolutionResult resolutionResult)
            : base(resolutionResult)
        {
            Argument.NotNull(resolutionResult, "resolutionResult");

            this._hostedMachine = new VMwareHostedMachine(resolutionResult.HostedMachine);
            this._hostedMachineError = this._hostedMachine.RealMachineError;
            // Clearing the value on the hosted machine leaves the exception held in one place
            // only, _hostedMachineError.
            this._hostedMachine.RealMachineError = null;
        }

        [DataMember]
        public VMwareHostedMachine HostedMachine
        {
            get
            {
                return this._hostedMachine;
            }

            set
            {
                this._hostedMachine = value;
            }
        }

        /// <summary>
        /// Each read serializes the exception again and returns a new array; a null error gives a
        /// null array.
        /// </summary>
        [DataMember]
        public Byte[] HostedMachineError
        {
            get
            {
                if (this._hostedMachineError == null)
                {
                    return null;
                }

                BinaryFormatter formatter = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream())
                {
                    formatter.Serialize(ms, this._hostedMachineError);
                    return ms.ToArray();
                }
            }

            set
            {
                if (value != null)
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new ExceptionSerializationBinder();
                    using (MemoryStream ms = new MemoryStream(value))
                    {
                        // The as cast yields null when the stream holds some other allowed object,
                        // so the field can end up null even for a non-null array.
                        this._hostedMachineError = formatter.Deserialize(ms) as Exception;
                    }
                }
                else
                {
                    this._hostedMachineError = null;
                }
            }
        }

        public Exception HostedMachineException
        {
            get
            {
                return this._hostedMachineError;
            }
        }

        private sealed class ExceptionSerializationBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Example: typeName System.ArgumentException with assemblyName mscorlib gives the
                // lookup string "System.ArgumentException, mscorlib". A type that cannot be found
                // or is not allowed ends deserialization with a SerializationException naming it.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && IsAllowed(type))
                {
                    return type;
                }

                throw new SerializationException("Type is not allowed: " + typeName);
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their element type, recursively, so string[] passes and
                // object[] does not.
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                // ListDictionaryInternal is the dictionary type behind Exception.Data, so an
                // exception carrying data entries can still be read back.
                return typeof(Exception).IsAssignableFrom(type)
                    || type.IsPrimitive
                    || type.IsEnum
                    || type == typeof(string)
                    || type == typeof(decimal)
                    || type == typeof(DateTime)
                    || type == typeof(Guid)
                    || (type.FullName != null && type.FullName.StartsWith("System.Collections.ListDictionaryInternal", StringComparison.Ordinal));
            }
        }
    }
}
