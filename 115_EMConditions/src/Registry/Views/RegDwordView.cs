/*
 * Builds the DWORD editor: a text box for the number above a radio group that picks the base the
 * number is shown in. A caller fills the group with AddRadioGroupItems, sets the Mask for the
 * chosen base, binds both controls through the exposed binding collections and hands the bound
 * object to the error provider. Handlers subscribed through BaseRadioGroupEditValueChanging see a
 * base change before it is applied.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using EMConditions.Registry.Interfaces;

namespace EMConditions.Registry.Views
{
    /// <summary>
    /// Editor of a DWORD value: the number, and whether it is entered in hexadecimal or decimal.
    /// </summary>
    public class RegDwordView : XtraUserControl, IRegDwordView
    {
        private readonly TextEdit dwordEntry;
        private readonly RadioGroup baseRadioGroup;
        private readonly DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dwordErrorProvider;

        public RegDwordView()
        {
            SuspendLayout();
            Name = "RegDwordView";
            Size = new Size(311, 81);
            dwordEntry = new TextEdit { Name = "dwordEntry", Location = new Point(0, 0), Size = new Size(311, 24) };
            baseRadioGroup = new RadioGroup { Name = "baseRadioGroup", Location = new Point(0, 31), Size = new Size(311, 50) };
            // The provider is given this control as its container, so it can mark the entry with
            // errors that its data source reports.
            dwordErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this);
            Controls.Add(dwordEntry);
            Controls.Add(baseRadioGroup);
            ResumeLayout(false);
        }

        /// <summary>
        /// Subscribing here attaches the handler to the radio group itself, so it runs before the
        /// group's value changes and can cancel the switch through the event arguments.
        /// </summary>
        public event ChangingEventHandler BaseRadioGroupEditValueChanging
        {
            add { baseRadioGroup.EditValueChanging += value; }
            remove { baseRadioGroup.EditValueChanging -= value; }
        }

        public Control View => this;

        public void AddRadioGroupItems()
        {
            baseRadioGroup.Properties.Items.BeginUpdate();
            // Each enum member except None becomes one item whose value is the member itself, so a
            // binding to the group's value gets the enum. Items are appended, not replaced, so a
            // second call lists every base again.
            foreach (Helpers.BaseTypes value in System.Enum.GetValues(typeof(Helpers.BaseTypes)))
            {
                if (!value.Equals(Helpers.BaseTypes.None))
                {
                    baseRadioGroup.Properties.Items.Add(new RadioGroupItem(value, Helpers.BaseRadioGroupItems.Description(value)));
                }
            }

            baseRadioGroup.Properties.Items.EndUpdate();
        }

        public MaskProperties Mask
        {
            set
            {
                // The settings of the given mask are taken over between BeginUpdate and EndUpdate,
                // so the editor applies them together rather than one setting at a time.
                dwordEntry.Properties.Mask.BeginUpdate();
                dwordEntry.Properties.Mask.Assign(value);
                dwordEntry.Properties.Mask.EndUpdate();
            }
        }

        public ControlBindingsCollection DwordEntryDataBindings => dwordEntry.DataBindings;

        public ControlBindingsCollection BaseRadioGroupDataBindings => baseRadioGroup.DataBindings;

        public object ErrorProviderDataBinding
        {
            set { dwordErrorProvider.DataSource = value; }
        }

        public bool EnabledState
        {
            set
            {
                dwordEntry.Enabled = value;
                baseRadioGroup.Enabled = value;
            }
        }
    }
}
