/*
 * Lays out the registry key page: hive and condition drop-downs, a sub key box with a browse
 * button beside it, and a cache check box. The controller fills the drop-downs with
 * AddMainKeyItems and AddConditionItems and binds each control through its binding collection. It
 * learns of browse requests through BrowseRegistryButtonClickEvent. The view holds no data of its
 * own.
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
    /// Page of the registry key condition: the hive, the sub key (typed or browsed for) and the
    /// test of the key.
    /// </summary>
    public class RegistryKeyView : XtraUserControl, IRegistryKeyView
    {
        private readonly ComboBoxEdit mainKey;
        private readonly TextEdit subKey;
        private readonly SimpleButton browseRegistryButton;
        private readonly ComboBoxEdit condition;
        private readonly CheckEdit isCached;

        public RegistryKeyView()
        {
            SuspendLayout();
            Name = "RegistryKeyView";
            Size = new Size(636, 260);

            ViewLayout.Title(this, "titleLabel").Text = Resources.RegistryKeyExistsCaption;

            // Each row sits one RowHeight below the one before. The row's top is advanced inside
            // the call, so the same expression both passes the new position and keeps it for the
            // next row.
            int top = 40;
            mainKey = Combo("mainKey");
            ViewLayout.Row(this, "Hive", mainKey, top);
            subKey = new TextEdit { Name = "subKey" };
            ViewLayout.Row(this, "Sub key", subKey, top += ViewLayout.RowHeight);
            browseRegistryButton = new SimpleButton { Name = "browseRegistryButton", Text = "Browse...", Size = new Size(80, 22) };
            // Uses subKey.Right after ViewLayout.Row has positioned subKey, so the button sits six
            // pixels to the right of the box on the same row.
            browseRegistryButton.Location = new Point(subKey.Right + 6, top);
            Controls.Add(browseRegistryButton);
            condition = Combo("condition");
            ViewLayout.Row(this, "Condition", condition, top += ViewLayout.RowHeight);

            isCached = new CheckEdit { Name = "isCached" };
            // Placed two rows below the condition, leaving one empty row above the check box.
            ViewLayout.Line(this, isCached, top + 2 * ViewLayout.RowHeight);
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

        public ControlBindingsCollection ConditionDataBindings => condition.DataBindings;

        public void AddMainKeyItems(MainKeyDropDownData[] items)
        {
            // Clearing first makes each call replace the list instead of adding to it;
            // AddConditionItems does the same.
            mainKey.Properties.Items.Clear();
            mainKey.Properties.Items.AddRange(items);
        }

        public void AddConditionItems(KeyComparisonDropDownData[] items)
        {
            condition.Properties.Items.Clear();
            condition.Properties.Items.AddRange(items);
        }

        private static ComboBoxEdit Combo(string name)
        {
            // With the text editor disabled, the user can only pick a listed item and cannot type
            // one.
            var combo = new ComboBoxEdit { Name = name };
            combo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            return combo;
        }
    }
}
