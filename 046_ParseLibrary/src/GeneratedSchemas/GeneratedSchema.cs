/*
 * Wraps parsed CompositeInstance trees in typed accessors for a schema document and for its
 * include entries. A root GeneratedSchema comes from parsing text or a file against
 * GeneratedSchemaModel.TheSchema, or from parsing an empty string. Each collection property
 * filters the root's children by field name and wraps every matching composite child on demand.
 * Add methods append a child under that field name and return a wrapper for it, and ClearAll
 * methods remove matching children. Include exposes a single string field, file_name.
 */
using System.Linq;

namespace ParseLibrary.GeneratedSchemas
{
  public class GeneratedSchema : GeneratedSchemaBaseObject
  {
    public static GeneratedSchema Make(CompositeInstance instance)
    {
      return new GeneratedSchema(instance);
    }

    /// <summary>
    /// Builds a new, empty composite that reuses obj's field but is given the "schema" class from
    /// obj's schema and the name "schema". None of obj's children are carried over.
    /// </summary>
    public static GeneratedSchema Make(GeneratedSchemaBaseObject obj)
    {
      CompositeInstance I = new CompositeInstance(obj._Instance.Field, null);
      I.OfSpecificClass = obj.Schema.Classes["schema"];
      I.Name = "schema";
      return Make(I);
    }

    protected GeneratedSchema(CompositeInstance instance)
      : base(instance)
    {
    }

    public GeneratedSchema Clone()
    {
      // Clones the underlying instance and wraps the copy, so the result is a separate
      // GeneratedSchema object rather than this one.
      return Make((CompositeInstance)_Instance.Clone());
    }

    public void Assign(GeneratedSchema rhs)
    {
      _Instance.Assign(rhs._Instance);
    }

    /// <summary>
    /// Maps a name to Pascal case through Translation.ToPascal.
    /// </summary>
    protected static string N(string s)
    {
      return ParseLibrary.Utilities.Translation.ToPascal(s);
    }

    /// <summary>
    /// The file name is passed on along with the text, so the parser receives it too. ReadAllText
    /// throws before any parsing if the file cannot be read.
    /// </summary>
    public static GeneratedSchema CreateFromFile(string fileName )
    {
      return CreateFromText(System.IO.File.ReadAllText(fileName), fileName);
    }

    public static GeneratedSchema CreateFromText(string text, string optionalFileName = "" )
    {
      CompositeInstance instance = Parser.Parse(text, optionalFileName, GeneratedSchemaModel.TheSchema);
      return new GeneratedSchema(instance);
    }
    /// <summary>
    /// Uses a Parser instance rather than the static Parse, so a failure comes back as a returned
    /// exception, which is rethrown here. On success, the parser's RootInstance becomes this
    /// wrapper's instance.
    /// </summary>
    public static GeneratedSchema Create()
    {
      Parser parser = new Parser(GeneratedSchemaModel.TheSchema);
      System.Exception ex = parser.Parse(string.Empty, string.Empty);
      if (ex != null) { throw ex; }
      return new GeneratedSchema(parser.RootInstance);
    }

    public System.Collections.Generic.IEnumerable<Include> Include
    {
      get
      {
        // The sequence is lazy and is re-evaluated on each enumeration. Only composite children
        // whose field is "include" are taken. Both branches of the class-name test call
        // Include.Make, so a child of any specific class is wrapped as Include.
        foreach (CompositeInstance i in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "include"))
        { if (i.OfSpecificClass.Name == "include") yield return ParseLibrary.GeneratedSchemas.Include.Make(i); else yield return ParseLibrary.GeneratedSchemas.Include.Make(i); }  
      }
    }

    public void ClearAllInclude()
    {
      // Removes every child whose field is "include", composite or not, which is wider than the
      // composite-only filter the getter applies.
      _Instance.Children.RemoveAll(x => x.Field.Name == "include");
    }

