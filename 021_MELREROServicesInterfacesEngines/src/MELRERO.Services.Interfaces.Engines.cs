/*
 * Converts the machine-resolver engine's targets, exclusions and results into data-contract copies
 * that can cross a service boundary, and turns them back into engine objects. Each contract type
 * copies what it needs from its engine counterpart in a constructor and rebuilds a fresh engine
 * object in ToMachineResolverEntity or a similar method. ResolvableEntity.ToSerializationEntity
 * picks the contract subclass to build, and ResolvableMachineGroup and Excluder run that
 * conversion over whole collections. Extended properties go through ExtendedProperty in both
 * directions. ResolutionResult carries an error as binary-serialized bytes, and a binder limits
 * which types may come back out of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Services.Interfaces.Engines
{
    /// <summary>
    /// The KnownType list lets the data-contract serializer read any of these concrete subclasses
    /// through a member typed as this abstract class. A new subclass must be added here, or
    /// payloads holding it will fail to deserialize.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.LdapContainerResolvableEntity))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableAddressRange))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableEntireNetwork))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableVMwareServer))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableVMwareWorkstation))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableVMwareWorkstationDirectory))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableWorkgroup))]
    public abstract class ContainerResolvableEntity : MELRERO.Services.Interfaces.Engines.ResolvableEntity
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Data.Services.Machines.ConnectionMethod _connectionMethod;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Core.Security.Credential _containerCredential;
        
        /// <summary>
        /// The base constructor runs first and copies name, credential and extended properties, so
        /// its null check on entity fires before the one in this body. The data-contract serializer
        /// fills the readonly fields directly without calling constructors, so these checks never
        /// run on deserialized instances.
        /// </summary>
        protected ContainerResolvableEntity(MELRERO.Engines.MachineResolver.ContainerResolvableEntity entity) : 
                base(entity)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ContainerResolvableEntity>(entity, "entity");
            this._containerCredential = entity.ContainerCredential;
            this._connectionMethod = entity.ConnectionMethod;
        }
        
        public MELRERO.Data.Services.Machines.ConnectionMethod ConnectionMethod
        {
            get
            {
                return this._connectionMethod;
            }
        }
        
        public MELRERO.Core.Security.Credential ContainerCredential
        {
            get
            {
                return this._containerCredential;
            }
        }
    }

    /// <summary>
    /// Carries a plain text description as fault detail; the only state is the description, which
    /// may be null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class EngineFault
    {
        private string _description;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }

        /// <summary>
        /// Returns the description unchanged, so a fault with no description gives null rather than
        /// an empty string.
        /// </summary>
        public override string ToString()
        {
            return this._description;
        }
    }

    /// <summary>
    /// Splits the engine excluder's mixed list into two typed arrays, one for resolvable entities
    /// and one for server-filter values, because the contract cannot hold the engine's exclusion
    /// interface directly. Items of any other excluder type are dropped when the lists are built.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class Excluder
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Services.Interfaces.Engines.ResolvableEntity[] _excluders;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Data.Protect.Machines.ServerFilterTypes[] _serverFilterTypes;
        
        public System.Collections.Generic.IReadOnlyList<MELRERO.Services.Interfaces.Engines.ResolvableEntity> Excluders
        {
            get
            {
                return this._excluders;
            }
        }
        
        public Excluder(MELRERO.Engines.MachineResolver.Excluder excluder)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.Excluder>(excluder, "excluder");
            // Each entity goes through ToSerializationEntity, which returns null for types it does
            // not map. Here nulls are kept in the array, unlike in ToSerializationEntities.
            this._excluders = excluder.Excluders.OfType<MELRERO.Engines.MachineResolver.ResolvableEntity>().Select(MELRERO.Services.Interfaces.Engines.ResolvableEntity.ToSerializationEntity).ToArray<MELRERO.Services.Interfaces.Engines.ResolvableEntity>();
            // Only the filter value is kept; each ServerFilterExcluder is rebuilt from that value
            // in ToMachineResolverExcluder.
            this._serverFilterTypes = excluder.Excluders.OfType<MELRERO.Engines.MachineResolver.ServerFilterExcluder>().Select<MELRERO.Engines.MachineResolver.ServerFilterExcluder, MELRERO.Data.Protect.Machines.ServerFilterTypes>((MELRERO.Engines.MachineResolver.ServerFilterExcluder e) => e.ServerFilterTypes).ToArray<MELRERO.Data.Protect.Machines.ServerFilterTypes>();
        }

        /// <summary>
        /// Rebuilds the engine excluder from the two arrays. Entities always come before server
        /// filters, so an engine list that mixed them, such as [filter A, entity B], returns as
        /// [entity B, filter A].
        /// </summary>
        public MELRERO.Engines.MachineResolver.Excluder ToMachineResolverExcluder()
        {
            IEnumerable<IExcluder> excluders;
            // Each contract entity builds a new engine entity; the double cast through object only
            // converts the reference to IExcluder and creates nothing.
            excluders = from resolvableEntity in this._excluders select (IExcluder)(object)resolvableEntity.ToMachineResolverEntity();
            IEnumerable<IExcluder> serverFilters;
            serverFilters = from filter in this._serverFilterTypes select new MELRERO.Engines.MachineResolver.ServerFilterExcluder(filter);
            // Both sequences are lazy, so the entity conversions run when the engine Excluder
            // enumerates the concatenated sequence.
            return new MELRERO.Engines.MachineResolver.Excluder(excluders.Concat(serverFilters));
        }
    }

    /// <summary>
    /// A name and value pair that mirrors one PropertyBag entry on the wire. The value is typed as
    /// object, so the data-contract serializer can carry it only if its runtime type is primitive
    /// or otherwise known to the contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ExtendedProperty
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _name;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly object _value;
        
        public ExtendedProperty(string name, object value)
        {
            this._name = name;
            this._value = value;
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }
        
        public object Value
        {
            get
            {
                return this._value;
            }
        }
        
        /// <summary>
        /// Builds a new PropertyBag from the pairs in collection order; an empty collection gives
        /// an empty bag.
        /// </summary>
        public static PropertyBag ToPropertyBag(IReadOnlyCollection<MELRERO.Services.Interfaces.Engines.ExtendedProperty> properties)
        {
            Argument.NotNull<IReadOnlyCollection<MELRERO.Services.Interfaces.Engines.ExtendedProperty>>(properties, "properties");
            PropertyBag propertyBag = new PropertyBag();
            foreach (MELRERO.Services.Interfaces.Engines.ExtendedProperty extendedProperty in properties)
            {
                // AddOrUpdate means a repeated name keeps the last value: [("a", 1), ("a", 2)]
                // gives a bag where "a" is 2.
                propertyBag.AddOrUpdate(extendedProperty.Name, extendedProperty.Value);
            }
            return propertyBag;
        }
        
        /// <summary>
        /// Copies every pair the bag enumerates, in that order, into a new array; an empty bag
        /// gives an empty array, never null.
        /// </summary>
        public static MELRERO.Services.Interfaces.Engines.ExtendedProperty[] FromPropertyBag(PropertyBag propertyBag)
        {
            Argument.NotNull<PropertyBag>(propertyBag, "propertyBag");
            return (from kvp in propertyBag
                    select new MELRERO.Services.Interfaces.Engines.ExtendedProperty(kvp.Key, kvp.Value)).ToArray<MELRERO.Services.Interfaces.Engines.ExtendedProperty>();
        }
    }

     /// <summary>
     /// Adds the domain and include-children settings shared by directory-based containers. The
     /// KnownType entries let ResolvableDomain and ResolvableOU be read through this base type.
     /// </summary>
     [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
     [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableDomain))]
     [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableOU))]
     public abstract class LdapContainerResolvableEntity : MELRERO.Services.Interfaces.Engines.ContainerResolvableEntity
     {
         [System.Runtime.Serialization.DataMemberAttribute()]
         private readonly string _domain;
         
         [System.Runtime.Serialization.DataMemberAttribute()]
         private bool _includeChildren;
         
         internal LdapContainerResolvableEntity(MELRERO.Engines.MachineResolver.LdapContainerResolvableEntity entity) : 
                 base(entity)
         {
             MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.LdapContainerResolvableEntity>(entity, "entity");
             this._domain = entity.Domain;
             this._includeChildren = entity.IncludeChildren;
         }
         
         public bool IncludeChildren
         {
             get
             {
                 return this._includeChildren;
             }
         }
         
         protected string Domain
         {
             get
             {
                 return this._domain;
             }
         }
     }

    /// <summary>
    /// Result of resolving a container: the base error plus a status code and the extended
    /// properties the engine reported.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ContainerResolutionResult : MELRERO.Services.Interfaces.Engines.ResolutionResult
    {
        private ResolutionResultCodeDto _code;
        
        private MELRERO.Services.Interfaces.Engines.ExtendedProperty[] _extendedProperties;
        
        public ContainerResolutionResult(MELRERO.Engines.MachineResolver.ContainerResolutionResult containerResolutionResult) : 
                base(containerResolutionResult)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ContainerResolutionResult>(containerResolutionResult, "containerResolutionResult");
            // The cast converts by underlying numeric value, not by member name, so
            // ResolutionResultCodeDto must keep the same values as the engine code enum: an engine
            // code of 2 becomes whichever DTO member is 2.
            this._code = (MELRERO.Services.Interfaces.Engines.ResolutionResultCodeDto)containerResolutionResult.Code;
            // FromPropertyBag gives an array, so a result built here has no null property list.
            this._extendedProperties = MELRERO.Services.Interfaces.Engines.ExtendedProperty.FromPropertyBag(containerResolutionResult.ExtendedProperties);
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ResolutionResultCodeDto Code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        public MELRERO.Services.Interfaces.Engines.ExtendedProperty[] ExtendedProperties
        {
            get
            {
                return this._extendedProperties;
            }
            set
            {
                this._extendedProperties = value;
            }
        }
    }

    /// <summary>
    /// Result of resolving a single machine; the KnownType entry lets a
    /// VMwareServerResolutionResult be read where this type is declared.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.VMwareServerResolutionResult))]
    public class MachineResolutionResult : MELRERO.Services.Interfaces.Engines.ResolutionResult
    {
        private MELRERO.Core.Security.Credential _credential;
        
        private MELRERO.Engines.RealMachine _machine;
        
        public MachineResolutionResult(MELRERO.Engines.MachineResolver.MachineResolutionResult resolutionResult) : 
                base(resolutionResult)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.MachineResolutionResult>(resolutionResult, "resolutionResult");
            // The credential is copied from the machine once at construction. After that
            // Credential and Machine are serialized and set separately, so a setter can make them
            // differ.
            this._credential = resolutionResult.Machine.Credential;
            this._machine = resolutionResult.Machine;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELRERO.Core.Security.Credential Credential
        {
            get
            {
                return this._credential;
            }
            set
            {
                this._credential = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MELRERO.Engines.RealMachine Machine
        {
            get
            {
                return this._machine;
            }
            set
            {
                this._machine = value;
            }
        }
    }

    /// <summary>
    /// Base result that carries only an optional exception. Callers use the Exception property; the
    /// Error property is the form written to and read from the data contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public class ResolutionResult
    {
        
        /// <summary>
        /// Null means the resolution succeeded with no error; the constructor from an engine result
        /// copies whatever error it had, including null.
        /// </summary>
        private System.Exception _error;
        
        public ResolutionResult(MELRERO.Engines.MachineResolver.ResolutionResult resolutionResult)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ResolutionResult>(resolutionResult, "resolutionResult");
            this._error = resolutionResult.Error;
        }
        
        /// <summary>
        /// Builds a failure result directly from an exception; unlike the other constructor, this
        /// one does not accept a null error.
        /// </summary>
        public ResolutionResult(System.Exception error)
        {
            MELRERO.Core.Argument.NotNull<System.Exception>(error, "error");
            this._error = error;
        }
        
        /// <summary>
        /// The serializer reads and writes this property, not the field. The getter
        /// binary-serializes the exception again on every read, and the setter deserializes bytes
        /// back into it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Error
        {
            get
            {
                if ((this._error == null))
                {
                    return null;
                }
                // The whole exception graph is written, including inner exceptions and its Data
                // dictionary, so every object in it must be serializable or Serialize throws.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    formatter.Serialize(stream, this._error);
                    return stream.ToArray();
                }
            }
            set
            {
                if ((value != null))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder is set only on the reading side; every type named in the stream
                    // must pass its checks, or Deserialize throws a SerializationException.
                    formatter.Binder = new ExceptionSerializationBinder();
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(value))
                    {
                        // The "as" cast stores null if the stream's root object is not an
                        // exception.
                        this._error = formatter.Deserialize(stream) as Exception;
                    }
                }
                else
                {
                    this._error = null;
                }
            }
        }
        
        /// <summary>
        /// Gives the live exception; after deserialization this is the object rebuilt by the Error
        /// setter.
        /// </summary>
        public System.Exception Exception
        {
            get
            {
                return this._error;
            }
        }

        /// <summary>
        /// Maps each assembly and type name in a binary stream to a type, allowing only exception
        /// types and a small set of plain value types through IsAllowed.
        /// </summary>
        private sealed class ExceptionSerializationBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes GetType return null instead of throwing when the name cannot
                // be resolved; the null is then rejected below along with disallowed types.
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName, false);
                // For example, System.ArgumentException from the core library resolves and passes,
                // while System.Collections.Hashtable resolves but fails IsAllowed, and both
                // failures throw the same SerializationException.
                if ((type == null) || !IsAllowed(type))
                {
                    throw new System.Runtime.Serialization.SerializationException("Type is not allowed: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Decides by the element type and accepts exception types, primitives, enums, a few
            /// listed value types and the core library type that holds Exception.Data.
            /// </summary>
            private static bool IsAllowed(System.Type type)
            {
                // The loop unwraps arrays of any depth, so int[][] is checked as int and string[]
                // as string.
                while (type.IsArray)
                {
                    type = type.GetElementType();
                }
                // Any type derived from Exception passes, including custom exception types from
                // other assemblies.
                if (typeof(System.Exception).IsAssignableFrom(type) || type.IsPrimitive || type.IsEnum)
                {
                    return true;
                }
                if ((type == typeof(string)) || (type == typeof(decimal)) || (type == typeof(System.DateTime)) || (type == typeof(System.TimeSpan)) || (type == typeof(System.Guid)))
                {
                    return true;
                }
                // Exception.Data is backed by ListDictionaryInternal in the core library. The
                // prefix match also accepts its nested types, whose full names start with that
                // name followed by "+", and the assembly check stops a type from elsewhere using
                // the same name.
                return (type.Assembly == typeof(object).Assembly) && (type.FullName != null) && type.FullName.StartsWith("System.Collections.ListDictionaryInternal", StringComparison.Ordinal);
            }
        }
    }

    /// <summary>
    /// An address range target that keeps both bounds as raw address bytes, because the contract
    /// stores byte arrays rather than IPAddress objects.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableAddressRange : MELRERO.Services.Interfaces.Engines.ContainerResolvableEntity
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly byte[] _lowerBound;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly byte[] _upperBound;
        
        internal ResolvableAddressRange(MELRERO.Engines.MachineResolver.ResolvableAddressRange addressRange) : 
                base(addressRange)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ResolvableAddressRange>(addressRange, "addressRange");
            this._lowerBound = addressRange.LowerBound.GetAddressBytes();
            this._upperBound = addressRange.UpperBound.GetAddressBytes();
        }

        /// <summary>
        /// Each read builds a new IPAddress from the stored bytes, so changing the returned object
        /// leaves this range unchanged.
        /// </summary>
        public System.Net.IPAddress LowerBound
        {
            get
            {
                return new System.Net.IPAddress(this._lowerBound);
            }
        }
        
        public System.Net.IPAddress UpperBound
        {
            get
            {
                return new System.Net.IPAddress(this._upperBound);
            }
        }
        
        /// <summary>
        /// Rebuilds the engine range from the bounds, name, credential, connection method and
        /// extended properties; ContainerCredential is not among the arguments.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.ResolvableAddressRange(this.LowerBound, this.UpperBound, this.Name, this.Credential, this.ConnectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }

    /// <summary>
    /// A domain target that adds the browse-list setting to the directory container state.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableDomain : MELRERO.Services.Interfaces.Engines.LdapContainerResolvableEntity
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly bool _useBrowseList;
        
        internal ResolvableDomain(MELRERO.Engines.MachineResolver.ResolvableDomain entity) : 
                base(entity)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ResolvableDomain>(entity, "entity");
            this._useBrowseList = entity.UseBrowseList;
        }

        public bool UseBrowseList
        {
            get
            {
                return this._useBrowseList;
            }
        }
        
        /// <summary>
        /// The name, both credentials, the browse-list flag, the connection method and the
        /// properties are passed to the engine domain; IncludeChildren is not among the arguments.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.ResolvableDomain(this.Name, this.Credential, this.ContainerCredential, this._useBrowseList, this.ConnectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }

    /// <summary>
    /// A whole-network target with no state of its own; its constructor takes any engine container
    /// entity and copies only the base fields.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableEntireNetwork : MELRERO.Services.Interfaces.Engines.ContainerResolvableEntity
    {
        internal ResolvableEntireNetwork(MELRERO.Engines.MachineResolver.ContainerResolvableEntity entity) : 
                base(entity)
        {
        }

        /// <summary>
        /// The rebuilt engine object gets only the credential, connection method and properties;
        /// the stored name and container credential are not passed.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.ResolvableEntireNetwork(this.Credential, ConnectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }

    /// <summary>
    /// Common base for every resolvable target: it holds name, credential and extended properties,
    /// and each subclass rebuilds its engine counterpart. The KnownType entries let arrays typed as
    /// this class carry the concrete subclasses.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ContainerResolvableEntity))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableMachine))]
    [System.Runtime.Serialization.KnownType(typeof(MELRERO.Services.Interfaces.Engines.ResolvableVMwareHostedImage))]
    public abstract class ResolvableEntity
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Core.Security.Credential _credential;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Services.Interfaces.Engines.ExtendedProperty[] _extendedProperties;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _name;
        
        /// <summary>
        /// Each call creates a new engine object, so engine-side changes never reach this contract
        /// instance.
        /// </summary>
        public abstract MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity();
        
        protected ResolvableEntity(MELRERO.Engines.MachineResolver.ResolvableEntity entity)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ResolvableEntity>(entity, "entity");
            this._name = entity.Name;
            this._credential = entity.Credential;
            // Properties are copied into an array at construction, so later changes to the engine
            // bag are not reflected here.
            this._extendedProperties = MELRERO.Services.Interfaces.Engines.ExtendedProperty.FromPropertyBag(entity.ExtendedProperties);
        }

        public MELRERO.Core.Security.Credential Credential
        {
            get
            {
                return this._credential;
            }
        }
        
        /// <summary>
        /// This returns the stored array itself rather than a copy.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<MELRERO.Services.Interfaces.Engines.ExtendedProperty> ExtendedProperties
        {
            get
            {
                return this._extendedProperties;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
        }
        
        /// <summary>
        /// Maps an engine entity to its contract subclass with a chain of type tests where the
        /// first match wins; ResolvableMachine is tested first and ResolvableVMwareServer last.
        /// </summary>
        public static MELRERO.Services.Interfaces.Engines.ResolvableEntity ToSerializationEntity(MELRERO.Engines.MachineResolver.ResolvableEntity entity)
        {
            // The cast through object only turns the test into a plain reference type check; it
            // creates nothing.
            MELRERO.Engines.MachineResolver.ResolvableMachine machine = (object)entity as MELRERO.Engines.MachineResolver.ResolvableMachine;
            if ((machine != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableMachine(machine);
            }
            MELRERO.Engines.MachineResolver.ResolvableOU ou = (object)entity as MELRERO.Engines.MachineResolver.ResolvableOU;
            if ((ou != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableOU(ou);
            }
            MELRERO.Engines.MachineResolver.ResolvableDomain domain = (object)entity as MELRERO.Engines.MachineResolver.ResolvableDomain;
            if ((domain != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableDomain(domain);
            }
            MELRERO.Engines.MachineResolver.ResolvableWorkgroup workgroup = (object)entity as MELRERO.Engines.MachineResolver.ResolvableWorkgroup;
            if ((workgroup != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableWorkgroup(workgroup);
            }
            MELRERO.Engines.MachineResolver.ResolvableEntireNetwork entireNetwork = (object)entity as MELRERO.Engines.MachineResolver.ResolvableEntireNetwork;
            if ((entireNetwork != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableEntireNetwork(entireNetwork);
            }
            MELRERO.Engines.MachineResolver.ResolvableAddressRange addressRange = (object)entity as MELRERO.Engines.MachineResolver.ResolvableAddressRange;
            if ((addressRange != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableAddressRange(addressRange);
            }
            MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstation workstation = (object)entity as MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstation;
            if ((workstation != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableVMwareWorkstation(workstation);
            }
            MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstationDirectory workstationSearchPath = (object)entity as MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstationDirectory;
            if ((workstationSearchPath != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableVMwareWorkstationDirectory(workstationSearchPath);
            }
            MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer server = (object)entity as MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer;
            if ((server != null))
            {
                return new MELRERO.Services.Interfaces.Engines.ResolvableVMwareServer(server);
            }
            // Engine types outside this list, and a null entity, both give null.
            return null;
        }
        
        /// <summary>
        /// Converts a list of engine entities and drops any that ToSerializationEntity cannot map,
        /// so the result can be shorter than the input. For example, three entities where one has
        /// an unmapped type give an array of two.
        /// </summary>
        public static MELRERO.Services.Interfaces.Engines.ResolvableEntity[] ToSerializationEntities(IReadOnlyList<MELRERO.Engines.MachineResolver.ResolvableEntity> entities)
        {
            MELRERO.Core.Argument.NotNull<System.Collections.Generic.IReadOnlyList<MELRERO.Engines.MachineResolver.ResolvableEntity>>(entities, "entities");
            return (from entity in entities.Select<MELRERO.Engines.MachineResolver.ResolvableEntity, MELRERO.Services.Interfaces.Engines.ResolvableEntity>(MELRERO.Services.Interfaces.Engines.ResolvableEntity.ToSerializationEntity)
                    where ((bool)(entity != null))
                    select entity).ToArray<MELRERO.Services.Interfaces.Engines.ResolvableEntity>();
        }
    }

    /// <summary>
    /// A single-machine target that stores its address as optional raw bytes together with the
    /// machine's name, domain, fully qualified name and connection method.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableMachine : MELRERO.Services.Interfaces.Engines.ResolvableEntity
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly byte[] _address;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Data.Services.Machines.ConnectionMethod _connectionMethod;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _domainName;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _fullyQualifiedDomainName;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _machineName;
        
        internal ResolvableMachine(MELRERO.Engines.MachineResolver.ResolvableMachine machine) : 
                base(machine)
        {
            // A machine without an address keeps null here, so Address and ToMachineResolverEntity
            // can tell the two cases apart.
            this._address = machine.Address == null ? (byte[])null : machine.Address.GetAddressBytes();
            this._domainName = machine.DomainName;
            // The cast reads Name through the engine base class, so MachineName always equals the
            // inherited Name when this constructor built the instance.
            this._machineName = ((MELRERO.Engines.MachineResolver.ResolvableEntity)machine).Name;
            this._fullyQualifiedDomainName = machine.FullyQualifiedDomainName;
            this._connectionMethod = machine.ConnectionMethod;
        }

        /// <summary>
        /// Gives null when no address was stored, otherwise a new IPAddress on each read.
        /// </summary>
        public System.Net.IPAddress Address
        {
            get
            {
                if ((this._address != null))
                {
                    return new System.Net.IPAddress(this._address);
                }
                return null;
            }
        }

        public string DomainName
        {
            get
            {
                return this._domainName;
            }
        }

        public string FullyQualifiedDomainName
        {
            get
            {
                return this._fullyQualifiedDomainName;
            }
        }

        public string MachineName
        {
            get
            {
                return this._machineName;
            }
        }

        /// <summary>
        /// The engine constructor depends on whether an address is known: with one, the address and
        /// fully qualified name are passed; without one, only name, domain, credential, connection
        /// method and properties are passed.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            if ((this._address != null))
            {
                return new MELRERO.Engines.MachineResolver.ResolvableMachine(new System.Net.IPAddress(this._address), this._machineName, this._domainName, this._fullyQualifiedDomainName, this.Credential, this._connectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
            }
            return new MELRERO.Engines.MachineResolver.ResolvableMachine(this._machineName, this._domainName, this.Credential, this._connectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }

    /// <summary>
    /// Pairs a set of targets with an optional excluder so that a whole group can cross the
    /// contract boundary and be rebuilt.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableMachineGroup
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Services.Interfaces.Engines.Excluder _excluder;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Services.Interfaces.Engines.ResolvableEntity[] _resolvableEntities;
        
        internal ResolvableMachineGroup(MELRERO.Engines.MachineResolver.ResolvableMachineGroup machineGroup)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.ResolvableMachineGroup>(machineGroup, "machineGroup");
            // Engine entities with no contract mapping are dropped here, so a rebuilt group can
            // hold fewer entities than the original.
            this._resolvableEntities = MELRERO.Services.Interfaces.Engines.ResolvableEntity.ToSerializationEntities(machineGroup.ResolvableEntities);
            // The excluder is optional; when the engine group has none, the field stays null and
            // ToResolvableMachineGroup gives back a group with no excluder.
            if (((object)machineGroup.Excluder != null))
            {
                this._excluder = new MELRERO.Services.Interfaces.Engines.Excluder((MELRERO.Engines.MachineResolver.Excluder)(object)machineGroup.Excluder);
            }
        }

        public MELRERO.Services.Interfaces.Engines.Excluder Excluder
        {
            get
            {
                return this._excluder;
            }
        }
        
        public System.Collections.Generic.IReadOnlyList<MELRERO.Services.Interfaces.Engines.ResolvableEntity> ResolvableEntities
        {
            get
            {
                return this._resolvableEntities;
            }
        }
        
        /// <summary>
        /// Converts every group at once into an array; a null element reaches the group
        /// constructor, and its null check throws.
        /// </summary>
        public static MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup[] ConvertResolvableMachineGroups(IEnumerable<MELRERO.Engines.MachineResolver.ResolvableMachineGroup> machineGroups)
        {
            MELRERO.Core.Argument.NotNull<System.Collections.Generic.IEnumerable<MELRERO.Engines.MachineResolver.ResolvableMachineGroup>>(machineGroups, "machineGroups");
            return machineGroups.Select(group => new MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup(group)).ToArray();
        }
        
        /// <summary>
        /// Rebuilds each entity and the excluder into new engine objects; these calls have no
        /// effect on this contract group.
        /// </summary>
        public MELRERO.Engines.MachineResolver.ResolvableMachineGroup ToResolvableMachineGroup()
        {
            MELRERO.Engines.MachineResolver.ResolvableEntity[] resolvableEntities;
            resolvableEntities = (from resolvableEntity in this.ResolvableEntities select resolvableEntity.ToMachineResolverEntity()).ToArray();
            MELRERO.Engines.MachineResolver.Excluder excluder;
            excluder = this.Excluder == null ? (MELRERO.Engines.MachineResolver.Excluder)null : this.Excluder.ToMachineResolverExcluder();
            return new MELRERO.Engines.MachineResolver.ResolvableMachineGroup(resolvableEntities, excluder);
        }
    }

    /// <summary>
    /// An organizational-unit target with no state of its own beyond the directory container
    /// fields.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableOU : MELRERO.Services.Interfaces.Engines.LdapContainerResolvableEntity
    {
        internal ResolvableOU(MELRERO.Engines.MachineResolver.LdapContainerResolvableEntity entity) : 
                base(entity)
        {
        }
        
        /// <summary>
        /// The name, IncludeChildren and both credentials are passed to the engine OU; the ToArray
        /// copy only gives ToPropertyBag an array to read.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.ResolvableOU(this.Name, this.IncludeChildren, this.Credential, this.ContainerCredential, this.ConnectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties.ToArray<MELRERO.Services.Interfaces.Engines.ExtendedProperty>()));
        }
    }

     /// <summary>
     /// A hosted virtual machine entry under a server target. It does not derive from
     /// ResolvableEntity, so it is converted only through ResolvableVMwareServer, never through
     /// ToSerializationEntity.
     /// </summary>
     [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
     public sealed class ResolvableVMwareHostedImage
     {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Data.Services.Machines.ConnectionMethod _connectionMethod;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Services.Interfaces.Engines.ExtendedProperty[] _extendedProperties;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _inventoryPath;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _name;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Core.Security.Credential _onlineCredential;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _uuid;
        
        /// <summary>
        /// Copies the inventory path, UUID, name, connection method, online credential and
        /// properties, which are all the values ToMachineResolverEntity passes back.
        /// </summary>
        internal ResolvableVMwareHostedImage(MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareHostedImage image)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareHostedImage>(image, "image");
            this._connectionMethod = image.ConnectionMethod;
            this._extendedProperties = MELRERO.Services.Interfaces.Engines.ExtendedProperty.FromPropertyBag(image.ExtendedProperties);
            this._inventoryPath = image.InventoryPath;
            this._name = image.Name;
            this._onlineCredential = image.OnlineCredential;
            this._uuid = image.Uuid;
        }

         public System.Collections.Generic.IReadOnlyList<MELRERO.Services.Interfaces.Engines.ExtendedProperty> ExtendedProperties
         {
             get
             {
                 return this._extendedProperties;
             }
         }
         
         public string InventoryPath
         {
             get
             {
                 return this._inventoryPath;
             }
         }
         
         public string Name
         {
             get
             {
                 return this._name;
             }
         }

         public MELRERO.Core.Security.Credential OnlineCredential
         {
             get
             {
                 return this._onlineCredential;
             }
         }
         
         public string Uuid
         {
             get
             {
                 return this._uuid;
             }
         }
         
         /// <summary>
         /// Builds a new engine image from the stored fields; the parent server adds it to its
         /// resolve list.
         /// </summary>
         public MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareHostedImage ToMachineResolverEntity()
         {
             return new MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareHostedImage(this._inventoryPath, this._uuid, this._name, this._connectionMethod, this._onlineCredential, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this._extendedProperties));
         }
     }

    /// <summary>
    /// A server target that holds connection details, a certificate thumbprint and the hosted
    /// images chosen for resolution.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableVMwareServer : MELRERO.Services.Interfaces.Engines.ContainerResolvableEntity
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly byte[] _certificateThumbprint;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Services.Interfaces.Engines.ResolvableVMwareHostedImage[] _hostedImages;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly int _port;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly string _serverName;
        
        internal ResolvableVMwareServer(MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer server) : 
                base(server)
        {
            this._port = server.Port;
            this._serverName = server.ServerName;
            // The thumbprint bytes are stored as the engine returns them, and
            // GetCertificateThumbprint returns this same array.
            this._certificateThumbprint = server.GetCertificateThumbprint();
            // Each hosted image is converted eagerly so the array can be serialized with the
            // server.
            this._hostedImages = server.HostedImages.Select<MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareHostedImage, MELRERO.Services.Interfaces.Engines.ResolvableVMwareHostedImage>(image => new MELRERO.Services.Interfaces.Engines.ResolvableVMwareHostedImage(image)).ToArray<MELRERO.Services.Interfaces.Engines.ResolvableVMwareHostedImage>();
        }
        
        public System.Collections.Generic.IReadOnlyList<MELRERO.Services.Interfaces.Engines.ResolvableVMwareHostedImage> HostedImages
        {
            get
            {
                return this._hostedImages;
            }
        }

        public int Port
        {
            get
            {
                return this._port;
            }
        }
        
        public string ServerName
        {
            get
            {
                return this._serverName;
            }
        }

        public byte[] GetCertificateThumbprint()
        {
            return this._certificateThumbprint;
        }
        
        /// <summary>
        /// Creates the engine server from the stored fields first, then adds each image to it,
        /// because the images are attached through a method rather than passed to the constructor.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer server;
            server = new MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareServer(this.Name, this._serverName, this._certificateThumbprint, this._port, this.Credential, this.ContainerCredential, this.ConnectionMethod, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
            // Images are added in array order, and each call builds a new engine image.
            Array.ForEach(this._hostedImages, delegate(ResolvableVMwareHostedImage image)
            {
                server.AddVirtualMachineToResolve(image.ToMachineResolverEntity());
            });
            return server;
        }
    }

    /// <summary>
    /// A workstation target; it keeps its own connection method because ResolvableEntity has no
    /// such field.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.calvavex.com/Services/Engines")]
    public sealed class ResolvableVMwareWorkstation : MELRERO.Services.Interfaces.Engines.ResolvableEntity
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        private readonly MELRERO.Data.Services.Machines.ConnectionMethod _connectionMethod;
        
        internal ResolvableVMwareWorkstation(MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstation entity) : 
                base(entity)
        {
            this._connectionMethod = entity.ConnectionMethod;
        }
        
        /// <summary>
        /// Rebuilds the engine workstation from the name, connection method, credential and
        /// extended properties.
        /// </summary>
        public override MELRERO.Engines.MachineResolver.ResolvableEntity ToMachineResolverEntity()
        {
            return new MELRERO.Engines.MachineResolver.VMware.ResolvableVMwareWorkstation(this.Name, this._connectionMethod, this.Credential, MELRERO.Services.Interfaces.Engines.ExtendedProperty.ToPropertyBag(this.ExtendedProperties));
        }
    }
}
