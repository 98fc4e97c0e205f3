/*
 * Defines the configuration section the UI settings are loaded from, made of five child elements:
 * console, viewOptions, taskbarNotification, trackerOptions and navigatorOptions. Each child is
 * described by a static ConfigurationProperty and reached through an internal typed accessor that
 * casts the base indexer's value.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    using System;
    using System.Configuration;

    public sealed class STUISection : ConfigurationSection
    {
        /// <summary>
        /// The first argument of each ConfigurationProperty is the element name in the stored
        /// configuration, so renaming it stops existing settings from being found under the new
        /// name.
        /// </summary>
        private static readonly ConfigurationProperty _console = new ConfigurationProperty("console", typeof(ConsoleElement), new ConsoleElement(), ConfigurationPropertyOptions.None);
        private static readonly ConfigurationProperty _navigatorOptions = new ConfigurationProperty("navigatorOptions", typeof(NavigatorConfigurationElement), new NavigatorConfigurationElement(), ConfigurationPropertyOptions.None);
        private static readonly ConfigurationProperty _taskbarNotificationElement = new ConfigurationProperty("taskbarNotification", typeof(TaskbarNotificationElement), new TaskbarNotificationElement(), ConfigurationPropertyOptions.None);
        private static readonly ConfigurationProperty _trackerOptions = new ConfigurationProperty("trackerOptions", typeof(TrackerElement), new TrackerElement(), ConfigurationPropertyOptions.None);
        private static readonly ConfigurationProperty _viewOptions = new ConfigurationProperty("viewOptions", typeof(ViewOptionsElement), new ViewOptionsElement(), ConfigurationPropertyOptions.None);

        internal ConsoleElement Console
        {
            get { return (ConsoleElement)base[_console]; }
        }

        internal NavigatorConfigurationElement NavigatorOptions
        {
            get { return (NavigatorConfigurationElement)base[_navigatorOptions]; }
        }

        internal TaskbarNotificationElement TaskbarNotification
        {
            get { return (TaskbarNotificationElement)base[_taskbarNotificationElement]; }
        }

        internal TrackerElement TrackerOptions
        {
            get { return (TrackerElement)base[_trackerOptions]; }
        }

        internal ViewOptionsElement ViewOptions
        {
            get { return (ViewOptionsElement)base[_viewOptions]; }
        }

        protected override global::System.Configuration.ConfigurationPropertyCollection Properties
        {
            get
            {
                // A new collection is built on every call; each of the five properties has to
                // appear here for the base class to read or write the matching element.
                return new ConfigurationPropertyCollection
                {
                    _console,
                    _viewOptions,
                    _taskbarNotificationElement,
                    _trackerOptions,
                    _navigatorOptions,
                };
            }
        }
    }
}
