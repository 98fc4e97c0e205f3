/*
 * Describes a small options grammar, a workflow_options root holding folder_to_discover_from
 * entries of class path, and wraps parsed nodes in typed objects. WorkflowOptionsModel parses
 * SchemaText once into a cached Schema and dispatches parser instances to WorkflowOptions or Path
 * by class name, falling back through base classes. A caller builds a document with
 * CreateFromFile, CreateFromText or Create, all parsed against that cached schema. It then reads
 * and edits entries through the wrappers, whose accessors read and write the underlying
 * CompositeInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace WorkflowLibrary.GeneratedSchemas.WorkflowOptions
{
    public class WorkflowOptionsModel
    {
        /// <summary>
        /// Null until TheSchema is first read. CreateFromText and Create both go through TheSchema,
        /// so the first document parse also parses the grammar.
        /// </summary>
        static ParseLibrary.Schema theSchema;

        // Return a Schema object that represents this grammar
        public static ParseLibrary.Schema TheSchema
        {
            get
            {
                if (theSchema == null)
                   theSchema = ParseLibrary.SystemSchema.ParseUserSchema(SchemaText);
                return theSchema;
            }
        }

        // Uses the name of the class that the CompositeInstance is an instance of to determine
        // which class in the GeneratedSchemas hierarchy needs to be created.  Creates that class
        // supplying it with the CompositeInstance.
        public static WorkflowOptionsBaseObject Make(ParseLibrary.CompositeInstance ci)
        {
            return Make(ci.OfSpecificClass.Name, ci);
        }

        // Uses the name of the class that the CompositeInstance is an instance of to determine
        // which class in the GeneratedSchemas hierarchy needs to be created.  Creates that class
        // supplying it with the CompositeInstance.
        static WorkflowOptionsBaseObject Make( String className, ParseLibrary.CompositeInstance ci  )
        {
        switch (className)
        {
        case "workflow_options":
            return global::WorkflowLibrary.GeneratedSchemas.WorkflowOptions.WorkflowOptions.Make(ci);
        case "path":
            return global::WorkflowLibrary.GeneratedSchemas.WorkflowOptions.Path.Make(ci);
        default:
            // Same base-class walk as in the core workflow dispatcher. With only two cases, any
            // class in the instance's schema that derives from neither ends as a plain
            // WorkflowOptionsBaseObject.
            if (ci.Field.Schema.Classes[className].BaseClass != null)
                return Make(ci.Field.Schema.Classes[className].BaseClass.Name, ci);
            else
                return global::WorkflowLibrary.GeneratedSchemas.WorkflowOptions.WorkflowOptionsBaseObject.Make(ci);
        }
        }

        /// <summary>
        /// Declares folder_to_discover_from as a 'many path' field. The accessors in
        /// WorkflowOptions select children by that field name, not by their class.
        /// </summary>
        public static string SchemaText =
    "\r\n"

    + "class workflow_options\r\n"
    + "    many path folder_to_discover_from\r\n"
    + "\r\n"

    + "class path\r\n"
    + "    string path_value\r\n"
    + "    inline_field path_value\r\n"
    + "\r\n"
;
    }

    public class WorkflowOptionsBaseObject : ParseLibrary.GeneratedObject
    {
        public WorkflowOptionsBaseObject Parent
        {
            get
            {
                if (_Instance.Parent != null)
                    return WorkflowOptionsModel.Make(_Instance.Parent);
                return null;
            }
        }

        public static WorkflowOptionsBaseObject Make(ParseLibrary.CompositeInstance instance)
        {
            return new WorkflowOptionsBaseObject(instance);
        }

        protected WorkflowOptionsBaseObject( ParseLibrary.CompositeInstance instance)
        {
            this._Instance = instance;
        }
    }

    /// <summary>
    /// Wrapper for the document root; the folder entries are child instances of its instance.
    /// </summary>
    public class WorkflowOptions : WorkflowOptionsBaseObject
    {
        public static WorkflowOptions Make( ParseLibrary.CompositeInstance instance)
        {
            return new WorkflowOptions(instance);
        }

        /// <summary>
        /// Makes a fresh instance that takes only obj's field, with class and name set to
        /// workflow_options. Nothing else from obj is passed, so its children and values are not
        /// carried over by this code.
        /// </summary>
        public static WorkflowOptions Make(WorkflowOptionsBaseObject obj)
        {
            var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            ci.OfSpecificClass = obj.Schema.Classes["workflow_options"];
            ci.Name = "workflow_options";
            return Make(ci);
        }

        protected  WorkflowOptions( ParseLibrary.CompositeInstance instance) : base(instance){}

        public WorkflowOptions Clone()
        {
         // Wraps whatever Clone returns, cast to CompositeInstance; an object of another type
         // makes the cast throw InvalidCastException.
         return WorkflowOptions.Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        public void Assign(WorkflowOptions rhs)
        {
            // Copies through the instance's own Assign; a null rhs throws when its _Instance is
            // read.
            _Instance.Assign(rhs._Instance);
        }


        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        public static WorkflowOptions CreateFromFile(string fileName)
        {
            // File.ReadAllText throws for a file that cannot be found or read, before any parsing
            // starts. The path is passed on as the file name for the parser.
            return CreateFromText(System.IO.File.ReadAllText(fileName), fileName);
        }
        public static WorkflowOptions CreateFromText(string text, string optionalFileName = "")
        {
            // The empty default name lets plain text be parsed without a file. Create below uses a
            // parser instance instead, whose Parse returns an exception object rather than raising
            // it.
            var ci = ParseLibrary.Parser.Parse(text, optionalFileName, WorkflowOptionsModel.TheSchema);
            return new WorkflowOptions(ci);
        }

        public static WorkflowOptions Create()
        {
            var p = new ParseLibrary.Parser(WorkflowOptionsModel.TheSchema);
            var ex = p.Parse(string.Empty, string.Empty);
            // Even empty text goes through the parser, so the root instance comes from the schema.
            // A non-null exception from Parse is raised here instead of returning a document.
            if (ex != null)
                throw ex;
            return new WorkflowOptions(p.RootInstance);
        }

        public IEnumerable<WorkflowLibrary.GeneratedSchemas.WorkflowOptions.Path> FolderToDiscoverFrom
        {
            get
            {
                // Lazy iterator: the filter runs when enumeration starts and again on each new
                // enumeration, so entries added or cleared between passes show up in the next
                // pass. Only CompositeInstance children are considered.
                foreach( ParseLibrary.CompositeInstance ci in _Instance.Children.OfType<ParseLibrary.CompositeInstance>().Where( x => x.Field.Name == "folder_to_discover_from"))
                {
                    // could be a path, or something derived from a path...
                    switch (ci.OfSpecificClass.Name)
                    {
                        case "path":
                            yield return Path.Make(ci);
                            break;
                        default:
                            yield return Path.Make(ci);
                            break;
                    }
                }
            }
        }

        public void ClearAllFolderToDiscoverFrom()
        {
            // Removes every child whose field is folder_to_discover_from, whether or not it is a
            // CompositeInstance. The getter above, by contrast, sees only CompositeInstance
            // children.
            _Instance.Children.RemoveAll(  x => x.Field.Name == "folder_to_discover_from");
        }
        public Path AddFolderToDiscoverFrom()
        {
            // The new child is added under folder_to_discover_from and wrapped straight away, so
            // the caller can set PathValue on the returned Path.
            return Path.Make((ParseLibrary.CompositeInstance)_Instance.AddNewChild("folder_to_discover_from", null));
        }

        public virtual void Accept(  IWorkflowOptionsVisitor visitor )
        {
        }
    }

    public class Path : WorkflowOptionsBaseObject
    {
        public static Path Make( ParseLibrary.CompositeInstance instance)
        {
            return new Path(instance);
        }

        /// <summary>
        /// Works like the WorkflowOptions overload, but sets the class and name to path.
        /// </summary>
        public static Path Make(WorkflowOptionsBaseObject obj)
        {
            var ci = new ParseLibrary.CompositeInstance(obj._Instance.Field, null);
            ci.OfSpecificClass = obj.Schema.Classes["path"];
            ci.Name = "path";
            return Make(ci);
        }

        protected  Path( ParseLibrary.CompositeInstance instance) : base(instance){}

        public Path Clone()
        {
         return Path.Make((ParseLibrary.CompositeInstance)_Instance.Clone());
        }

        public void Assign(Path rhs)
        {
            _Instance.Assign(rhs._Instance);
        }


        protected static string N(string s)
        {
            return ParseLibrary.Utilities.Translation.ToPascal(s);
        }

        public string PathValue
        {
            get
            {
                // Reads and writes go straight to the path_value entry of the wrapped instance.
                return _Instance.GetString("path_value");
            }
            set
            {
                _Instance.SetString("path_value", value, false);
            }
        }
        public bool PathValue_HasValue
        {
            get
            {
                // Tests for presence with Find rather than reading the string, so it tells whether
                // path_value exists on the instance at all.
                return _Instance.Find("path_value") != null; 
            }
        }

        public virtual void Accept(  IPathVisitor visitor )
        {
        }
    }
}
