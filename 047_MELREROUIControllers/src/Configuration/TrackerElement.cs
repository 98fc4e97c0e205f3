/*
 * Persists display settings as attributes of a System.Configuration element: whether done, failed
 * and in-progress entries are shown, a visible-day window with its checkbox state, a refresh
 * interval and the last viewed deployment id. Each internal property reads or writes through the
 * element's indexer using one of the static ConfigurationProperty descriptors, whose defaults
 * apply when an attribute is absent.
 */
using System;
using System.Configuration;
using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.UI.Controllers.Configuration
{
	public sealed class TrackerElement : ConfigurationElement
	{
		internal int LastViewedDeploymentId
		{
			// The unboxing cast matches the int type declared in the descriptor; the other
			// accessors follow the same pattern with their own types.
			get { return (int)this[_lastViewedDeploymentId]; }
			set { this[_lastViewedDeploymentId] = value; }
		}

		internal bool ShowDone
		{
			get { return (bool)this[_showDone]; }
			set { this[_showDone] = value; }
		}

		internal bool ShowFailed
		{
			get { return (bool)this[_showFailed]; }
			set { this[_showFailed] = value; }
		}

		internal bool ShowInProgress
		{
			get { return (bool)this[_showInProgress]; }
			set { this[_showInProgress] = value; }
		}

		internal TimeSpan UpdateInterval
		{
			get { return (TimeSpan)this[_updateInterval]; }
			set { this[_updateInterval] = value; }
		}

		internal bool ViewByDaysChecked
		{
			get { return (bool)this[_viewByDaysChecked]; }
			set { this[_viewByDaysChecked] = value; }
		}

		internal int VisibleDays
		{
			get { return (int)this[_visibleDays]; }
			set { this[_visibleDays] = value; }
		}

		protected override ConfigurationPropertyCollection Properties
		{
			get
			{
				// A new collection is built on every access, and each descriptor used by the
				// accessors is listed so the configuration system knows about its attribute.
				return new ConfigurationPropertyCollection
				{
					_showDone,
					_showFailed,
					_showInProgress,
					_updateInterval,
					_visibleDays,
					_viewByDaysChecked,
					_lastViewedDeploymentId
				};
			}
		}

		/// <summary>
		/// Defaults to -1 when no attribute is stored.
		/// </summary>
		static readonly ConfigurationProperty _lastViewedDeploymentId =
			new ConfigurationProperty("lastViewedDeploymentId", typeof(int), -1);

		static readonly ConfigurationProperty _showDone = new ConfigurationProperty("showDone", typeof(bool), true);
		static readonly ConfigurationProperty _showFailed = new ConfigurationProperty("showFailed", typeof(bool), true);

		static readonly ConfigurationProperty _showInProgress =
			new ConfigurationProperty("showInProgress", typeof(bool), true);

		/// <summary>
		/// Refreshes default to every 30 seconds.
		/// </summary>
		static readonly ConfigurationProperty _updateInterval =
			new ConfigurationProperty("updateInterval", typeof(TimeSpan), TimeSpan.FromSeconds(30));

		/// <summary>
		/// The stored attribute name "visibleDaysChecked" differs from the ViewByDaysChecked
		/// property, so renaming it would stop existing saved values from being read.
		/// </summary>
		static readonly ConfigurationProperty _viewByDaysChecked =
			new ConfigurationProperty("visibleDaysChecked", typeof(bool), false);

		static readonly ConfigurationProperty _visibleDays = new ConfigurationProperty("visibleDays", typeof(int), 7);
	}
}
