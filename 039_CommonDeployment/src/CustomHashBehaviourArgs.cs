using ValroTro.Aom;

namespace Common.Deployment
{
    /// <summary>
    /// Represents arguements passed to a handler of CustomizeHashBehaviour.
    /// </summary>
    public class CustomHashBehaviourArgs
    {
        /// <summary>
        /// Initialises class to an instance of the 
        /// AOMObject and friendly name passed
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="name"></param>
        public CustomHashBehaviourArgs(AomObjectBase instance, string name)
        {
            _fieldInstance = instance;
            _fieldName = name;
        }

        /// <summary>
        /// Both flags default to false, so a handler that sets nothing drops the item from the
        /// package.
        /// </summary>
        bool _toSerialize = false;
        bool _toHash = false;
        AomObjectBase _fieldInstance;
        AomObjectBase _replacementInstance;
        string _fieldName = string.Empty;

        /// <summary>
        /// Controls whether the instance this class represents needs 
        /// to be serialized when the handler returns.
        /// </summary>
        public bool ToSerialize
        {
            get { return _toSerialize; }
            set { _toSerialize = value; }
        }

        /// <summary>
        /// Controls whether a hash of the serialized instance this 
        /// class represents needs to be written to the manifest.
        /// </summary>
        public bool ToHash
        {
            get { return _toHash; }
            set { _toHash = value; }
        }

        /// <summary>
        /// Readonly fieldname the instance is associated with
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
        }

        /// <summary>
        /// Readonly instance the class represents
        /// </summary>
        public AomObjectBase FieldInstance
        {
            get { return _fieldInstance; }
        }

        /// <summary>
        /// For callers to specify a custom
        /// instance to have serialized
        /// </summary>
        public AomObjectBase ReplacementInstance
        {
            // Null means keep the original object; a non-null value must have the same AOM schema
            // class as FieldInstance or writing fails.
            get { return _replacementInstance; }
            set { _replacementInstance = value; }
        }
    }
}
