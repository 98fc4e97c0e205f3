/*
 * User control with a single text box that fills it. It exposes the box's data bindings and an
 * enabled switch, so outside code can bind a string value and turn editing on or off.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

using EMConditions.Registry.Interfaces;

namespace EMConditions.Registry.Views
{
    public partial class RegSzView : XtraUserControl, IRegSzView
    {
        public RegSzView()
        {
            InitializeComponent();
        }

        #region IRegSzView Implementation

        public Control View => this;

        public ControlBindingsCollection StringEntryDataBindings => this.stringEntry.DataBindings;

        public bool EnabledState
        {
            set { this.stringEntry.Enabled = value; }
        }

        #endregion
    }
}
