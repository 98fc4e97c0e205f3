/*
 * Edits a custom-script condition action through a CustomView. CreateView builds the view only
 * once Properties has been set, fills the script type list and reads Host, ScriptData, MaxRunTime
 * and RunAs from the action, using console-dependent defaults. It then wires the view's events.
 * Each event handler writes its change straight back into those action properties or into the
 * action's IsCached mode. Import and export map the script type to and from an open or save dialog
 * filter index. DestroyView unhooks every handler and disposes the view, so it needs a view built
 * earlier by CreateView.
 */
using CommonClasses;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using EMConsole.Helpers;
using EMConditions.Custom.Views;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UEM;
using EventType = PlugInActions.EventType;

namespace EMConditions.Custom.Controllers
{
    internal class CustomController : ValidPage, IPlugInActionPage
    {
        /// <summary>
        /// A Computer event type forces RunAs to System and hides the RunAs toggle. The console
        /// value picks the default host, the default run time, the filter indexes and the hidden
        /// menu item.
        /// </summary>
        private readonly EventType _eventType;
        private readonly ParentConsole _parentConsole;

        /// <summary>
        /// These property handles are set in BindControls. The event handlers write through them,
        /// so they stay null if no action could be found.
        /// </summary>
        private ActionProperty _HostProperty;
        private Configuration _mainConfiguration;
        private ActionProperty _MaxRunTimeProperty;
        private object _Properties;
        private ActionProperty _RunAsProperty;
        private ActionProperty _ScriptDataProperty;
        private CustomView _View;

        public CustomController(EventType eventType, Configuration mainConfiguration, ParentConsole parentConsole)
        {
            _eventType = eventType;
            _mainConfiguration = mainConfiguration;
            _parentConsole = parentConsole;
        }

        public void CreateView()
        {
            // Without properties no view is created, and View then returns null.
            if (_Properties != null)
            {
                _View = new CustomView
                {
                    ImportButtonHint = Custom.ImportToolTip,
                    ExportButtonHint = Custom.ExportToolTip,
                    ClearButtonHint = Custom.ClearToolTip
                };

                // BindControls needs the view in place to add the type items. AddHandlers runs
                // last, so the handlers are not yet attached while the stored values are being
                // pushed into the view.
                HideControls();
                BindControls();
                BuildPopupMenu();
                AddHandlers();
            }
        }

        public void DestroyView()
        {
            // The script-text handler removed below was attached in BindControls, not in
            // AddHandlers.
            _View.ImportButtonClickEvent -= ImportButtonClick;
            _View.ExportButtonClickEvent -= ExportButtonClick;
            _View.ClearButtonClickEvent -= ClearButtonClick;
            _View.TypeSelectedValueChangedEvent -= TypeSelectedValueChangedEvent;
            _View.RunForEditValueChangedEvent -= RunForEditValueChangedEvent;
            _View.RunOnceCheckedChangedEvent -= RunOnceCheckedChangedEvent;
            _View.RunAsSystemUserCheckedChangedEvent -= RunAsSystemUserCheckChangeEvent;
            _View.BeforePopupEvent -= BeforePopupEvent;
            _View.ScriptTextChangedEvent -= ScriptTextChangedEvent;
            _View.Dispose();
            _View = null;
        }

        public string PageName
        {
            get { return Custom.CustomConditionPageName; }
        }

        public object Properties
        {
            set { _Properties = value; }
        }

        public UserControl View
        {
            get { return _View; }
        }

        private void AddHandlers()
        {
            _View.ImportButtonClickEvent += ImportButtonClick;
            _View.ExportButtonClickEvent += ExportButtonClick;
            _View.ClearButtonClickEvent += ClearButtonClick;
            _View.TypeSelectedValueChangedEvent += TypeSelectedValueChangedEvent;
            _View.RunForEditValueChangedEvent += RunForEditValueChangedEvent;
            _View.RunOnceCheckedChangedEvent += RunOnceCheckedChangedEvent;
            _View.RunAsSystemUserCheckedChangedEvent += RunAsSystemUserCheckChangeEvent;
            _View.BeforePopupEvent += BeforePopupEvent;
        }

