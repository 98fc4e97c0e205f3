using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Represents a boolean grid cell automation element that supports the toggle pattern.
    /// </summary>
    public sealed class STToggleGridElement : STGridElement<bool>, IToggleProvider
    {
        /// <summary>
        /// The column is kept so that writes go to the same cell the element was built for,
        /// together with the base row handle.
        /// </summary>
        private readonly GridColumn _column;
        /// <summary>
        /// This is a local copy of the cell value; it is only updated by this element and does not
        /// follow edits made in the grid by other means.
        /// </summary>
        private bool _value;

        /// <summary>
        /// Instantiates a new instance of <see cref="STToggleGridElement"/>.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="rowHandle">The row handle.</param>
        /// <param name="column">The grid column.</param>
        /// <param name="cellValue">The cell value.</param>
        public STToggleGridElement(STGrid grid, int rowHandle, GridColumn column, bool cellValue)
            : base(grid, rowHandle, cellValue) {
            _column = column;
            _value = cellValue;
        }

        /// <summary>
        /// Gets a value indicating whether the element is read only.
        /// </summary>
        public override bool IsReadOnly => false;

        /// <summary>
        /// Gets the element value as a string.
        /// </summary>
        public override string Value => _value.ToString();

        /// <summary>
        /// Gets the toggle state of the element.
        /// </summary>
        public ToggleState ToggleState {
            get {
                // The toggle pattern here has only two states and never reports Indeterminate.
                if (!_value) {
                    return ToggleState.Off;
                }

                return ToggleState.On;
            }
        }

        /// <summary>
        /// Returns the provider for the given pattern.
        /// </summary>
        /// <param name="patternId">The pattern identifier.</param>
        /// <returns>The pattern provider.</returns>
        public override object GetPatternProvider(int patternId) {
            if (patternId == TogglePatternIdentifiers.Pattern.Id) {
                return this;
            }

            return base.GetPatternProvider(patternId);
        }

        /// <summary>
        /// Returns the value of the given property.
        /// </summary>
        /// <param name="propertyId">The property identifier.</param>
        /// <returns>The property value.</returns>
        public override object GetPropertyValue(int propertyId) {
            // The name is the bool text, "True" or "False", so automation clients can read the
            // state without the value pattern.
            if (propertyId == AutomationElementIdentifiers.NameProperty.Id) {
                return _value.ToString();
            }

            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id) {
                return "STToggleGridElement";
            }

            return base.GetPropertyValue(propertyId);
        }

        /// <summary>
        /// Sets the cell value from a string.
        /// </summary>
        /// <param name="value">The value.</param>
        public override void SetValue(string value) {
            // Any text that does not parse as a bool, including null, sets the cell to false, not
            // leaving it unchanged.
            bool newValue = bool.TryParse(value, out bool parsed) && parsed;
            SetCellValue(newValue);
        }

        /// <summary>
        /// Toggles the cell value.
        /// </summary>
        public void Toggle() {
            bool newValue = !_value;
            SetCellValue(newValue);
        }

        /// <summary>
        /// Sets the cell value on the grid.
        /// </summary>
        /// <param name="desiredState">The desired state.</param>
        private void SetCellValue(bool desiredState) {
            // The grid must be changed on its UI thread; Invoke blocks until the write is done, so
            // the local value is updated only after the grid accepts it.
            Grid.Invoke(new MethodInvoker(() => Grid.MainGridView.SetRowCellValue(RowHandle, _column, desiredState)));
            _value = desiredState;
        }
    }
}
