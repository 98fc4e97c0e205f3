/*
 * Connects a check box to an action's three-state cache setting through a Windows Forms binding
 * between Checked and IsCached. The Format handler turns the enum into a bool for display, and the
 * Parse handler turns the check state back into On or Off, so Default can only come from the
 * action itself. At setup, a Default value is replaced with the caller's choice, which is true
 * unless the three-argument constructor supplies another.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace EMConditions.CommonController
{
	internal static class IsCachedModeStateConverter
	{
		/// <summary>
		/// Default and any value other than On read as false, so an action that is still Default
		/// shows an unchecked box.
		/// </summary>
		public static bool BooleanState(this UEM.IsCachedMode state)
		{
		    switch(state) 
		    {
		        case UEM.IsCachedMode.Off:
                    return false;
		        case UEM.IsCachedMode.On:
		            return true;
		        default: 
		            return false;
		    }
		}
	}

    public class IsCachedController
    {
        /// <summary>
        /// Only On or Off comes out of this mapping, never Default.
        /// </summary>
        private UEM.IsCachedMode EnumState(bool state)
        {
            if (!state)
            {
                return UEM.IsCachedMode.Off;
            }

            return UEM.IsCachedMode.On;
        }
        /// <summary>
        /// Default constructor of the is cached controller.
        /// </summary>
        /// <param name="isCachedControl">The check edit control to bind to the member.</param>
        /// <param name="action">The action to bind to the checkedit data source.</param>
        public IsCachedController(CheckEdit isCachedControl, UEM.Action action)
        {
            InitIsCachedController(isCachedControl, action, true);
        }
        /// <summary>
        /// Programmer initiated constructor for the is cached controller.
        /// </summary>
        /// <param name="isCachedControl"></param>
        /// <param name="action"></param>
        /// <param name="defaultState"></param>
        public IsCachedController(CheckEdit isCachedControl, UEM.Action action, bool defaultState)
        {
            InitIsCachedController(isCachedControl, action, defaultState);
        }

        #region Private Methods

        private void InitIsCachedController(CheckEdit isCachedControl, UEM.Action action, bool defaultState)
        {
            // OnPropertyChanged pushes each click into action.IsCached at once rather than waiting
            // for the control to validate.
            Binding bindingIsCached = new Binding("Checked", action, "IsCached", true, DataSourceUpdateMode.OnPropertyChanged);
            bindingIsCached.Parse += new ConvertEventHandler(iscachedBinding_Parse);
            bindingIsCached.Format += new ConvertEventHandler(iscachedBinding_Format);

            isCachedControl.Text = EMConditions.Properties.Resources.IsCachedText;
            isCachedControl.DataBindings.Add(bindingIsCached);

            // Example: with the two-argument constructor and IsCached at Default, IsCached becomes
            // On, while an action already at Off stays Off.
            if (action.IsCached.Equals(UEM.IsCachedMode.Default))
            {
                action.IsCached = this.EnumState(defaultState);
            }
        }

        private void iscachedBinding_Format(object sender, ConvertEventArgs e)
        {
            // Values that are not the enum pass through to the control unchanged.
            if (e.Value is UEM.IsCachedMode)
            {
                UEM.IsCachedMode state = (UEM.IsCachedMode)e.Value;
                e.Value = state.BooleanState();
            }
        }

        private void iscachedBinding_Parse(object sender, ConvertEventArgs e)
        {
            e.Value = this.EnumState((bool)e.Value);
        }

        #endregion
    }
}