    public Include AddInclude()
    {
      // The cast throws if AddNewChild returns a child that is not a CompositeInstance.
      return ParseLibrary.GeneratedSchemas.Include.Make((CompositeInstance)_Instance.AddNewChild("include", null));
    }
    public System.Collections.Generic.IEnumerable<Class> Class
    {
      get
      {
        foreach (CompositeInstance i in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "class"))
        { if (i.OfSpecificClass.Name == "class") yield return ParseLibrary.GeneratedSchemas.Class.Make(i); else yield return ParseLibrary.GeneratedSchemas.Class.Make(i); }  
      }
    }

    public void ClearAllClass()
    {
      // Like the other ClearAll methods, removes all children with this field name whatever their
      // runtime type.
      _Instance.Children.RemoveAll(x => x.Field.Name == "class");
    }

    public Class AddClass()
    {
      return ParseLibrary.GeneratedSchemas.Class.Make((CompositeInstance)_Instance.AddNewChild("class", null));
    }
    public System.Collections.Generic.IEnumerable<EnumDef> EnumDef
    {
      get
      {
        foreach (CompositeInstance i in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "enum_def"))
        { if (i.OfSpecificClass.Name == "enum_def") yield return ParseLibrary.GeneratedSchemas.EnumDef.Make(i); else yield return ParseLibrary.GeneratedSchemas.EnumDef.Make(i); }  
      }
    }

    public void ClearAllEnumDef()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "enum_def");
    }

    public EnumDef AddEnumDef()
    {
      return ParseLibrary.GeneratedSchemas.EnumDef.Make((CompositeInstance)_Instance.AddNewChild("enum_def", null));
    }
    public System.Collections.Generic.IEnumerable<TypeList> TypeList
    {
      get
      {
        foreach (CompositeInstance i in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "type_list"))
        { if (i.OfSpecificClass.Name == "type_list") yield return ParseLibrary.GeneratedSchemas.TypeList.Make(i); else yield return ParseLibrary.GeneratedSchemas.TypeList.Make(i); }  
      }
    }

    public void ClearAllTypeList()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "type_list");
    }

    public TypeList AddTypeList()
    {
      return ParseLibrary.GeneratedSchemas.TypeList.Make((CompositeInstance)_Instance.AddNewChild("type_list", null));
    }
    public System.Collections.Generic.IEnumerable<Attribute> Attribute
    {
      get
      {
        foreach (CompositeInstance i in _Instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == "attribute"))
        { if (i.OfSpecificClass.Name == "attribute") yield return ParseLibrary.GeneratedSchemas.Attribute.Make(i); else yield return ParseLibrary.GeneratedSchemas.Attribute.Make(i); }  
      }
    }

    public void ClearAllAttribute()
    {
      _Instance.Children.RemoveAll(x => x.Field.Name == "attribute");
    }

    public Attribute AddAttribute()
    {
      return ParseLibrary.GeneratedSchemas.Attribute.Make((CompositeInstance)_Instance.AddNewChild("attribute", null));
    }

    /// <summary>
    /// Does nothing here; subclasses may override it to dispatch to the visitor.
    /// </summary>
    public virtual void Accept(IGeneratedSchemaVisitor visitor)
    {
    }
  }


  public class Include : GeneratedSchemaBaseObject
  {
    public static Include Make(CompositeInstance instance)
    {
      return new Include(instance);
    }

    /// <summary>
    /// Same pattern as GeneratedSchema.Make(obj), but the new composite is given the "include"
    /// class and name.
    /// </summary>
    public static Include Make(GeneratedSchemaBaseObject obj)
    {
      CompositeInstance I = new CompositeInstance(obj._Instance.Field, null);
      I.OfSpecificClass = obj.Schema.Classes["include"];
      I.Name = "include";
      return Make(I);
    }

    protected Include(CompositeInstance instance)
      : base(instance)
    {
    }

    public Include Clone()
    {
      return Make((CompositeInstance)_Instance.Clone());
    }

    public void Assign(Include rhs)
    {
      _Instance.Assign(rhs._Instance);
    }

    protected static string N(string s)
    {
      return ParseLibrary.Utilities.Translation.ToPascal(s);
    }
    /// <summary>
    /// Reads and writes the file_name field through the instance's string accessors.
    /// </summary>
    public string FileName { get { return _Instance.GetString("file_name"); } set { _Instance.SetString("file_name", value, false); } }
    /// <summary>
    /// True when Find locates a file_name field on the instance, and false when Find returns null.
    /// </summary>
    public bool FileName_HasValue { get { return _Instance.Find("file_name") != null; } }


    /// <summary>
    /// Empty by default; overriding types supply the visit.
    /// </summary>
    public virtual void Accept(IIncludeVisitor visitor)
    {
    }
  }
}