        /// <summary>
        /// The item indexes follow the order set in BuildPopupMenu: 0 Cut, 1 Copy, 2 Paste, 3
        /// Clear, 4 Select All. Cut and Copy need a selection, Paste needs text on the clipboard,
        /// and Clear and Select All need some script text.
        /// </summary>
        private void BeforePopupEvent(object sender, CancelEventArgs e)
        {
            _View.SetScriptEditFocus();

            var menu = (PopupMenu)sender;

            bool canEditSelected = _View.ScriptEditorSelectedTextLength > 0;
            bool canEdit = _View.ScriptEditorTextLength > 0;

            menu.ItemLinks[0].Item.Enabled = canEditSelected;

            menu.ItemLinks[1].Item.Enabled = canEditSelected;

            menu.ItemLinks[2].Item.Enabled = Clipboard.ContainsText();

            menu.ItemLinks[3].Item.Enabled = canEdit;

            menu.ItemLinks[4].Item.Enabled = canEdit;
        }

        private void BindControls()
        {
            UEM.Action act = GetActionObject();
            // With no action, the type list stays empty and the property fields stay null.
            if (act == null)
                return;

            InitialiseTypeControl();

            // A Default cache mode is turned into an explicit Off, so the run-once check box shows
            // a definite state.
            if (act.IsCached == UEM.IsCachedMode.Default)
            {
                act.IsCached = EnumState(false);
            }
            
            // The default host is PowerShell under AbsoluteManagement and VBScript otherwise.
            _HostProperty = PropertyHelper.CreateProperty(act.ActionProperties, @"Host",
                                                          _parentConsole == ParentConsole.AbsoluteManagement
                                                              ? ScriptType.PowerShell.Description()
                                                              : ScriptType.VBScript.Description());
            _ScriptDataProperty = PropertyHelper.CreateProperty(act.ActionProperties, @"ScriptData");

            // The default run time is 10 under AbsoluteManagement and 0 otherwise. CustomCondition
            // leaves out the run-for text when the value is "0".
            if (_parentConsole == ParentConsole.AbsoluteManagement)
            {
                _MaxRunTimeProperty = PropertyHelper.CreateProperty(act.ActionProperties, @"MaxRunTime",
                                                                    "10");
            }
            else
            {
                _MaxRunTimeProperty = PropertyHelper.CreateProperty(act.ActionProperties, @"MaxRunTime",
                                                                    "0");
            }

            if (_eventType == EventType.Computer)
            {
                _RunAsProperty = PropertyHelper.CreateProperty(act.ActionProperties, @"RunAs", @"System");
                _View.RunAsSystemUser.Visibility = BarItemVisibility.Never;
            }
            else
            {
                _RunAsProperty = PropertyHelper.CreateProperty(act.ActionProperties, @"RunAs", @"CurrentUser");
            }

            // A host that cannot be parsed shows as PowerShell, and a non-numeric run time shows
            // as 0.
            _View.TypeValue = ConvertStringToScriptType(_HostProperty.Value);
            _View.RunForValue = ConvertStringToInt(_MaxRunTimeProperty.Value);
            _View.RunOncePerSessionCheckState = EnumState(act.IsCached);
            _View.RunAsSystemUserCheckState = _RunAsProperty.Value == "System";

            // Empty script data leaves the editor's current text as it is.
            if (!string.IsNullOrEmpty(_ScriptDataProperty.Value))
            {
                _View.ScriptEditText = _ScriptDataProperty.Value;
            }

            _View.ScripEditorSetLanguage(_HostProperty.Value);

            _View.ScriptTextChangedEvent += ScriptTextChangedEvent;
        }

