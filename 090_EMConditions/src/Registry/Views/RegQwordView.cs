/*
 * User control for entering a QWORD value. It has a masked text box above a radio group that picks
 * the number base, plus a DevExpress error provider. It exposes the controls' binding collections,
 * the mask, the error source and the enabled state. Outside code can use them to attach bindings
 * such as QwordBinding, switch masks when the base changes, and show validation errors from the
 * bound model.
 */
using EMConditions.Registry.Interfaces;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace EMConditions.Registry.Views
{
    public partial class RegQwordView : XtraUserControl, IRegQwordView 
    {
        public RegQwordView()
        {
            InitializeComponent();
        }

        #region BaseRadioGroup [IRegQwordView] Implementation
        /// <summary>
        /// Forwards subscriptions to the radio group's EditValueChanging, which is raised before
        /// the selected base changes, so handlers still see the old base.
        /// </summary>
        public event ChangingEventHandler BaseRadioGroupEditValueChanging
        {
            add
            {
                this.baseRadioGroup.EditValueChanging += value;
            }
            remove
            {
                this.baseRadioGroup.EditValueChanging -= value;
            }
        }

        public System.Windows.Forms.Control View => this;

        /// <summary>
        /// Adds one item for each BaseTypes value except None, using the enum value as the item
        /// value and its caption as the text. Calling it a second time would add duplicate items.
        /// </summary>
        public void AddRadioGroupItems()
        {
            this.baseRadioGroup.Properties.Items.BeginUpdate();

            foreach (Helpers.BaseTypes value in System.Enum.GetValues(typeof(Helpers.BaseTypes)))
            {
                if (!value.Equals(Helpers.BaseTypes.None))
                {
                    this.baseRadioGroup.Properties.Items.Add(new RadioGroupItem(value, Helpers.BaseRadioGroupItems.Description(value)));
                }
            }

            this.baseRadioGroup.Properties.Items.EndUpdate();
        }

        public MaskProperties Mask 
        {
            set 
            {
                this.qwordEntry.Properties.Mask.BeginUpdate();
                // Assign copies the given settings, such as those from QwordEditorProperties, into
                // the editor's own mask inside a single update.
                this.qwordEntry.Properties.Mask.Assign(value);
                this.qwordEntry.Properties.Mask.EndUpdate();
            }
        }

        public System.Windows.Forms.ControlBindingsCollection QwordEntryDataBindings => this.qwordEntry.DataBindings;

        public System.Windows.Forms.ControlBindingsCollection BaseRadioGroupDataBindings => this.baseRadioGroup.DataBindings;

        
        public object ErrorProviderDataBinding 
        {
            set 
            {
                // The provider reads errors from this source; for a RegistryValueConfiguration,
                // that means its IDXDataErrorInfo methods.
                this.qwordErrorProvider.DataSource = value;
            }
        }

        public bool EnabledState
        {
            set
            {
                this.qwordEntry.Enabled = value;
                this.baseRadioGroup.Enabled = value;
            }
        }
        #endregion
    }
}
