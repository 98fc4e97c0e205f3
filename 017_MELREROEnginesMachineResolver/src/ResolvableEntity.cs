using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver.Properties;
using System.Threading.Tasks;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// This class represents a resolvable entity, and is also used to
    /// represent an enumeration container, i.e. domain, workgroup,
    /// entire network and address range.
    /// </summary>
    public abstract class ResolvableEntity
    {
        private readonly Credential _credential;
        private readonly PropertyBag _extendedProperties;
        private readonly string _name;

        protected ResolvableEntity(string name, Credential credential, PropertyBag extendedProperties)
        {
            // Every entity needs a name, and an empty name is rejected here.
            Argument.NotNullOrEmpty(name, nameof(name), Resources.EntityNameMustBeSpecified);

            _name = name;
            _credential = credential;
            // A missing bag is replaced with an empty one, so ExtendedProperties is never null.
            _extendedProperties = extendedProperties ?? new PropertyBag();
        }

        /// <summary>
        /// Gets the credential used when attempting to resolve
        /// child entities of this resolvable.
        /// </summary>
        public Credential Credential
        {
            get { return _credential; }
        }

        /// <summary>
        /// Gets the extended properties container.
        /// </summary>
        public PropertyBag ExtendedProperties
        {
            get { return _extendedProperties; }
        }

        /// <summary>
        /// The machine name or DNS name of the container.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Resolving one entity may depend on the resolver's state and on the excluder passed in.
        /// </summary>
        public abstract Task ResolveAsync(Resolver resolver, IExcluder excluder);
    }

    /// <summary>
    /// Represents a resolvable thta encapsulates container-level
    /// properties, like domain, workgroup and connection method.
    /// </summary>
    public abstract class ContainerResolvableEntity : ResolvableEntity
    {
        private readonly ConnectionMethod _connectionMethod;
        private readonly Credential _containerCredential;

        protected ContainerResolvableEntity(string name,
            Credential credential,
            Credential containerCredential,
            ConnectionMethod connectionMethod,
            PropertyBag extendedProperties)
            : base(name, credential, extendedProperties)
        {
            // The container credential may be null, as it is for address ranges, for the entire
            // network, and for domains that network enumeration finds.
            _containerCredential = containerCredential;
            _connectionMethod = connectionMethod;
        }

        /// <summary>
        /// The approach used to establish a session with resolved entities
        /// that require connection to determine type information.
        /// </summary>
        public ConnectionMethod ConnectionMethod
        {
            get { return _connectionMethod; }
        }

        /// <summary>
        /// The credentials used when performing operations on a domain
        /// or workgroup itself, i.e. not for entities that are found in the
        /// domain.
        /// </summary>
        public Credential ContainerCredential
        {
            get { return _containerCredential; }
        }
    }
}
