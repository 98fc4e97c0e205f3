using System;
using MELRERO.BusinessObjects;
using MELRERO.Engines.PowerShell;

namespace MELRERO.Protect.Forms.CalmeRios
{
    /// <summary>
    /// Enhances ScriptParameter object with extra properties to aid binding in the Admin Console.
    /// </summary>
    public sealed class ScriptParameterViewItem : UniqueObject
    {
        private readonly ScriptParameter _parameter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptParameterViewItem"/> class
        /// </summary>
        /// <param name="parameter">The <see cref="ScriptParameter"/> to view.</param>
        public ScriptParameterViewItem(ScriptParameter parameter)
        {
            // No null check here; every property reads through this field and fails if it is null.
            _parameter = parameter;
        }

        /// <summary>
        /// Gets the default value of this parameter.
        /// </summary>
        /// <value>The default value of this parameter.</value>
        public string DefaultValue
        {
            get { return _parameter.DefaultValue; }
        }

        /// <summary>
        /// Gets the description of this parameter.
        /// </summary>
        /// <value>The description of this parameter.</value>
        public string Description
        {
            get { return _parameter.Description; }
        }

        /// <summary>
        /// Gets the name of this parameter.
        /// </summary>
        /// <value>The name of this parameter.</value>
        public string Parameter
        {
            get { return _parameter.Name; }
        }

        /// <summary>
        /// Gets or sets the value of this parameter.
        /// </summary>
        /// <value>The value of this parameter.</value>
        public string Value
        {
            get { return _parameter.Value; }
            set { _parameter.Value = value; }
        }
    }
}
