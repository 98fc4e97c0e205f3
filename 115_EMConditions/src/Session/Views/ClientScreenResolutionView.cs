/*
 * Lays out the screen resolution page: an operator list, a start resolution and an end resolution.
 * Each resolution is chosen from a shared list or typed as a width and height. The code using the
 * view fills the lists with AddOperatorValue and AddResolutionDefaultsValue and hears about
 * selections through the three EditValueChanged events. It can set the edit values and switch the
 * width and height boxes and the end rows with EnableXYEdits, EnableEndXYEdits and EnableOperand2.
 * Selection setters go through SelectItem, so a stored value picks the matching list object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;

namespace EMConditions.Session.Views
{
    /// <summary>
    /// Page of the screen resolution condition: an operator, the width and height (typed or taken
    /// from a list of resolutions), and for "Between" the end width and height likewise.
    /// </summary>
    public class ClientScreenResolutionView : XtraUserControl
    {
        private readonly LabelControl typeLabel;
        private readonly LabelControl descriptionLabel;
        private readonly ComboBoxEdit operatorCombo;
        private readonly ComboBoxEdit toDefaultResolution;
        private readonly TextEdit xResolution;
        private readonly TextEdit yResolution;
        private readonly LabelControl andLabel;
        private readonly ComboBoxEdit andDefaultResolution;
        private readonly TextEdit xEndResolution;
        private readonly TextEdit yEndResolution;
        private readonly CheckEdit isCached;

        public ClientScreenResolutionView()
        {
            SuspendLayout();
            Name = "ClientScreenResolutionView";
            Size = new Size(636, 340);

            typeLabel = ViewLayout.Title(this, "typeLabel");
            descriptionLabel = ViewLayout.Description(this, "descriptionLabel", 30);

            int top = 80;
            operatorCombo = Combo("operatorCombo");
            ViewLayout.Row(this, "Operator", operatorCombo, top);

            toDefaultResolution = Combo("toDefaultResolution");
            ViewLayout.Row(this, "Resolution", toDefaultResolution, top += ViewLayout.RowHeight);
            xResolution = new TextEdit { Name = "xResolution" };
            ViewLayout.Row(this, "Width", xResolution, top += ViewLayout.RowHeight);
            yResolution = new TextEdit { Name = "yResolution" };
            ViewLayout.Row(this, "Height", yResolution, top += ViewLayout.RowHeight);

            andDefaultResolution = Combo("andDefaultResolution");
            // The label of this row is kept so that EnableOperand2 can hide it along with the end
            // controls.
            andLabel = ViewLayout.Row(this, "and resolution", andDefaultResolution, top += ViewLayout.RowHeight);
            xEndResolution = new TextEdit { Name = "xEndResolution" };
            ViewLayout.Row(this, "Width", xEndResolution, top += ViewLayout.RowHeight);
            yEndResolution = new TextEdit { Name = "yEndResolution" };
            ViewLayout.Row(this, "Height", yEndResolution, top += ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            ViewLayout.Line(this, isCached, top + 2 * ViewLayout.RowHeight);

            // Starts with the end of the range hidden and its boxes disabled. It is called only
            // after all the end controls exist.
            EnableOperand2(true, false);
            ResumeLayout(false);
        }

        public string TypeLabel
        {
            set { typeLabel.Text = value; }
        }

        public string DescriptionLabel
        {
            set { descriptionLabel.Text = value; }
        }

        public TextEdit XResolution => xResolution;

        public TextEdit YResolution => yResolution;

        public TextEdit XEndResolution => xEndResolution;

        public TextEdit YEndResolution => yEndResolution;

        public CheckEdit IsCached => isCached;

        /// <summary>
        /// Adding a handler here attaches it to the operator combo itself; the two events below do
        /// the same for the two resolution lists.
        /// </summary>
        public event EventHandler ConditionEditValueChangedEvent
        {
            add { operatorCombo.EditValueChanged += value; }
            remove { operatorCombo.EditValueChanged -= value; }
        }

        public event EventHandler ToDefaultResolutionEditValueChangedEvent
        {
            add { toDefaultResolution.EditValueChanged += value; }
            remove { toDefaultResolution.EditValueChanged -= value; }
        }

        public event EventHandler AndDefaultResolutionEditValueChangedEvent
        {
            add { andDefaultResolution.EditValueChanged += value; }
            remove { andDefaultResolution.EditValueChanged -= value; }
        }

        public object OperatorEditValue
        {
            get { return operatorCombo.EditValue; }
            // Goes through SelectItem, so an equal value, or one with the same text, selects the
            // listed item. The two resolution setters below work the same way.
            set { SelectItem(operatorCombo, value); }
        }

        public object ToDefaultsResolutionEditValue
        {
            get { return toDefaultResolution.EditValue; }
            set { SelectItem(toDefaultResolution, value); }
        }

        public object AndDefaultsResolutionEditValue
        {
            get { return andDefaultResolution.EditValue; }
            set { SelectItem(andDefaultResolution, value); }
        }

        /// <summary>
        /// Width and height can be typed only while no listed resolution is chosen.
        /// </summary>
        public bool EnableXYEdits
        {
            set
            {
                xResolution.Enabled = value;
                yResolution.Enabled = value;
            }
        }

        public bool EnableEndXYEdits
        {
            set
            {
                xEndResolution.Enabled = value;
                yEndResolution.Enabled = value;
            }
        }

        public void AddOperatorValue(object value)
        {
            operatorCombo.Properties.Items.Add(value);
        }

        public void AddResolutionDefaultsValue(object value)
        {
            // The same object goes into both lists, so the start and end offer the same
            // resolutions, and a match found in one list is found in the other.
            toDefaultResolution.Properties.Items.Add(value);
            andDefaultResolution.Properties.Items.Add(value);
        }

        /// <summary>
        /// Shows or hides the end of the range. When shown, its width and height can be typed
        /// only if no listed end resolution is chosen (endEditable).
        /// </summary>
        public void EnableOperand2(bool endEditable, bool show)
        {
            andLabel.Visible = show;
            andDefaultResolution.Visible = show;
            xEndResolution.Visible = show;
            yEndResolution.Visible = show;
            // The end boxes are enabled only when they are shown and endEditable is true. (true,
            // false) hides and disables them, (false, true) shows them disabled, and (true, true)
            // shows them editable.
            EnableEndXYEdits = show && endEditable;
        }

        /// <summary>
        /// Selects the list item equal to value (the item itself when it is one), so SelectedItem
        /// gives back the listed object.
        /// </summary>
        private static void SelectItem(ComboBoxEdit combo, object value)
        {
            for (int i = 0; i < combo.Properties.Items.Count; i++)
            {
                object item = combo.Properties.Items[i];
                // Matches by Equals or, failing that, by equal ToString text, so a stored string
                // selects the object listed with that text. When several items share a text, the
                // first match wins.
                if (Equals(item, value) || (item != null && value != null && item.ToString() == value.ToString()))
                {
                    // Setting SelectedIndex makes the listed object the edit value, rather than
                    // the value that was passed in.
                    combo.SelectedIndex = i;
                    return;
                }
            }

            // With no match, the value itself becomes the edit value, even though it is not in the
            // list.
            combo.EditValue = value;
        }

        private static ComboBoxEdit Combo(string name)
        {
            // Disabling the text editor limits each combo to picking an item; typed text is not
            // accepted.
            var combo = new ComboBoxEdit { Name = name };
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }
    }
}
