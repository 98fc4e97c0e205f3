using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.Registry.Helpers;

namespace EMConditions.Registry.Interfaces
{
    /// <summary>
    /// The registry key condition page: hive, sub key and the key test.
    /// </summary>
    public interface IRegistryKeyView
    {
        UserControl View { get; }

        CheckEdit IsCached { get; }

        event EventHandler BrowseRegistryButtonClickEvent;

        void AddMainKeyItems(MainKeyDropDownData[] items);

        void AddConditionItems(KeyComparisonDropDownData[] items);

        ControlBindingsCollection MainKeyDataBindings { get; }

        ControlBindingsCollection SubKeyDataBindings { get; }

        ControlBindingsCollection ConditionDataBindings { get; }
    }

    /// <summary>
    /// The registry value condition page: hive, sub key, value name and type, the value test and
    /// a panel holding the editor of the chosen value type.
    /// </summary>
    public interface IRegistryValueView
    {
        UserControl View { get; }

        CheckEdit IsCached { get; }

        event EventHandler BrowseRegistryButtonClickEvent;

        void AddMainKeyItems(MainKeyDropDownData[] items);

        void AddComparisonItems(ValueComparisonDropDownData[] items);

        void AddValueTypeItems(ValueTypeDropDownData[] items);

        /// <summary>
        /// Shows the given value editor in the value panel in place of the current one (which may
        /// be null) and returns the editor now shown.
        /// </summary>
        IRegValueType AddValuePanelView(IRegValueType valueView, IRegValueType currentValueView);

        ControlBindingsCollection MainKeyDataBindings { get; }

        ControlBindingsCollection SubKeyDataBindings { get; }

        ControlBindingsCollection ValueNameDataBindings { get; }

        ControlBindingsCollection ValueTypeDataBindings { get; }

        ControlBindingsCollection DefaultValueDataBinding { get; }

        ControlBindingsCollection ComparisonDataBinding { get; }

        object ErrorProviderDataBinding { set; }

        bool ValueEnabled { set; }

        bool ValueNameEnabled { set; }

        bool ValueTypeEnabled { set; }
    }
}
