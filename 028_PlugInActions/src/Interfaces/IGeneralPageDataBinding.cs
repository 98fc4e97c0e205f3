/*
 * Binds a general page's description and notes fields through caller-supplied callbacks that
 * receive the Binding, the error provider data source and a validity flag.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;

namespace PlugInActions.Interfaces
{
    public interface  IGeneralPageDataBinding
    {
        void DataBindDescription(string errorText, Action<Binding> dataBinding, Action<IDXDataErrorInfo> setErrorProviderDataSource, Action<bool> valid);
        void DataBindNotes(string errorText, Action<Binding> dataBinding, Action<IDXDataErrorInfo> setErrorProviderDataSource, Action<bool> valid);
    }
}
