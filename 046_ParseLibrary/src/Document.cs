using ParseLibrary.Interfaces;
using ParseLibrary.SchemaBuilder;
using ParseLibrary.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParseLibrary
{
	/// <summary>
	/// Reads document schemas
	/// The meta schema defines how the scema-maker works. The schema-maker
	/// can combine multiple schemas into a single schema.
	/// It adds auto schema-url resolution. That means that given a schema url, it finds the
	/// schema document, it reads the root class name and combines it with this document schema. The document schema can
	/// then parse the schema(s) as well as the document.
	/// </summary>
	public class Document : ISchemaMaker
	{
		public static Schema Make(ResolveFileDelegate optionalFileResolver = null)
		{
			var schema =
				new Schema("Document")
					.AddClass("_document")
					.AddOne("_schema") // root-class of b-schema doc, a constant
						.End()
					.End()
				.AddClass("_schema")
					.Describe("A reference to a schema file. The remainder of this document must conform to the schema.\r\n\r\nA visual studio language extension will provide auto - complete suggestions and will highlight errors in this document based on the schema.")
					.AddString("file_name")
						.Describe("Absolute or relative path to the file containing the schema for this document.")
						.End()
					.AddInlineField("file_name")
					.DirectiveExecutor((ci, p) => ExecuteSchemaFileDirective(ci, p, optionalFileResolver))
					.End()
					;
			return schema;
		}



		/// <summary>
		/// Make the schema-maker language, then parse the given document with the language.
		/// </summary>
		public static CompositeInstance Parse(string doc, string optionalDocFileName, ResolveFileDelegate optionalFileResolver = null)
		{
			// The base schema is built fresh on each call so the schema directive can merge the
			// loaded schema into it without touching ReadOnlySchema.
			var parseResult = Parser.Parse(doc, optionalDocFileName, Make(optionalFileResolver));
			// return our wrapper class, so we don't confuse the caller with all the internal fields.
			return (CompositeInstance)parseResult.Children.Single(x => !x.Field.Name.StartsWith("_"));
		}

		public static string SchemaName 
		{
			get { return "Document"; }
		}

		public static string SchemaText
		{
			get
			{
				return ResourceReader.Read("ParseLibrary.Document.h-schema",typeof(Document).Assembly);
			}
		}
		/// <summary>
		/// Holds the fields the base root class starts with, so fields merged in by an earlier
		/// directive can be told apart and removed.
		/// </summary>
		private static readonly Schema ReadOnlySchema = Make(null);

		string ISchemaMaker.SchemaName
		{
			get { return SchemaName; }
		}

		/// <summary>
		/// Runs when the parser meets a _schema directive. Any failure is reported as an error on
		/// the file_name token rather than thrown, so parsing can go on.
		/// </summary>
		private static void ExecuteSchemaFileDirective(CompositeInstance schemaFileInstance, Parser parser, ResolveFileDelegate optionalFileResolver)
		{
			try
			{
				var fileName = schemaFileInstance.GetString("file_name");
				// The cache key is the schema name together with the referring document, since a
				// relative name can resolve to different files for different documents.
				var schemaFromFile = _cache.Find(fileName, parser.OptionalFileNameOfDocument);
				if(schemaFromFile == null)
				{
					ResolvedFile resolvedSchema = null;
					if (optionalFileResolver != null)
					{
						resolvedSchema = optionalFileResolver(fileName, parser.OptionalFileNameOfDocument);
					}

					// A custom resolver returning null falls back to the file system and embedded
					// resources.
					if (resolvedSchema == null)
					{
						resolvedSchema = ResolveSchemaNameToSchemaText(fileName, parser.OptionalFileNameOfDocument);
					}

					schemaFromFile = SystemSchema.ParseUserSchema(resolvedSchema.Content, null, resolvedSchema.OptionalResolvedFileName, optionalFileResolver);
					// The first class becomes the root of the document, so a schema with no
					// classes cannot be used.
					if (schemaFromFile.RootClass == null)
						throw new ApplicationException("Loaded schema must have at least one class. The first class in the schema is used as the root of the document.");
					_cache.Add(fileName, parser.OptionalFileNameOfDocument, schemaFromFile);
				}
				// Clears any root field from an earlier directive first, so the root class ends up
				// holding only one loaded schema root.
				RemovePreviouslyLoadedField(parser);
				parser.Schema.MergeIn(schemaFromFile);
				parser.Schema.RootClass.AddOne(schemaFromFile.RootClass.Name);
			}
			catch(Exception e)
			{
				// Also cleared on failure so a half-applied schema does not stay on the root
				// class.
				RemovePreviouslyLoadedField(parser);
				var fileNameInstance = schemaFileInstance.Find("file_name");
				if (fileNameInstance != null)
				{
					fileNameInstance.Token?
						.AddError(ErrorNumber.Custom, "Failed to load and parse schema." + Environment.NewLine + e.ToString());
				}
			}
		}


		private static ResolvedFile ResolveSchemaNameToSchemaText(string fileNameOfSchema, string optionalWorkingDirectory)
		{
			ResolvedFile resolvedFile = null;

			// A relative schema name is taken from the folder of the referring document, not from
			// the process working directory.
			var absolute = !string.IsNullOrEmpty(optionalWorkingDirectory) ? System.IO.Path.Combine(System.IO.Path.GetDirectoryName(optionalWorkingDirectory), fileNameOfSchema) : fileNameOfSchema;
			if (System.IO.File.Exists(absolute))
			{
				resolvedFile = new ResolvedFile
				{
					Content = System.IO.File.ReadAllText(absolute),
					OptionalResolvedFileName = absolute
				};
			}
			else
			{
				// When no file exists the name is looked up among embedded resources, and absolute
				// is overwritten with the name found there.
				var resourceText = ResourceReader.FindResourceFromFileName(fileNameOfSchema, out absolute);
				if (!string.IsNullOrEmpty(resourceText))
				{
					resolvedFile = new ResolvedFile
					{
						Content = resourceText,
						OptionalResolvedFileName = absolute
					};
				}
			}
			if (resolvedFile == null)
				throw new CompileException("Failed to find schema '" + fileNameOfSchema + "'. Working directory '" + (optionalWorkingDirectory ?? "none") + "'");
			return resolvedFile;
		}

		private static void RemovePreviouslyLoadedField(Parser parser)
		{
			// Restartable is used because entries are removed while iterating.
			foreach (var rootClassField in parser.Schema.RootClass.Fields.Restartable())
			{
				if (!ReadOnlySchema.RootClass.Fields.ContainsKey(rootClassField.Key))
				{
					parser.Schema.RootClass.Fields.Remove(rootClassField.Key);
				}
			}
		}

		// Don't want to re-load schema if it hasn't changed. Because schema resolver usually has to
		// read the schema from the file-system or from a URL
		class Cache
		{
			internal Schema Find(string fileNameOfSchema, string fileNameOfDocument)
			{
				lock (_cacheLock)
				{
					// Entries older than 10 seconds are dropped on every lookup, so an edited
					// schema file is re-read shortly after it changes.
					foreach (var item in _cache.Restartable())
					{
						var age = DateTime.UtcNow - item.Value.Item2;
						if (age > TimeSpan.FromSeconds(10))
						{
							_cache.Remove(item.Key);
						}
					}
					if (_cache.TryGetValue(new Tuple<string, string>(fileNameOfSchema, fileNameOfDocument), out var getValue))
						return getValue.Item1;
					return null;
				}
			}
			internal void Add(string fileNameOfSchema, string fileNameOfDocument, Schema schema)
			{
				lock (_cacheLock)
				{
					// Adding again under the same key replaces the entry and restarts its 10
					// second age.
					_cache[new Tuple<string, string>(fileNameOfSchema, fileNameOfDocument)] = new Tuple<Schema, DateTime>(schema, DateTime.UtcNow);
				}
			}
			// cache key is fileNameOfSchema and fileNameOfDocument. Cache item is the schema and the time it was read
			Dictionary<Tuple<string, string>, Tuple<Schema, DateTime>> _cache = new Dictionary<Tuple<string, string>, Tuple<Schema, DateTime>>();
			object _cacheLock = new object();
		}
		static Cache _cache = new Cache();

		ISchemaController ISchemaMaker.Make()
		{
			return new DocumentController();
		}
	}

	/// <summary>
	/// Sadly, this c# vanity class is required to work-around Xml-Serializer.
	/// </summary>
	class DocumentController : ISchemaController
	{
		public string NameOfSchemaOfSchema
		{
			get { return SystemSchema.SchemaName; }
		}

		/// <summary>
		/// For IntelliSense use. The _base class is a fully loaded schema with all description
		/// properties set.
		/// </summary>
		public Schema Schema  // not deserialized, must not be virtual
		{
			get
			{
				return Document.Make();
			}
		}
		public string SchemaText  // not deserialized, must not be virtual
		{
			get { return Document.SchemaText; }
		}

		public System.Collections.Generic.List<Interfaces.AutoCompleteItem> CustomizeAutoCompleteItems(Instance instance, System.Collections.Generic.List<Interfaces.AutoCompleteItem> items)
		{
			return items;
		}

		public bool OnCustomValue(Instance instance, Token token)
		{
			return false;
		}

		public bool OnSave(string fileName, string text)
		{
			return false;
		}

		public void RefreshUiAutoCompleteItems(string uiDoc)
		{
			// Nothing
		}

	}

}
