/*
 * Defines a configuration element with two attributes: eventDigestInterval, a required TimeSpan
 * with a default of five minutes, and suppressedEndOfLifeMessageIds, an optional comma-separated
 * string. The property descriptors are static and shared by every instance, and the Properties
 * override hands both to the configuration system, which stores values keyed by these descriptors.
 */
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class TaskbarNotificationElement : ConfigurationElement
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "It is not possible to initialize all of these static fields inline because some of them have to refer to each other and still need to be read-only.")]
        private static readonly ConfigurationProperty _eventDigestInterval = new ConfigurationProperty("eventDigestInterval", typeof(TimeSpan), TimeSpan.FromMinutes(5), null, null, ConfigurationPropertyOptions.IsRequired);

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "It is not possible to initialize all of these static fields inline because some of them have to refer to each other and still need to be read-only.")]
        private static readonly ConfigurationProperty _suppressedEndOfLifeMessageIds = new ConfigurationProperty("suppressedEndOfLifeMessageIds", typeof(string), null, null, null, ConfigurationPropertyOptions.None);

        internal TimeSpan EventDigestInterval
        {
            get
            {
                return (TimeSpan) base[_eventDigestInterval];
            }
            set
            {
                this[_eventDigestInterval] = value;
            }
        }

        internal CommaDelimitedStringCollection SuppressedEndOfLifeMessageIds
        {
            get
            {
                var collectionConverter = new CommaDelimitedStringCollectionConverter();
                // Each read parses the stored string into a new CommaDelimitedStringCollection, so
                // changes to the returned collection stay out of the element until it is assigned
                // back through the setter. For example, a stored value of a,b gives a collection
                // with two entries.
                return (CommaDelimitedStringCollection)collectionConverter.ConvertFrom(null, CultureInfo.InvariantCulture, base[_suppressedEndOfLifeMessageIds]);
            }
            set
            {
                // A null assignment is ignored and the stored string stays as it was; otherwise
                // ToString joins the entries with commas for storage.
                if (value != null)
                {
                    this[_suppressedEndOfLifeMessageIds] = value.ToString();
                }
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return new ConfigurationPropertyCollection
                {
                    _eventDigestInterval,
                    _suppressedEndOfLifeMessageIds,
                };
            }
        }
    }
}
