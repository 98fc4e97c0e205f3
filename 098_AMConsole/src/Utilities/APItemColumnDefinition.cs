/*
 * Holds the layout of one grid column: the bound field name, the caption, the width and whether
 * editing is allowed, plus a plain collection type for passing a set of columns around. Only
 * AllowEdit can change after construction; the constructor fixes all the other values.
 */
using System.Collections.ObjectModel;

namespace AMConsole.Utilities
{
    public class APItemColumnDefinition
    {
        private bool _allowEdit;
        private readonly string _caption;
        private readonly string _fieldName;
        private readonly bool _fixed;
        private readonly int _width;

        /// <summary>
        /// Columns built with this overload are editable.
        /// </summary>
        public APItemColumnDefinition(string fieldName, string caption, int width) : this(fieldName, caption, width, true) { }

        public APItemColumnDefinition(string fieldName, string caption, int width, bool allowEdit)
        {
            _fieldName = fieldName;
            _caption = caption;
            _width = width;
            _allowEdit = allowEdit;
            // Both constructors leave Fixed false.
            _fixed = false;
        }

        public bool AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; }
        }

        public string Caption
        {
            get { return _caption; }
        }

        public string FieldName
        {
            get { return _fieldName; }
        }

        public bool Fixed
        {
            get { return _fixed; }
        }

        public int Width
        {
            get { return _width; }
        }
    }

    public class APItemColumnDefinitionCollection : Collection<APItemColumnDefinition> { }
}
