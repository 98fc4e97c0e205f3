// Stand-in for UIAutomationTypes (System.Windows.Automation), which Mono lacks: the identifiers, event
// arguments and enums that the product's automation providers name. No automation client runs here.
using System;

namespace System.Windows.Automation
{
    public class AutomationIdentifier : IComparable
    {
        internal AutomationIdentifier(int id, string programmaticName) { Id = id; ProgrammaticName = programmaticName; }
        public int Id { get; }
        public string ProgrammaticName { get; }
        public int CompareTo(object obj) => Id.CompareTo(((AutomationIdentifier)obj).Id);
    }

    public class AutomationProperty : AutomationIdentifier { internal AutomationProperty(int id, string name) : base(id, name) { } }
    public class AutomationPattern : AutomationIdentifier { internal AutomationPattern(int id, string name) : base(id, name) { } }
    public class AutomationEvent : AutomationIdentifier { internal AutomationEvent(int id, string name) : base(id, name) { } }

    public class ControlType : AutomationIdentifier
    {
        /// <summary>
        /// LocalizedControlType is just the name lower-cased, with no spaces and in no other
        /// language, so RadioButton gives radiobutton, whereas UI Automation gives a phrase
        /// localized for the user interface culture, such as radio button.
        /// </summary>
        private ControlType(int id, string name) : base(id, "ControlType." + name) { LocalizedControlType = name.ToLowerInvariant(); }
        public string LocalizedControlType { get; }
        public static readonly ControlType Edit = new ControlType(50004, "Edit");
        public static readonly ControlType Hyperlink = new ControlType(50005, "Hyperlink");
        public static readonly ControlType Menu = new ControlType(50009, "Menu");
        public static readonly ControlType RadioButton = new ControlType(50013, "RadioButton");
        public static readonly ControlType Text = new ControlType(50020, "Text");
        public static readonly ControlType DataItem = new ControlType(50029, "DataItem");
        public static readonly ControlType Window = new ControlType(50032, "Window");
        public static readonly ControlType Table = new ControlType(50036, "Table");
    }

    public static class AutomationElementIdentifiers
    {
        private static AutomationProperty P(int id, string n) => new AutomationProperty(id, "AutomationElementIdentifiers." + n + "Property");
        public static readonly AutomationProperty BoundingRectangleProperty = P(30001, "BoundingRectangle");
        public static readonly AutomationProperty ControlTypeProperty = P(30003, "ControlType");
        public static readonly AutomationProperty LocalizedControlTypeProperty = P(30004, "LocalizedControlType");
        public static readonly AutomationProperty NameProperty = P(30005, "Name");
        public static readonly AutomationProperty HasKeyboardFocusProperty = P(30008, "HasKeyboardFocus");
        public static readonly AutomationProperty IsKeyboardFocusableProperty = P(30009, "IsKeyboardFocusable");
        public static readonly AutomationProperty IsEnabledProperty = P(30010, "IsEnabled");
        public static readonly AutomationProperty AutomationIdProperty = P(30011, "AutomationId");
        public static readonly AutomationProperty ClassNameProperty = P(30012, "ClassName");
        public static readonly AutomationProperty IsControlElementProperty = P(30016, "IsControlElement");
        public static readonly AutomationProperty IsContentElementProperty = P(30017, "IsContentElement");
        public static readonly AutomationProperty LabeledByProperty = P(30018, "LabeledBy");
        public static readonly AutomationProperty IsPasswordProperty = P(30019, "IsPassword");
        public static readonly AutomationProperty IsExpandCollapsePatternAvailableProperty = P(30028, "IsExpandCollapsePatternAvailable");
        public static readonly AutomationProperty IsGridPatternAvailableProperty = P(30030, "IsGridPatternAvailable");
        public static readonly AutomationProperty IsInvokePatternAvailableProperty = P(30031, "IsInvokePatternAvailable");
        public static readonly AutomationProperty IsSelectionPatternAvailableProperty = P(30037, "IsSelectionPatternAvailable");
        public static readonly AutomationProperty IsTablePatternAvailableProperty = P(30038, "IsTablePatternAvailable");
        public static readonly AutomationProperty IsValuePatternAvailableProperty = P(30043, "IsValuePatternAvailable");
    }

    public static class InvokePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10000, "InvokePatternIdentifiers.Pattern");
        public static readonly AutomationEvent InvokedEvent = new AutomationEvent(20009, "InvokePatternIdentifiers.InvokedEvent");
    }

    public static class SelectionPatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10001, "SelectionPatternIdentifiers.Pattern");
    }

    public static class ValuePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10002, "ValuePatternIdentifiers.Pattern");
        public static readonly AutomationProperty ValueProperty = new AutomationProperty(30045, "ValuePatternIdentifiers.ValueProperty");
    }

    public static class ExpandCollapsePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10005, "ExpandCollapsePatternIdentifiers.Pattern");
        public static readonly AutomationProperty ExpandCollapseStateProperty = new AutomationProperty(30070, "ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty");
    }

    public static class GridPatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10006, "GridPatternIdentifiers.Pattern");
    }

    public static class WindowPatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10009, "WindowPatternIdentifiers.Pattern");
        public static readonly AutomationEvent WindowOpenedEvent = new AutomationEvent(20016, "WindowPatternIdentifiers.WindowOpenedProperty");
    }

    public static class SelectionItemPatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10010, "SelectionItemPatternIdentifiers.Pattern");
        public static readonly AutomationProperty IsSelectedProperty = new AutomationProperty(30079, "SelectionItemPatternIdentifiers.IsSelectedProperty");
        public static readonly AutomationEvent ElementAddedToSelectionEvent = new AutomationEvent(20010, "SelectionItemPatternIdentifiers.ElementAddedToSelectionEvent");
        public static readonly AutomationEvent ElementRemovedFromSelectionEvent = new AutomationEvent(20011, "SelectionItemPatternIdentifiers.ElementRemovedFromSelectionEvent");
        public static readonly AutomationEvent ElementSelectedEvent = new AutomationEvent(20012, "SelectionItemPatternIdentifiers.ElementSelectedEvent");
    }

    public static class TablePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10012, "TablePatternIdentifiers.Pattern");
    }

    public static class TogglePatternIdentifiers
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern(10015, "TogglePatternIdentifiers.Pattern");
    }

    public class AutomationEventArgs : EventArgs
    {
        public AutomationEventArgs(AutomationEvent eventId) { EventId = eventId; }
        public AutomationEvent EventId { get; }
    }

    public sealed class AutomationPropertyChangedEventArgs : AutomationEventArgs
    {
        /// <summary>
        /// The base is given a null event id, so EventId is null on these arguments, unlike UI
        /// Automation, which sets it to the automation-property-changed event.
        /// </summary>
        public AutomationPropertyChangedEventArgs(AutomationProperty property, object oldValue, object newValue) : base(null)
        {
            Property = property; OldValue = oldValue; NewValue = newValue;
        }
        public AutomationProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class ElementNotEnabledException : InvalidOperationException
    {
        public ElementNotEnabledException() { }
        public ElementNotEnabledException(string message) : base(message) { }
    }

    public enum WindowVisualState { Normal, Maximized, Minimized }
    public enum WindowInteractionState { Running, Closing, ReadyForUserInteraction, BlockedByModalWindow, NotResponding }
    public enum RowOrColumnMajor { RowMajor, ColumnMajor, Indeterminate }
    public enum ToggleState { Off, On, Indeterminate }
    public enum ExpandCollapseState { Collapsed, Expanded, PartiallyExpanded, LeafNode }
}