        private void BuildPopupMenu()
        {
            // BeforePopupEvent enables these items by position, so their order must match the
            // indexes used there.
            _View.PopupItems(new[]
            {
                new PopupMenuItem(Custom.PopupMenuCut, PopupMenuId.Cut, PopUpMenuItemClick),
                new PopupMenuItem(Custom.PopupMenuCopy, PopupMenuId.Copy, PopUpMenuItemClick),
                new PopupMenuItem(Custom.PopupMenuPaste, PopupMenuId.Paste, PopUpMenuItemClick),
                new PopupMenuItem(Custom.PopupMenuClear, PopupMenuId.Clear, PopUpMenuItemClick),
                new PopupMenuItem(Custom.PopupMenuSelectAll, PopupMenuId.SelectAll, PopUpMenuItemClick, true)
            });
        }

        private void ClearButtonClick(object sender, EventArgs e)
        {
            _View.ScriptEditorClear();
        }

        /// <summary>
        /// For example, "15" gives 15, while "abc", an empty string or null gives 0.
        /// </summary>
        private int ConvertStringToInt(string value)
        {
            int retVal;
            if (int.TryParse(value, out retVal))
            {
                return retVal;
            }
            return 0;
        }

        private ScriptType ConvertStringToScriptType(string type)
        {
            try
            {
                // The parse ignores case, so "powershell" gives ScriptType.PowerShell. An unknown
                // name or null throws, and the catch turns that into PowerShell.
                return (ScriptType)Enum.Parse(typeof(ScriptType), type, true);
            }
                //When parsing we dont want to raise an exception becuase of malformed input 
                //we want to default to PowerShell
            catch
            {
                return ScriptType.PowerShell;
            }
        }

        /// <summary>
        /// This overload and the next convert between the check box state and IsCachedMode. Only On
        /// counts as checked, so Default reads as false.
        /// </summary>
        private IsCachedMode EnumState(bool state)
        {
            if (!state)
                return IsCachedMode.Off;
            return IsCachedMode.On;
        }

        private bool EnumState(IsCachedMode state)
        {
            if (state == IsCachedMode.On)
                return true;
            return false;
        }

        private void ExportButtonClick(object sender, EventArgs e)
        {
            using (var sfd = new SaveFileDialog
            {
                Filter = Custom.ImportExportFilter,
                FilterIndex = _parentConsole == ParentConsole.AbsoluteManagement ? 1 : 2
            })
            {
                // The filter is preselected from the script type currently chosen in the view.
                // Filter indexes are 1-based.
                sfd.FilterIndex = GetFilterIndexFromType();
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    _View.ScriptEditorSaveFile(sfd.FileName);
                }
            }
        }

        private UEM.Action GetActionObject()
        {
            return PropertyHelper.GetActionFromProperties(_Properties, true);
        }

        private int GetFilterIndexFromType()
        {
            // Filter positions are 1 PowerShell, 2 JScript and 3 VBScript, and they must match the
            // order of entries in ImportExportFilter. GetTypeFromFilterIndex applies the reverse
            // mapping.
            switch (_View.TypeValue)
            {
                case ScriptType.JScript:
                    return 2;
                case ScriptType.PowerShell:
                    return 1;
                case ScriptType.VBScript:
                    return 3;
                default:
                    return _parentConsole == ParentConsole.AbsoluteManagement ? 1 : 3;
            }
        }

        private ScriptType GetTypeFromFilterIndex(int filterIndex)
        {
            switch (filterIndex)
            {
                case 2:
                    return ScriptType.JScript;
                case 1:
                    return ScriptType.PowerShell;
                case 3:
                    return ScriptType.VBScript;
                default:
                    return _parentConsole == ParentConsole.AbsoluteManagement ? ScriptType.PowerShell : ScriptType.VBScript;
            }
        }

