namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent {
  using System.Linq;
  using LocalizeTranslation = ParseLibrary.Utilities.Translation;


  /// <summary>
  /// Wraps a parsed composite instance and exposes its named children as typed properties, reading
  /// and writing by field name on the wrapped instance each time.
  /// </summary>
  public class Task: IxralioComponentBaseObject {


    public static Task Make(ParseLibrary.CompositeInstance instance) {
      return new Task(instance);
    }


    /// <summary>
    /// Uses obj only for its field and for the "task" class of its schema; obj's own children are
    /// not passed to the new instance here.
    /// </summary>
    public static Task Make(IxralioComponentBaseObject obj) {
      var instance = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
      instance.OfSpecificClass = obj.Schema.Classes["task"];
      instance.Name = "task";
      return Make(instance);
    }


    protected Task(ParseLibrary.CompositeInstance instance): base(instance) {
    }


    /// <summary>
    /// Returns a new Task around whatever the underlying instance's Clone produces, so how deep the
    /// copy goes depends on that Clone.
    /// </summary>
    public Task Clone() {
      return Make((ParseLibrary.CompositeInstance)_Instance.Clone());
    }


    public void Assign(Task rhs) {
      _Instance.Assign(rhs._Instance);
    }


    /// <summary>
    /// Converts a stored enum symbol into the form that Enum.Parse matches against the enum member
    /// names in the RunAs and CreateInSession getters.
    /// </summary>
    protected static string N(string s) {
      return LocalizeTranslation.ToPascal(s);
    }


    public string Name {
      get { return _Instance.GetSymbol("name"); }
      set { _Instance.SetSymbol("name", value, false); }
    }
    /// <summary>
    /// True when the "name" child exists, whatever its value; the other HasValue properties check
    /// their fields in the same way.
    /// </summary>
    public bool Name_HasValue { get { return (_Instance.Find("name") != null); }}


    public string Description {
      get { return _Instance.GetString("description"); }
      set { _Instance.SetString("description", value, false); }
    }
    public bool Description_HasValue { get { return (_Instance.Find("description") != null); }}


    public string ComClass {
      get { return _Instance.GetString("com_class"); }
      set { _Instance.SetString("com_class", value, false); }
    }
    public bool ComClass_HasValue { get { return (_Instance.Find("com_class") != null); }}


    /// <summary>
    /// Setting null removes the "model" child. Otherwise the child is fetched or created and
    /// value's instance is assigned into it, so this Task never keeps value's own instance object.
    /// </summary>
    public Model Model {
      set {
        if (value == null) {
          _Instance.Remove("model");
        } else {
          _Instance.GetComposite("model", true).Assign(value._Instance);
        }
      }
    }
    /// <summary>
    /// Both switch branches build a Model, so any class name on the child gives a Model. With
    /// createIfMissing false, an absent child gives null.
    /// </summary>
    Model _GetModel(bool createIfMissing) {
      var composite = _Instance.GetComposite("model", createIfMissing);
      if (composite == null) {
        return null;
      }
      switch (composite.OfSpecificClass.Name) {
      case "model":
        return Model.Make(composite);
      default:
        return Model.Make(composite);
      }
    }
    public Model Model_NullIfMissing {
      get { return _GetModel(false); }
    }
    /// <summary>
    /// Asks for creation and throws if the lookup still yields null, so callers get either a Model
    /// or an exception.
    /// </summary>
    public Model Model_CreateIfMissing() {
      var result = _GetModel(true);
      if (result == null) {
        throw new System.ApplicationException("Failed to create Model");
      }
      return result;
    }
    /// <summary>
    /// Unlike Model_NullIfMissing, this never creates the child and throws instead of returning
    /// null.
    /// </summary>
    public Model Model_ThrowIfMissing {
      get {
        var result = _GetModel(false);
        if (result == null) {
          throw new System.ApplicationException("Missing Model");
        }
        return result;
      }
    }


    /// <summary>
    /// Lazily yields one SchemaUpgrade per composite child whose field is "schema_upgrade", in
    /// child order. The children are filtered again each time the sequence is enumerated.
    /// </summary>
    public System.Collections.Generic.IEnumerable<SchemaUpgrade> SchemaUpgrade {
      get {
        foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x  => x.Field.Name == "schema_upgrade")) {
          switch (x.OfSpecificClass.Name) {
          case "schema_upgrade":
            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SchemaUpgrade.Make(x);
            break;
          default:
            yield return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SchemaUpgrade.Make(x);
            break;
          }
        }
      }
    }
    public void ClearAllSchemaUpgrade() {
      // Removes every child with this field name, including any that are not composite instances,
      // which the enumerator above skips.
      _Instance.Children.RemoveAll(x => x.Field.Name == "schema_upgrade");
    }
    public SchemaUpgrade AddSchemaUpgrade() {
      // The new child is cast to CompositeInstance, so the cast throws InvalidCastException if
      // AddNewChild returns another kind of child.
      return WorkflowLibrary.GeneratedSchemas.IxralioComponent.SchemaUpgrade.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("schema_upgrade", null));
    }


    /// <summary>
    /// The "event" children are wrapped as CategoryId regardless of their class name, because both
    /// branches make the same call.
    /// </summary>
    public System.Collections.Generic.IEnumerable<CategoryId> Event {
      get {
        foreach (var x in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where(x  => x.Field.Name == "event")) {
          switch (x.OfSpecificClass.Name) {
          case "category_id":
            yield return CategoryId.Make(x);
            break;
          default:
            yield return CategoryId.Make(x);
            break;
          }
        }
      }
    }
    public void ClearAllEvent() {
      _Instance.Children.RemoveAll(x => x.Field.Name == "event");
    }
    public CategoryId AddEvent() {
      return CategoryId.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("event", null));
    }


    public RunAs RunAs {
      // The getter turns the stored symbol into PascalCase before parsing, and Enum.Parse throws
      // if no RunAs member matches. The setter goes the other way, from the member name to the
      // editor symbol.
      get { return (RunAs)System.Enum.Parse(typeof(RunAs), N(_Instance.GetEnum("run_as"))); }
      set { _Instance.SetEnum("run_as", LocalizeTranslation.ToEditorSymbol(value.ToString()), false); }
    }
    public bool RunAs_HasValue { get { return (_Instance.Find("run_as") != null); }}


    public CreateInSession CreateInSession {
      get { return (CreateInSession)System.Enum.Parse(typeof(CreateInSession), N(_Instance.GetEnum("create_in_session"))); }
      set { _Instance.SetEnum("create_in_session", LocalizeTranslation.ToEditorSymbol(value.ToString()), false); }
    }
    public bool CreateInSession_HasValue { get { return (_Instance.Find("create_in_session") != null); }}


    /// <summary>
    /// Works like the Model setter: null removes "am_view", and any other value is assigned into
    /// the existing or newly created child.
    /// </summary>
    public AmView AmView {
      set {
        if (value == null) {
          _Instance.Remove("am_view");
        } else {
          _Instance.GetComposite("am_view", true).Assign(value._Instance);
        }
      }
    }
    AmView _GetAmView(bool createIfMissing) {
      var composite = _Instance.GetComposite("am_view", createIfMissing);
      if (composite == null) {
        return null;
      }
      switch (composite.OfSpecificClass.Name) {
      case "am_view":
        return AmView.Make(composite);
      default:
        return AmView.Make(composite);
      }
    }
    public AmView AmView_NullIfMissing {
      get { return _GetAmView(false); }
    }
    public AmView AmView_CreateIfMissing() {
      var result = _GetAmView(true);
      if (result == null) {
        throw new System.ApplicationException("Failed to create AmView");
      }
      return result;
    }
    public AmView AmView_ThrowIfMissing {
      get {
        var result = _GetAmView(false);
        if (result == null) {
          throw new System.ApplicationException("Missing AmView");
        }
        return result;
      }
    }


    /// <summary>
    /// Does nothing for a plain Task. A derived type can override it to dispatch to the visitor.
    /// </summary>
    public virtual void Accept(ITaskVisitor visitor) {}
  }
}
