/*
 * Lays out the registry value page and hosts a swappable editor for the value to compare against.
 * The controller fills the hive, value type and comparison lists, binds every field through its
 * binding collection and switches fields on or off with the Enabled setters. On a value type
 * change it can pass a new editor to AddValuePanelView, keeping the returned one as the current
 * editor for the next swap. Browse requests reach it through BrowseRegistryButtonClickEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EMConditions.CommonViews;
using EMConditions.Registry.Helpers;
using EMConditions.Registry.Interfaces;

namespace EMConditions.Registry.Views
{
    /// <summary>
    /// Page of the registry value condition: the hive and sub key (typed or browsed for), the
    /// value name or the key's default value, the value type, the test, and a panel holding the
    /// editor of the value to compare with.
    /// </summary>
    public class RegistryValueView : XtraUserControl, IRegistryValueView
    {
        private readonly ComboBoxEdit mainKey;
        private readonly TextEdit subKey;
        private readonly SimpleButton browseRegistryButton;
        private readonly TextEdit valueName;
        private readonly CheckEdit defaultValue;
        private readonly ComboBoxEdit valueType;
        private readonly ComboBoxEdit comparison;
        private readonly PanelControl valuePanel;
        private readonly CheckEdit isCached;
        private readonly DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

        public RegistryValueView()
        {
            SuspendLayout();
            Name = "RegistryValueView";
            Size = new Size(636, 420);

            ViewLayout.Title(this, "titleLabel").Text = Resources.RegistryValueExistsCaption;

            int top = 40;
            mainKey = Combo("mainKey");
            ViewLayout.Row(this, "Hive", mainKey, top);
            subKey = new TextEdit { Name = "subKey" };
            ViewLayout.Row(this, "Sub key", subKey, top += ViewLayout.RowHeight);
            browseRegistryButton = new SimpleButton { Name = "browseRegistryButton", Text = "Browse...", Size = new Size(80, 22) };
            // Uses subKey.Right, which ViewLayout.Row has just set, so the button sits to the
            // right of the sub key box on the same row.
            browseRegistryButton.Location = new Point(subKey.Right + 6, top);
            Controls.Add(browseRegistryButton);
            valueName = new TextEdit { Name = "valueName" };
            ViewLayout.Row(this, "Value name", valueName, top += ViewLayout.RowHeight);
            defaultValue = new CheckEdit { Name = "defaultValue", Text = Resources.DefaultValueName };
            defaultValue.Properties.Caption = Resources.DefaultValueName;
            // The default value check box takes a row of its own, between the value name and the
            // value type.
            ViewLayout.Line(this, defaultValue, top += ViewLayout.RowHeight);
            valueType = Combo("valueType");
            ViewLayout.Row(this, "Value type", valueType, top += ViewLayout.RowHeight);
            comparison = Combo("comparison");
            ViewLayout.Row(this, "Condition", comparison, top += ViewLayout.RowHeight);

            // The panel is 110 pixels high and has no border, so only the hosted editor is seen.
            valuePanel = new PanelControl { Name = "valuePanel", Size = new Size(ViewLayout.EditWidth, 110) };
            valuePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            ViewLayout.Row(this, "Value", valuePanel, top += ViewLayout.RowHeight, true);

            isCached = new CheckEdit { Name = "isCached" };
            // Placing the check box 120 pixels below the value row clears the 110-pixel panel with
            // a 10-pixel gap.
            ViewLayout.Line(this, isCached, top + 120);

            // The provider uses this control as its container, so it can flag any of the page's
            // bound editors with errors that its data source reports.
            errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this);
            ResumeLayout(false);
        }

        public event EventHandler BrowseRegistryButtonClickEvent
        {
            add { browseRegistryButton.Click += value; }
            remove { browseRegistryButton.Click -= value; }
        }

        public UserControl View => this;

        public CheckEdit IsCached => isCached;

        public ControlBindingsCollection MainKeyDataBindings => mainKey.DataBindings;

        public ControlBindingsCollection SubKeyDataBindings => subKey.DataBindings;

        public ControlBindingsCollection ValueNameDataBindings => valueName.DataBindings;

        public ControlBindingsCollection ValueTypeDataBindings => valueType.DataBindings;

        public ControlBindingsCollection DefaultValueDataBinding => defaultValue.DataBindings;

        public ControlBindingsCollection ComparisonDataBinding => comparison.DataBindings;

        public object ErrorProviderDataBinding
        {
            set { errorProvider.DataSource = value; }
        }

        public bool ValueEnabled
        {
            // Disabling the panel also disables whichever editor it hosts, without reaching into
            // that editor.
            set { valuePanel.Enabled = value; }
        }

        public bool ValueNameEnabled
        {
            set { valueName.Enabled = value; }
        }

        public bool ValueTypeEnabled
        {
            set { valueType.Enabled = value; }
        }

        public void AddMainKeyItems(MainKeyDropDownData[] items)
        {
            // Clearing first makes repeated calls replace each list rather than grow it. The same
            // holds for the two methods below.
            mainKey.Properties.Items.Clear();
            mainKey.Properties.Items.AddRange(items);
        }

        public void AddComparisonItems(ValueComparisonDropDownData[] items)
        {
            comparison.Properties.Items.Clear();
            comparison.Properties.Items.AddRange(items);
        }

        public void AddValueTypeItems(ValueTypeDropDownData[] items)
        {
            valueType.Properties.Items.Clear();
            valueType.Properties.Items.AddRange(items);
        }

        /// <summary>
        /// Puts the new value editor in the value panel, removing and disposing the one shown
        /// before (if any).
        /// </summary>
        public IRegValueType AddValuePanelView(IRegValueType valueView, IRegValueType currentValueView)
        {
            valuePanel.SuspendLayout();
            // The old editor is removed and disposed only when it is a different object.
            // Otherwise, passing the shown editor again would dispose the control that is re-added
            // just below. On the first call currentValueView is null and nothing is removed.
            if (currentValueView != null && !ReferenceEquals(currentValueView, valueView))
            {
                valuePanel.Controls.Remove(currentValueView.View);
                currentValueView.Dispose();
            }

            // Docked to fill, the editor takes the panel's whole area, whatever size its own
            // constructor gave it.
            valueView.View.Dock = DockStyle.Fill;
            valuePanel.Controls.Add(valueView.View);
            // Layout is resumed with a layout pass, so the new editor is sized at once.
            valuePanel.ResumeLayout(true);
            // Returned so the caller can store it and pass it back as currentValueView on the next
            // swap.
            return valueView;
        }

        private static ComboBoxEdit Combo(string name)
        {
            var combo = new ComboBoxEdit { Name = name };
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }
    }
}