        private void HideControls()
        {
            // The insert sub-menu is hidden only for AbsoluteManagement, and only once the view
            // exists.
            if (_parentConsole == ParentConsole.AbsoluteManagement && _View != null)
            {
                _View.InsertMenuSubItem.Visibility = BarItemVisibility.Never;
            }
        }

        private void ImportButtonClick(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog
            {
                Filter = Custom.ImportExportFilter,
                FilterIndex = _parentConsole == ParentConsole.AbsoluteManagement ? 1 : 2
            })
            {
                ofd.FilterIndex = GetFilterIndexFromType();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The script type comes from the filter the user left selected, not from the
                    // file's extension. For example, opening a file with filter 3 chosen sets the
                    // type to VBScript. The type list, the Host property and the editor language
                    // are all updated to match.
                    ScriptType loadType = GetTypeFromFilterIndex(ofd.FilterIndex);
                    _View.ScriptEditorLoadFile(ofd.FileName);
                    _View.TypeValue = loadType;
                    _HostProperty.Value = loadType.Description();
                    _View.ScripEditorSetLanguage(loadType.Description());
                }
            }
        }

        private void InitialiseTypeControl()
        {
            _View.AddTypeItems(new object[]
            {
                new TypeDisplayHelper(ScriptType.JScript),
                new TypeDisplayHelper(ScriptType.PowerShell),
                new TypeDisplayHelper(ScriptType.VBScript)
            });
        }

        private void PopUpMenuItemClick(object sender, ItemClickEventArgs e)
        {
            // Dispatches on the PopupMenuId stored in the clicked item's Tag.
            switch ((PopupMenuId)e.Item.Tag)
            {
                case PopupMenuId.Cut:
                    _View.ScriptEditorCut();
                    break;
                case PopupMenuId.Copy:
                    _View.ScriptEditorCopy();
                    break;
                case PopupMenuId.Paste:
                    _View.ScriptEditorPaste();
                    break;
                case PopupMenuId.Clear:
                    _View.ScriptEditorClear();
                    break;
                case PopupMenuId.SelectAll:
                    _View.ScriptEditorSelectAll();
                    break;
            }
        }

        private void RunAsSystemUserCheckChangeEvent(object sender, ItemClickEventArgs e)
        {
            if (e.Item is BarCheckItem)
            {
                var item = (BarCheckItem)e.Item;
                // These strings are the values tested by CustomCondition.SetText and by
                // BindControls.
                _RunAsProperty.Value = item.Checked ? "System" : "CurrentUser";
            }
        }

        private void RunForEditValueChangedEvent(object sender, EventArgs e)
        {
            var item = (BarEditItem)sender;
            // The edit value is stored as its string form, which is the form ConvertStringToInt
            // reads back.
            _MaxRunTimeProperty.Value = item.EditValue.ToString();
        }

        private void RunOnceCheckedChangedEvent(object sender, ItemClickEventArgs e)
        {
            if (e.Item is BarCheckItem)
            {
                var item = (BarCheckItem)e.Item;
                // The action is looked up again on each change. Nothing happens if no action is
                // found.
                UEM.Action act = GetActionObject();
                if (act != null)
                {
                    act.IsCached = EnumState(item.Checked);
                }
            }
        }

        private void ScriptTextChangedEvent(object sender, EventArgs e)
        {
            // The whole editor text is copied into ScriptData on every change.
            _ScriptDataProperty.Value = _View.ScriptEditText;
        }

        private void TypeSelectedValueChangedEvent(object sender, EventArgs e)
        {
            // The combo's EditValue is one of the TypeDisplayHelper items added by
            // InitialiseTypeControl. Its type description becomes the Host value and also sets the
            // editor's language.
            string type =
                ((TypeDisplayHelper)((ComboBoxEdit)sender).EditValue).TypeValue.Description();

            _HostProperty.Value = type;

            _View.ScripEditorSetLanguage(type);
        }
    }
}
