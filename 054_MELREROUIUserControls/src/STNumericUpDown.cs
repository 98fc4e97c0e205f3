/*
 * A DevExpress SpinEdit set up in its constructor for whole numbers that cannot be empty, with
 * change notifications held back until editing pauses. It exposes double-typed Increment, Minimum,
 * Maximum and Value properties that convert to and from the decimal values stored by the editor.
 * Setup helpers forward to methods of the same name on its repository properties.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STNumericUpDown : SpinEdit
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="STNumericUpDown"/> class.
        /// </summary>
        public STNumericUpDown()
        {
            // The editor never holds null, so reading Value does not need a null check.
            Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // With buffered firing, EditValueChanged is raised after the value stops changing for
            // the delay instead of on every keystroke or spin.
            Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            // The delay is in milliseconds, so handlers run about 3 seconds after the last change.
            Properties.EditValueChangedDelay = 3000;
            // Restricts input to integer values.
            Properties.IsFloatValue = false;
        }

        #endregion

        #region Public Properties        

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Increment
        {
            get
            {
                return (double)Properties.Increment;
            }
            set
            {
                // Casting a NaN, infinite or too-large double to decimal throws OverflowException.
                Properties.Increment = (decimal)value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double LargeChange
        {
            get
            {
                // Reads the same Properties.Increment as Increment and has no setter.
                return (double)Properties.Increment;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Maximum
        {
            get
            {
                return (double)Properties.MaxValue;
            }
            set
            {
                Properties.MaxValue = (decimal)value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Minimum
        {
            get
            {
                return (double)Properties.MinValue;
            }
            set
            {
                Properties.MinValue = (decimal)value;
            }
        }

        /// <summary>
        /// Hides the base decimal Value with a double; the setter can throw OverflowException on
        /// values outside decimal range.
        /// </summary>
        public double Value
        {
            get
            {
                return (double)base.Value;
            }
            set
            {
                base.Value = (decimal)value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Configures the control for a network port.
        /// </summary>
        public void ConfigureForNetworkPort()
        {
            Properties.ConfigureForNetworkPort();
        }

        public void SetLimits(int minimum, int maximum)
        {
            // Forwards to the repository properties' own SetLimits method.
            Properties.SetLimits(minimum, maximum);
        }

        /// <summary>
        /// Sets the number only mode for the control.
        /// </summary>
        public void SetNumberOnlyMode()
        {
            Properties.SetNumberOnlyMode();
        }

        #endregion
    }
}
