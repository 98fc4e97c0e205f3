/*
 * Runs the page for the vDisk condition: the host sets Properties, then calls CreateView, which
 * builds the view, binds its controls to the action read from those properties, and sets the
 * heading text. DestroyView disposes the bindings and the view. The caching option has its own
 * controller and is shown only in the Agents console.
 */
using System;
using System.Windows.Forms;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using EMConditions.CommonController;
using EMConditions.Citrix.Helpers;
using EMConditions.Citrix.Views;

namespace EMConditions.Citrix.Controllers
{
    class CitrixVDiskConditionController : ValidPage, IPlugInActionPage
    {
        /// <summary>
        /// The console kind is fixed here and later decides, in BindControls, whether the caching
        /// control is shown.
        /// </summary>
        public CitrixVDiskConditionController(ParentConsole parentConsole)
        {
            _ParentConsole = parentConsole;
        }

        public void CreateView()
        {
            // Properties must be set before this call; without them no view is built and View
            // stays null.
            if (_Properties != null)
            {
                _View = new CitrixVDiskConditionView();

                // Binding runs before the mode check below, so EditValue already holds the value
                // read from the action.
                BindControls();

                _View.TitleLabel = Citrix.CitrixVDiskPageHeading;
                _View.InstructionText = Citrix.CitrixVDiskPageDescription;
                // When the bound mode reads as "0", the first radio item is selected explicitly.
                if(_View.vDiskMode.EditValue.ToString() == "0")
                {
                    _View.vDiskMode.SelectedIndex = 0;
                }                
            }
        }

        public void DestroyView()
        {
            // This needs a view built by CreateView; afterwards View returns null until CreateView
            // runs again.
            _Bindings.Dispose();
            _Bindings = null;
            _View.Dispose();
            _View = null;
        }

        public string PageName
        {
            get { return Citrix.CitrixVDiskPageTitle; }
        }

        public object Properties
        {
            set { _Properties = value; }
        }

        public UserControl View
        {
            get { return _View; }
        }

        private void BindControls()
        {
            _Bindings = new Bindings();

            // Both bindings and the caching controller share this one action object taken from the
            // page properties.
            UEM.Action action = global::CommonClasses.PropertyHelper.GetActionFromProperties(_Properties, true);

            _Bindings.BindCheckEditControl("vDiskIsActive", action, _View.IsvDiskInUse);
            _Bindings.BindRadioButtonGroup("vDiskMode", action, _View.vDiskMode);

            // The caching option is wired up and shown only in the Agents console; elsewhere
            // IsCached is hidden and no controller exists.
            if(_ParentConsole == ParentConsole.Agents)
            {
                _IsCachedController = new IsCachedController(_View.IsCached, action);
                _View.IsCached.Visible = true;
            }
            else
            {
                _View.IsCached.Visible = false;
            }
        }

        private readonly ParentConsole _ParentConsole;
        private Bindings _Bindings = null;
        private IsCachedController _IsCachedController = null;
        private object _Properties = null;
        private CitrixVDiskConditionView _View = null;
    }
}
