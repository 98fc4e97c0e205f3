using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace EMConditions.Registry.Interfaces
{
    /// <summary>
    /// The string value editor (REG_SZ).
    /// </summary>
    public interface IRegSzView
    {
        Control View { get; }

        ControlBindingsCollection StringEntryDataBindings { get; }

        bool EnabledState { set; }
    }

    /// <summary>
    /// The expandable string value editor (REG_EXPAND_SZ).
    /// </summary>
    public interface IRegExpandSzView
    {
        Control View { get; }

        ControlBindingsCollection ExpandStringEntryDataBindings { get; }

        bool EnabledState { set; }
    }

    /// <summary>
    /// The multi-string value editor (REG_MULTI_SZ).
    /// </summary>
    public interface IRegMultiSzView
    {
        Control View { get; }

        ControlBindingsCollection MultiStringDataBindings { get; }

        bool EnabledState { set; }
    }

    /// <summary>
    /// The binary value editor (REG_BINARY).
    /// </summary>
    public interface IRegBinaryView
    {
        Control View { get; }

        BinEdit.DynamicByteProvider BinEditByteProvider { set; }

        bool EnabledState { set; }

        void Refresh();
    }

    /// <summary>
    /// The DWORD value editor, entered in hexadecimal or decimal.
    /// </summary>
    public interface IRegDwordView
    {
        Control View { get; }

        event ChangingEventHandler BaseRadioGroupEditValueChanging;

        void AddRadioGroupItems();

        MaskProperties Mask { set; }

        ControlBindingsCollection DwordEntryDataBindings { get; }

        ControlBindingsCollection BaseRadioGroupDataBindings { get; }

        object ErrorProviderDataBinding { set; }

        bool EnabledState { set; }
    }

    /// <summary>
    /// The QWORD value editor, entered in hexadecimal or decimal.
    /// </summary>
    public interface IRegQwordView
    {
        Control View { get; }

        event ChangingEventHandler BaseRadioGroupEditValueChanging;

        void AddRadioGroupItems();

        MaskProperties Mask { set; }

        ControlBindingsCollection QwordEntryDataBindings { get; }

        ControlBindingsCollection BaseRadioGroupDataBindings { get; }

        object ErrorProviderDataBinding { set; }

        bool EnabledState { set; }
    }
}
