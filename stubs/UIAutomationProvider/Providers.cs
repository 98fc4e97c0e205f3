// Stand-in for UIAutomationProvider (System.Windows.Automation.Provider), which Mono lacks: the provider
// interfaces the product's controls implement and AutomationInteropProvider, with no client listening.
using System;

namespace System.Windows.Automation.Provider
{
    [Flags]
    public enum ProviderOptions { ClientSideProvider = 1, ServerSideProvider = 2, NonClientAreaProvider = 4, OverrideProvider = 8, ProviderOwnsSetFocus = 16, UseComThreading = 32 }

    public interface IRawElementProviderSimple
    {
        ProviderOptions ProviderOptions { get; }
        object GetPatternProvider(int patternId);
        object GetPropertyValue(int propertyId);
        IRawElementProviderSimple HostRawElementProvider { get; }
    }

    public interface IValueProvider { void SetValue(string value); string Value { get; } bool IsReadOnly { get; } }

    public interface IGridProvider { IRawElementProviderSimple GetItem(int row, int column); int RowCount { get; } int ColumnCount { get; } }

    public interface IGridItemProvider { int Row { get; } int Column { get; } int RowSpan { get; } int ColumnSpan { get; } IRawElementProviderSimple ContainingGrid { get; } }

    public interface ITableProvider : IGridProvider { IRawElementProviderSimple[] GetRowHeaders(); IRawElementProviderSimple[] GetColumnHeaders(); RowOrColumnMajor RowOrColumnMajor { get; } }

    public interface ISelectionProvider { IRawElementProviderSimple[] GetSelection(); bool CanSelectMultiple { get; } bool IsSelectionRequired { get; } }

    public interface ISelectionItemProvider { void Select(); void AddToSelection(); void RemoveFromSelection(); bool IsSelected { get; } IRawElementProviderSimple SelectionContainer { get; } }

    public interface IInvokeProvider { void Invoke(); }

    public interface IToggleProvider { void Toggle(); ToggleState ToggleState { get; } }

    public interface IExpandCollapseProvider { void Expand(); void Collapse(); ExpandCollapseState ExpandCollapseState { get; } }

    public interface IWindowProvider
    {
        void SetVisualState(WindowVisualState state);
        void Close();
        bool WaitForInputIdle(int milliseconds);
        bool Maximizable { get; }
        bool Minimizable { get; }
        bool IsModal { get; }
        WindowVisualState VisualState { get; }
        WindowInteractionState InteractionState { get; }
        bool IsTopmost { get; }
    }

    public static class AutomationInteropProvider
    {
        /// <summary>No UI Automation client runs under Mono.</summary>
        public static bool ClientsAreListening => false;
        /// <summary>
        /// HostProviderFromHandle always gives null, ReturnRawElementProvider always gives
        /// IntPtr.Zero and the Raise methods do nothing here, unlike UI Automation on Windows,
        /// which wraps the window handle in a host provider and marshals providers back to the
        /// caller.
        /// </summary>
        public static IRawElementProviderSimple HostProviderFromHandle(IntPtr hwnd) => null;
        public static void RaiseAutomationEvent(AutomationEvent eventId, IRawElementProviderSimple provider, AutomationEventArgs e) { }
        public static void RaiseAutomationPropertyChangedEvent(IRawElementProviderSimple element, AutomationPropertyChangedEventArgs e) { }
        public static IntPtr ReturnRawElementProvider(IntPtr hwnd, IntPtr wParam, IntPtr lParam, IRawElementProviderSimple el) => IntPtr.Zero;
    }
}
