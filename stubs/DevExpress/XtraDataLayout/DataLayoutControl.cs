// Stand-in for the DevExpress library (DevExpress.XtraDataLayout), written from the callers.
// The callers import the namespace only; the data layout control is a layout control whose items
// are made from the properties of a bound object.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace DevExpress.XtraDataLayout
{
    /// <summary>A layout control bound to a data source; it lays out one item per property of the current object.</summary>
    public class DataLayoutControl : LayoutControl
    {
        private object _dataSource;
        public object DataSource { get { return _dataSource; } set { _dataSource = value; DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler DataSourceChanged;
    }
}
