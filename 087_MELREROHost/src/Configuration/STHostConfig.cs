/*
 * Defines the st/host configuration section: a shutdownTimeout attribute and a default collection
 * of component elements keyed by name, each naming an assembly file, a type and an optional
 * priority. ComponentManager.LoadFromConfiguration reads the components and creates one instance
 * per element.
 */
namespace MELRERO.Host.Configuration
{
    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using MELRERO.Core;

    public sealed class STHostSection : ConfigurationSection
    {
        /// <summary>
        /// Defaults to 15 seconds; the validator accepts anything from zero up to uint.MaxValue - 1
        /// milliseconds.
        /// </summary>
        static readonly ConfigurationProperty _propShutdownTimeout = new ConfigurationProperty("shutdownTimeout", typeof(TimeSpan), TimeSpan.FromSeconds(15.0), null, new TimeSpanValidator(TimeSpan.Zero, TimeSpan.FromMilliseconds(uint.MaxValue - 1)), ConfigurationPropertyOptions.None);

        /// <summary>
        /// IsDefaultCollection lets component elements sit directly inside the section, with no
        /// wrapping components element.
        /// </summary>
        static readonly ConfigurationProperty _propComponents = new ConfigurationProperty("components", typeof(STComponentElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection);

        public TimeSpan ShutdownTimeout
        {
            get
            {
                return (TimeSpan)base[_propShutdownTimeout];
            }
        }

        public STComponentElementCollection Components
        {
            get
            {
                return (STComponentElementCollection)base[_propComponents];
            }
        }

        /// <summary>
        /// A new collection is built on each read, holding the same static property objects.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return new ConfigurationPropertyCollection
                       {
                           _propShutdownTimeout,
                           _propComponents
                       };
            }
        }
    }

    public sealed class STComponentElement : ConfigurationElement
    {
        /// <summary>
        /// Required, and serves as the collection key; the StringValidator rejects an empty name.
        /// </summary>
        static readonly ConfigurationProperty _propName = new ConfigurationProperty("name", typeof(string), null, null, new StringValidator(1), ConfigurationPropertyOptions.IsRequired | ConfigurationPropertyOptions.IsKey);

        static readonly ConfigurationProperty _propAssemblyFile = new ConfigurationProperty("assemblyFile", typeof(string), null, null, new StringValidator(1), ConfigurationPropertyOptions.IsRequired);

        static readonly ConfigurationProperty _propTypeName = new ConfigurationProperty("typeName", typeof(string), null, null, new StringValidator(1), ConfigurationPropertyOptions.IsRequired);

        /// <summary>
        /// Optional; -1 is both the default and the lowest accepted value. ComponentManager starts
        /// -1 components last and stops them first, in parallel.
        /// </summary>
        static readonly ConfigurationProperty _propPriority = new ConfigurationProperty("priority", typeof(int), -1, null, new IntegerValidator(-1, int.MaxValue), ConfigurationPropertyOptions.None);

        public string Name
        {
            get
            {
                return (string)base[_propName];
            }
        }

        public string AssemblyFile
        {
            get
            {
                return (string)base[_propAssemblyFile];
            }
        }

        public string TypeName
        {
            get
            {
                return (string)base[_propTypeName];
            }
        }

        public int Priority
        {
            get
            {
                return (int)base[_propPriority];
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return new ConfigurationPropertyCollection
                       {
                           _propName,
                           _propAssemblyFile,
                           _propTypeName,
                           _propPriority
                       };
            }
        }
    }

    /// <summary>
    /// Map of STComponentElement read from component elements and keyed by Name.
    /// </summary>
    [ConfigurationCollection(typeof(STComponentElement))]
    public sealed class STComponentElementCollection : ConfigurationElementCollection
    {
        public STComponentElement this[int index]
        {
            get
            {
                return (STComponentElement)BaseGet(index);
            }
        }

        /// <summary>
        /// Hides the base string indexer so that it returns the typed element; BaseGet returns null
        /// for an unknown name.
        /// </summary>
        public new STComponentElement this[string name]
        {
            get
            {
                return (STComponentElement)BaseGet(name);
            }
        }

        /// <summary>
        /// Has no attributes of its own, only child elements.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return new ConfigurationPropertyCollection();
            }
        }

        /// <summary>
        /// BasicMap: elements are listed directly and identified by key, without add, remove or
        /// clear directives.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new STComponentElement();
        }

        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "Respecting the pattern.")]
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the element's name, which is what the string indexer looks up.
            Argument.NotNull(element, nameof(element));

            return ((STComponentElement)element).Name;
        }

        protected override string ElementName
        {
            get
            {
                return "component";
            }
        }
    }
}
