using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Common.Auditing;
using DevExpress.XtraEditors;

namespace AMConsole.Views
{
    /// <summary>
    /// The event selection page of the auditing settings: every application-control event that
    /// can be raised, each with a check box. An event is checked when the configuration raises it
    /// (Configuration.EventsToRaise); checking or clearing it adds or removes it there.
    /// </summary>
    public class AMConfigurationSettingsEventSelectionView : XtraUserControl
    {
        private readonly CheckedListBox eventList = new CheckedListBox();
        private readonly List<EventDefinition> definitions;
        private Configuration auditingSettings;
        private bool filling;

        public AMConfigurationSettingsEventSelectionView(EventDefinitionDictionary eventDefinitions)
        {
            definitions = eventDefinitions == null
                ? new List<EventDefinition>()
                : eventDefinitions.OrderBy(d => d.EventID).ToList();

            eventList.Dock = DockStyle.Fill;
            eventList.CheckOnClick = true;
            eventList.IntegralHeight = false;
            eventList.ItemCheck += EventListItemCheck;
            Controls.Add(eventList);
        }

        /// <summary>
        /// The auditing configuration edited here; the list is filled again whenever it is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Configuration AuditingSettings
        {
            get { return auditingSettings; }
            set
            {
                auditingSettings = value;
                FillList();
            }
        }

        private void FillList()
        {
            filling = true;
            try
            {
                eventList.BeginUpdate();
                eventList.Items.Clear();
                foreach (EventDefinition definition in definitions)
                {
                    bool raised = auditingSettings != null && auditingSettings.EventsToRaise.Exists(definition.EventID);
                    eventList.Items.Add(new EventItem(definition), raised);
                }
                eventList.EndUpdate();
            }
            finally
            {
                filling = false;
            }
        }

        private void EventListItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (filling || auditingSettings == null)
            {
                return;
            }

            int eventId = ((EventItem)eventList.Items[e.Index]).Definition.EventID;
            EventIdentifierDictionary eventsToRaise = auditingSettings.EventsToRaise;
            if (e.NewValue == CheckState.Checked)
            {
                if (!eventsToRaise.Exists(eventId))
                {
                    eventsToRaise.New(eventId);
                }
            }
            else if (eventsToRaise.Exists(eventId))
            {
                eventsToRaise.Remove(eventId);
            }
        }

        /// <summary>A list entry showing an event by its id and name.</summary>
        private sealed class EventItem
        {
            public EventItem(EventDefinition definition)
            {
                Definition = definition;
            }

            public EventDefinition Definition { get; }

            public override string ToString()
            {
                return Definition.EventID.ToString(CultureInfo.InvariantCulture) + "  " + Definition.SymbolicName;
            }
        }
    }
}
