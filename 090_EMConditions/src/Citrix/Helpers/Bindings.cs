using System;

using DevExpress.XtraEditors;

using UEM;

namespace EMConditions.Citrix.Helpers
{
    /// <summary>
    /// Binds the condition's stored action properties to editor controls, in both directions.
    /// Dispose holds nothing to release.
    /// </summary>
    class Bindings : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Method to bind CheckEdit Control for the  CitrixVDisk Condtion MMC Dialog
        /// </summary>
        /// <param name="name"> Name of the property</param>
        /// <param name="action"> Action which would contain all the parameter values associated alonf with tab 'vDisk Mode'</param>
        /// <param name="isvDiskCheckEdit"> User control for showing to set vDisk in Use</param>
        public void BindCheckEditControl(string name, UEM.Action action, DevExpress.XtraEditors.CheckEdit isvDiskCheckEdit)
        {
            // The property is created with "False" as its default, so a new condition starts
            // unchecked. Only the exact string "True" reads back as checked.
            ActionProperty valueProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, name, false.ToString(), "Boolean");
            // The handler is attached before the initial value is set, so setting EditValue below
            // also writes the normalised "True" or "False" back to the property.
            isvDiskCheckEdit.EditValueChanged += delegate(Object sender, EventArgs e)
            {
                valueProperty.Value = isvDiskCheckEdit.EditValue.ToString();
            };
            if (valueProperty.Value == true.ToString())
            {
                isvDiskCheckEdit.EditValue = true;
            }
            else
            {
                isvDiskCheckEdit.EditValue = false;
            }
        }

        /// <summary>
        /// method to bind combo control
        /// </summary>
        /// <param name="name">name of the combo</param>
        /// <param name="action">action which containe all the parameters associated with the condition</param>
        /// <param name="combo">object of combo control</param>
        /// <param name="defaultValue">set the default value for the combo</param>
        public void BindComboControl(string name, UEM.Action action, DevExpress.XtraEditors.ComboBoxEdit combo, string defaultValue)
        {
            // The default is stored only when the property does not exist yet. An existing value
            // wins, even if it is not in the combo's list.
            ActionProperty operatorProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, name, defaultValue);
            // Subscribing before the assignment means the initial load writes the same value back.
            // Each call adds another handler, so a combo must be bound only once.
            combo.EditValueChanged += delegate(Object sender, EventArgs e)
            {
                operatorProperty.Value = combo.EditValue.ToString();
            };
            combo.EditValue = operatorProperty.Value;
        }

        /// <summary>
        /// method to bind radio button group
        /// </summary>
        /// <param name="name">name of the property</param>
        /// <param name="action">action which containe all the parameters associated with the condition</param>
        /// <param name="vDiskType">object of radio group control</param>
        public void BindRadioButtonGroup(string name, UEM.Action action, DevExpress.XtraEditors.RadioGroup vDiskType)
        {
            // The default is "0", which matches none of the radio items ("any", "standard",
            // "private"), so a new condition shows no selection.
            ActionProperty valueProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, name, "0", "string");
            vDiskType.EditValueChanged += delegate(Object sender, EventArgs e)
            {
                valueProperty.Value = vDiskType.EditValue.ToString();
            };
            vDiskType.EditValue = valueProperty.Value;
        }

        /// <summary>
        /// Method to bind String Control
        /// </summary>
        /// <param name="name"> Name of the string</param>
        /// <param name="action"> Action which which would have the associated parameters with this condition</param>
        /// <param name="valueTextEdit"> User Control to bind with the string</param>
        public void BindStringControl(string name, UEM.Action action, DevExpress.XtraEditors.TextEdit valueTextEdit)
        {
            var operatorProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, name);

            // The text is set before the binding is added, so the control shows the stored value
            // even if the binding's first push is delayed.
            valueTextEdit.Text = operatorProperty.Value;
            // Clearing stops a second Text binding from throwing when the same control is bound
            // again.
            valueTextEdit.DataBindings.Clear();
            // OnPropertyChanged writes each keystroke to the property, not only when focus leaves
            // the control.
            valueTextEdit.DataBindings.Add("Text", operatorProperty, "Value", false, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
