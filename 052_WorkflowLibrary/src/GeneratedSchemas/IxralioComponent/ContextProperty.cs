/*
 * Wraps a parsed composite instance as a context property with name, dispid and description fields
 * and a visitor hook. Each field is read and written through the instance by its schema field
 * name: name as a symbol, dispid as an int and description as a string. Each field also has a
 * _HasValue check that looks it up with Find. The string, int and bool subclasses override Accept
 * to call back the visitor.
 */
using System.Text;

namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class ContextProperty : IxralioComponentBaseObject
    {
        #region Instantiation interface
        public static ContextProperty Make(ParseLibrary.CompositeInstance instance)
        {
            return new ContextProperty(instance);
        }

        public static ContextProperty Make(IxralioComponentBaseObject obj)
        {
            // Builds a fresh instance on obj's field with the schema's context_property class;
            // nothing else from obj is used here.
            ParseLibrary.CompositeInstance tmp = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            tmp.OfSpecificClass = obj.Schema.Classes["context_property"];
            tmp.Name = "context_property";
            return Make(tmp);

        }
        protected ContextProperty(ParseLibrary.CompositeInstance instance) : base(instance)
        {
        }
        #endregion
        #region Instance duplication
        public ContextProperty Clone()
        {
            return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }
        public void Assign(ContextProperty rhs)
        {
            _Instance.Assign(rhs._Instance);
        }
        #endregion
        #region Name translation: schema name -> C# name
        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        #endregion
        #region Field accessors
        // Accessors for field name
        public string Name
        {
            get { return _Instance.GetSymbol("name"); }
            set { _Instance.SetSymbol("name", value); }
        }
        public bool Name_HasValue
        {
            // True when Find locates the name field on the instance; a null from Find means the
            // field is absent.
            get { return _Instance.Find("name") != null; }
        }

        // Accessors for field dispid
        public int Dispid
        {
            get { return _Instance.GetInt("dispid"); }
            set { _Instance.SetInt("dispid", value); }
        }
        public bool Dispid_HasValue
        {
            get { return _Instance.Find("dispid") != null; }
        }

        // Accessors for field description
        public string Description
        {
            get { return _Instance.GetString("description"); }
            set { _Instance.SetString("description", value); }
        }
        public bool Description_HasValue
        {
            get { return _Instance.Find("description") != null; }
        }

        #endregion
        #region Usage predicates
        #endregion
        #region Visitor pattern
        /// <summary>
        /// Does nothing here; the string, int and bool subclasses override it to pass themselves to
        /// visitor.Visit.
        /// </summary>
        public virtual void Accept(IContextPropertyVisitor visitor)
        {
        }
        #endregion
    }
}
