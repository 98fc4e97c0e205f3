/*
 * Converts object trees to and from schema-checked text documents. HierarchySerializer builds a
 * CompositeInstance tree: each Write call sets a named field on the current instance, and each
 * nested object gets a child instance plus a child serializer that writes into it. GetResult
 * renders the tree to text, parses that text again against the same schema, and returns the text,
 * JSON built from the parsed root, and the errors the parser recorded. HierarchyDeserializer goes
 * the other way: it wraps a parsed instance, reads fields by name, and builds nested objects by
 * reflection from a namespace plus the Pascal-cased class name of each child instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Numerics;

namespace ParseLibrary.Utilities
{
    public class HierarchySerializer : IHierarchySerializer
    {
        /// <summary>
        /// The node this serializer writes into: the root instance for the public constructor, or a
        /// child instance for the private one.
        /// </summary>
        CompositeInstance _instance;
        /// <summary>
        /// Only the public constructor sets this, and GetResult reads it, so GetResult is meant for
        /// a root serializer, not for the child serializers made in Write.
        /// </summary>
        Schema _schema;
        string _optionalSchemaFileName;

        public HierarchySerializerResult GetResult()
        {
            // Validation works by reparsing the rendered text, so the reported errors and JSON
            // describe exactly what a reader of Text would get back.
            var text = _instance.ToString();
            var parser = new Parser(_schema);
            parser.Parse(text, string.Empty);
            var jsonizer = new Jsonizer {
                Beautify = true
            };
            var json = jsonizer.Jsonize(parser.RootInstance);
            // The full document exists only when the schema has a name; it puts a _schema header
            // and a blank line before the instance rendered with ToString(0).
            var optionalFullDocument = string.IsNullOrEmpty(_schema.Name)
                ? null
                : "_schema \"" + _schema.Name + "\"" + Environment.NewLine + Environment.NewLine +
                  _instance.ToString(0);
            var result = new HierarchySerializerResult {
                Text = text,
                OptionalFullDocument = optionalFullDocument,
                Errors = parser.TokensWithErrors.SelectMany((x, index) => x.Errors).ToList(),
                Json = json
            };
            return result;
        }


        public static HierarchySerializer CreateWithSchemaFile(string schemaFile)
        {
            var text = File.ReadAllText(schemaFile);
            // The file path goes to the schema parser along with the text, so the parsed schema is
            // tied to that file name.
            return new HierarchySerializer(SystemSchema.ParseUserSchema(text, null, schemaFile));
        }

        public static HierarchySerializer CreateWithSchemaText(string schemaText, string optionalSchemaFileName = null)
        {
            return new HierarchySerializer(SystemSchema.ParseUserSchema(schemaText, null, optionalSchemaFileName));
        }

        /// <summary>
        /// Builds a serializer from the root's own schema text, lets the root write itself, then
        /// collects the result. With throwErrors true, the default, any parse error becomes a
        /// CompileException, so callers only get a result back when the text parsed without errors.
        /// </summary>
        public static HierarchySerializerResult Serialize(ISerializableHierarchyRoot root, bool throwErrors = true, bool includeOptionalFieldsThatHaveDefaultValues = false, string optionalSchemaFileName = null)
        {
            var s = HierarchySerializer.CreateWithSchemaText(root.SchemaText, optionalSchemaFileName);
            // This must be set before root.Serialize, because each Write reads the flag at call
            // time and child serializers copy it when they are created.
            s.IncludeNotRequiredFieldsWithDefaultValues = includeOptionalFieldsThatHaveDefaultValues;
            root.Serialize(s);
            var result = s.GetResult();
            if (throwErrors)
            {
                if (result.Errors.Any())
                {
                    throw new CompileException(result.Errors, null);
                }
            }
            return result;
        }

        public bool IncludeNotRequiredFieldsWithDefaultValues { get; set; }

        public HierarchySerializer(Schema schema)
        {
            _schema = schema;
            // The root field allows exactly one instance, and the instance is bound to the
            // schema's root class and named after it.
            var field = new CompositeField(schema.RootClass, schema.RootClass.Name, schema.RootClass.Name) {
                MaxInstances = 1,
                MinInstances = 1
            };
            _instance = new CompositeInstance(field, null);
            _instance.OfSpecificClass = schema.RootClass;
            _instance.Name = schema.RootClass.Name;
        }
        private HierarchySerializer(CompositeInstance instance) { _instance = instance; }
        /// <summary>
        /// Each setter gets the negation of IncludeNotRequiredFieldsWithDefaultValues as its last
        /// argument, so with the default false it receives true.
        /// </summary>
        public void Write(string name, int value) { _instance.SetInt(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, int? value) { _instance.SetInt(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, string value) { _instance.SetString(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, Symbol value) { _instance.SetSymbol(name, value?.ToString(), !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, bool value) { _instance.SetBool(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, bool? value) { _instance.SetBool(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, DateTime value) { _instance.SetDateTime(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, DateTime? value) { _instance.SetDateTime(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, Date value) { _instance.SetDate(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, Time value) { _instance.SetTime(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, BigInteger value) { _instance.SetBigInt(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        public void Write(string name, BigInteger? value) { _instance.SetBigInt(name, value, !IncludeNotRequiredFieldsWithDefaultValues); }
        /// <summary>
        /// Enum values are stored as editor symbols, so MyValue is written as my_value.
        /// </summary>
        public void Write(string name, Enum value) { _instance.SetEnum(name, value == null ? null : Translation.ToEditorSymbol(value.ToString()), !IncludeNotRequiredFieldsWithDefaultValues); }

        /// <summary>
        /// Each element becomes its own child under the same field name, in list order. The list
        /// itself must not be null, because foreach would throw.
        /// </summary>
        public void Write(string name, IEnumerable<ISerializableHierarchy> list)
        {
            foreach (var child in list)
            {
                this.Write(name, child);
            }
        }
        /// <summary>
        /// A null object writes nothing. Otherwise a child instance of the object's EditorTypeName
        /// is added under the field name, and the object serializes itself into that child.
        /// </summary>
        public void Write(string name, ISerializableHierarchy obj)
        {
            if (obj != null)
            {
                var newInstance = (CompositeInstance)_instance.AddNewChild(name, obj.EditorTypeName);
                // The child serializer comes from the private constructor, so it shares the
                // parent's tree but has no schema of its own.
                var s = new HierarchySerializer(newInstance);
                s.IncludeNotRequiredFieldsWithDefaultValues = IncludeNotRequiredFieldsWithDefaultValues;
                obj.Serialize(s);
            }
        }
    }

    public class HierarchyDeserializer : IHierarchyDeserializer
    {
        CompositeInstance instance;

        public HierarchyDeserializer(string doc, string optionalDocFileName)
        {
            // The document is parsed without any schema text being passed in.
            this.instance = Document.Parse(doc, optionalDocFileName);
        }

        public HierarchyDeserializer(string doc, string optionalDocFileName, string schema, string optionalSchemaFileName)
        {
            // The document is parsed against the schema text given here.
            this.instance = Parser.Parse(doc, optionalDocFileName, schema, optionalSchemaFileName);
        }

        public HierarchyDeserializer(CompositeInstance inInstance)
        {
            this.instance = inInstance;
        }

        public string ReadString(string name) { return instance.GetString(name); }
        /// <summary>
        /// The WithoutDefault readers return null when Find locates no field with that name, and
        /// otherwise call the same getter as the plain reader.
        /// </summary>
        public string ReadStringWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetString(name);
            }
            return null;
        }
        public Symbol ReadSymbol(string name) { return (Symbol)instance.GetSymbol(name); }
        public Symbol ReadSymbolWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return (Symbol)instance.GetSymbol(name);
            }
            return null;
        }
        public int? ReadIntWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetInt(name);
            }
            return null;
        }
        public DateTime? ReadDateTimeWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetDateTime(name);
            }
            return null;
        }
        public Time ReadTime(string name) { return instance.GetTime(name); }
        public Time ReadTimeWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetTime(name);
            }
            return null;
        }
        public BigInteger? ReadBigIntWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetBigInt(name);
            }
            return null;
        }
        public BigInteger ReadBigInt(string name) { return instance.GetBigInt(name); }
        public Date ReadDate(string name) { return instance.GetDate(name); }
        public Date ReadDateWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetDate(name);
            }
            return null;
        }

        public DateTime ReadDateTime(string name) { return instance.GetDateTime(name); }
        public int ReadInt(string name) { return instance.GetInt(name); }
        public bool? ReadBoolWithoutDefault(string name)
        {
            if (instance.Find(name) != null)
            {
                return instance.GetBool(name);
            }
            return null;
        }
        public bool ReadBool(string name) { return instance.GetBool(name); }
        /// <summary>
        /// Example: namespace "App.Model" and child class "order_line" build the type name
        /// "App.Model.OrderLine". If GetComposite returns null, an ApplicationException naming the
        /// field is thrown.
        /// </summary>
        public ISerializableHierarchy ReadObject(string name, string namespaceName)
        {
            var childInstance = instance.GetComposite(name, false);
            if (childInstance != null)
            {
                // GetCallingAssembly here is the assembly that called ReadObject, so the target
                // type has to live in the caller's assembly.
                var newInstance = Construct(Assembly.GetCallingAssembly(), namespaceName + "." + Translation.ToPascal(childInstance.OfSpecificClass.Name));
                newInstance.Deserialize(new HierarchyDeserializer(childInstance));
                return newInstance;
            }
            throw new ApplicationException($"Missing required field '{name}'");
        }
        public ISerializableHierarchy ReadObjectWithoutDefault(string name, string namespaceName)
        {
            // Missing fields return null instead of throwing. The cast means a field found under
            // this name must be a composite.
            var childInstance = (CompositeInstance)instance.Find(name);
            if (childInstance != null)
            {
                var newInstance = Construct(Assembly.GetCallingAssembly(), namespaceName + "." + Translation.ToPascal(childInstance.OfSpecificClass.Name));
                newInstance.Deserialize(new HierarchyDeserializer(childInstance));
                return newInstance;
            }
            return null;
        }
        /// <summary>
        /// First tries a public parameterless constructor. CreateInstance returns null for an
        /// unknown type name, and a MissingMethodException means there is no public constructor.
        /// Either way, it retries with non-public instance binding and no arguments, and throws if
        /// that still yields nothing.
        /// </summary>
        private ISerializableHierarchy Construct(Assembly assembly, string typename)
        {
            object newObj = null;
            try
            {
                newObj = assembly.CreateInstance(typename);  //finds public constructor
            }
            catch (MissingMethodException)
            {
                  
            }

            if(newObj == null)
            {
                newObj = assembly.CreateInstance(typename, false, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { }, null, new object[] { });
            }  
            
            if (newObj == null)
            {
                throw new ApplicationException("Failed to create instance [" + typename + "]");
            }
            return (ISerializableHierarchy)newObj;
        }
        
        /// <summary>
        /// Collects every composite child whose field name matches, in child order. An empty list
        /// comes back when none match.
        /// </summary>
        public IEnumerable<ISerializableHierarchy> ReadArray(string name, string namespaceName)
        {
            var list = new List<ISerializableHierarchy>();
            foreach (var childInstance in instance.Children.OfType<CompositeInstance>().Where(x => x.Field.Name == name))
            {
                var newInstance = Construct(Assembly.GetCallingAssembly(), namespaceName + "." + Translation.ToPascal(childInstance.OfSpecificClass.Name));
                newInstance.Deserialize(new HierarchyDeserializer(childInstance));
                list.Add(newInstance);
            }
            return list;
        }
        /// <summary>
        /// The stored symbol is turned back to Pascal case, so my_value becomes MyValue, before
        /// Enum.Parse, which throws if no member has that name.
        /// </summary>
        public Enum ReadEnum(string name, Type type) { return (Enum)Enum.Parse(type, Translation.ToPascal(instance.GetEnum(name))); }
        public Enum ReadEnumWithoutDefault(string name, Type type) {
            if (instance.Find(name) != null)
            {
                return (Enum)Enum.Parse(type, Translation.ToPascal(instance.GetEnum(name)));
            }
            return null;
        }
    }
}
