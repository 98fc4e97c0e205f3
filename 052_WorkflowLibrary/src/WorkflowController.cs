/*
 * Gives a workflow text editor its schema and its support for "{...}" variable references, and
 * compiles workflow text to JSON when a file is saved. The constructor loads the workflow schema
 * silently. After that, RefreshUiAutoCompleteItems parses a UI document into ixralioUi. Setting
 * that property rebuilds two sorted lists: flat properties and lists. OnCustomValue and
 * CustomizeAutoCompleteItems both go through GetCustomDataItems. That method picks one of these
 * lists by the kind of field being edited. It then adds names drawn from the tree around the
 * edited instance: loop iterators, earlier set actions, event context and session context. Until a
 * UI document parses, the UI lists stay empty.
 */
using ParseLibrary;
using ParseLibrary.Extensions;
using ParseLibrary.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WorkflowLibrary.Schemas;

namespace WorkflowLibrary
{
	public class WorkflowController : ISchemaController
	{
		private IUi ui = null;
		private IFileSystem fileSystem;
		private IWorkflowSchema workflowSchema = null;
		private ISchemaMaker blankSchemaMaker = null;
		private IWorkflowCompiler workflowCompiler = null;
		private ParseLibrary.GeneratedSchemas.GeneratedSchema ixralioUi = null;
		/// <summary>
		/// Dotted paths of primitive UI fields, such as "ui.title". These are offered where a
		/// property value is edited.
		/// </summary>
		private List<DataItem> ixralioUiFlatProperties = new List<DataItem>();
		/// <summary>
		/// Dotted paths of OneOrMore and Many UI fields. These are offered for ui_list_name symbols
		/// and are searched by FindClassForVariable.
		/// </summary>
		private List<DataItem> ixralioUiLists = new List<DataItem>();
		Schema schema = null;
		string schemaText = null;


		internal WorkflowController(IUi ui, IFileSystem fileSystem, IWorkflowSchema workflowSchema, IWorkflowCompiler workflowCompiler, ISchemaMaker blankSchemaMaker)
		{
			this.workflowSchema = workflowSchema;
			this.ui = ui;
			this.fileSystem = fileSystem;
			this.workflowCompiler = workflowCompiler;
			this.blankSchemaMaker = blankSchemaMaker;
			ReloadIxralioWorkflowSchema(true);
		}

		public string NameOfSchemaOfSchema => WorkflowSchemaSchema.Name;

		/// <summary>
		/// Assigning through this property, rather than to the field, is what keeps the two item
		/// lists in step with the current UI schema.
		/// </summary>
		private ParseLibrary.GeneratedSchemas.GeneratedSchema IxralioUi
		{
			get { return this.ixralioUi; }
			set
			{
				this.ixralioUi = value;
				UpdateDataItems();
			}
		}

		/// <summary>
		/// Walks a class recursively. Primitive fields go to flatProperties, and OneOrMore and Many
		/// fields go to lists, each under the dotted path. One fields are followed into their
		/// class. processedClasses stops a class from being expanded twice, so cycles end. Example:
		/// root has "title" and a One field "user" of a class with "name", which gives "ui.title"
		/// and "ui.user.name".
		/// </summary>
		private void BuildDataItems(ParseLibrary.GeneratedSchemas.GeneratedSchema schema, string path, ParseLibrary.GeneratedSchemas.Class klass, List<string> processedClasses, List<DataItem> flatProperties, List<DataItem> lists)
		{
			foreach (var p in klass.Field_OfTypePrimitive)
				flatProperties.Add(new DataItem(path + "." + p.GetName(), p.Description, p, DataItemType.UiSettings));

			foreach (var l in klass.Field_OfTypeOneOrMore)
				lists.Add(new DataItem(path + "." + l.GetName(), l.Description, l, DataItemType.UiSettings));

			foreach (var l in klass.Field_OfTypeMany)
				lists.Add(new DataItem(path + "." + l.GetName(), l.Description, l, DataItemType.UiSettings));

			foreach (var o in klass.Field_OfTypeOne)
			{
				// A One field whose class is not found in the schema adds nothing.
				var oKlass = schema.Class.FirstOrDefault(c => c.Name == o.ClassName);
				if (oKlass != null && !processedClasses.Contains(oKlass.Name))
				{
					processedClasses.Add(oKlass.Name);
					BuildDataItems(schema, path + "." + o.GetName(), oKlass, processedClasses, flatProperties, lists);
				}
			}
		}

		private void UpdateDataItems()
		{
			// New lists are built instead of clearing the old ones, so a list obtained earlier is
			// not changed.
			ixralioUiFlatProperties = new List<DataItem>();
			ixralioUiLists = new List<DataItem>();
			if (ixralioUi != null)
			{
				// The first class of the UI schema is the root, under the prefix "ui". A schema
				// with no classes adds no items.
				var rootClass = ixralioUi.Class.FirstOrDefault();
				if (rootClass != null)
					BuildDataItems(ixralioUi, "ui", rootClass, new List<string>(), ixralioUiFlatProperties, ixralioUiLists);
			}

			// Sort uses DataItem's default ordering.
			ixralioUiFlatProperties.Sort();
			ixralioUiLists.Sort();
		}

		/// <summary>
		/// Claims a token whose raw text begins with "{" and returns true even when it reports an
		/// error. Tokens of any other type, and tokens without the brace, return false and are left
		/// to normal parsing.
		/// </summary>
		public bool OnCustomValue(Instance instance, Token token)
		{
			var items = this.GetCustomDataItems(instance);

			if (token.Type == TokenType.Token)
			{
				if (!token.RawText.StartsWith("{"))
					return false;

				// The text is stored before it is validated, so a primitive instance holds it even
				// when an error is added.
				if (instance is PrimitiveInstance)
					((PrimitiveInstance)instance).StringValue = token.Text;

				// A known name is highlighted as a keyword and needs no shape check.
				if (items.Any(x => x.CurlyName == token.Text))
				{
					token.Highlight = Highlight.Keyword;
					return true;
				}

				// Unknown names are accepted if well formed. Example: "{}" ends with "}", has no
				// inner braces, but is shorter than 3 characters, so it is reported. "{a{b}" is
				// reported because its inner text "a{b" contains "{".
				if (!token.Text.EndsWith("}") || token.Text.Substring(1, token.Text.Length - 2).Contains("{") || token.Text.Substring(1, token.Text.Length - 2).Contains("}") || token.Text.Length < 3)
				{
					token.AddError(ErrorNumber.InvalidToken, "Variable references should start and end with '{' and '}'. Actual '" + token.Text + "'.", false);
					return true;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Appends this controller's items to the caller's list and returns that same list. Each
		/// new entry keeps its DataItem in Tag.
		/// </summary>
		public List<AutoCompleteItem> CustomizeAutoCompleteItems(Instance instance, List<AutoCompleteItem> items)
		{
			var customItems = this.GetCustomDataItems(instance);

			items.AddRange(customItems.Select(x => new AutoCompleteItem(x.CurlyName, x.CurlyName, null, null, x.HelpText) { Tag = x }).ToList());

			return items;
		}

		/// <summary>
		/// A document that fails with CompileException or ParseException sets ixralioUi to null,
		/// which empties both UI lists. Other exceptions propagate.
		/// </summary>
		public void RefreshUiAutoCompleteItems(string uiDoc)
		{
			ParseLibrary.GeneratedSchemas.GeneratedSchema ui = null;
			try
			{
				ui = ParseLibrary.GeneratedSchemas.GeneratedSchema.Make(Parser.Parse(uiDoc, null, SystemSchema.Make("Schema", null)));
			}
			catch (CompileException)
			{ }
			catch (ParseException)
			{ }

			this.IxralioUi = ui;
		}

		private enum AutoCompleteType
		{
			None,
			List,
			Property,
		}

		/// <summary>
		/// Chooses the item source by the name of the edited field. Symbol or enum instances that
		/// match none of these names fall through to the primitive check.
		/// </summary>
		private AutoCompleteType GetAutoCompleteType(Instance instance)
		{
			if (instance is SymbolInstance)
			{
				if (((SymbolInstance)instance).Field.Name.Contains("ui_list_name"))
					return AutoCompleteType.List;
				if (((SymbolInstance)instance).Field.Name.Contains("list_variable_name"))
					return AutoCompleteType.None;
				if (((SymbolInstance)instance).Field.Name.Contains("variable"))
					return AutoCompleteType.None;
			}
			else if (instance is EnumInstance)
			{
				if (((EnumInstance)instance).Field.Name.Contains("event"))
					return AutoCompleteType.None;
			}

			if (instance is PrimitiveInstance)
				return AutoCompleteType.Property;

			return AutoCompleteType.None;
		}

		/// <summary>
		/// Items come from List or Property only. None returns an empty list. Both kinds also get
		/// iterator, declared, event and session items, and the combined result is sorted.
		/// </summary>
		private List<DataItem> GetCustomDataItems(Instance instance)
		{
			var items = new List<DataItem>();

			var autoCompleteType = GetAutoCompleteType(instance);
			if (autoCompleteType == AutoCompleteType.List)
				items.AddRange(this.ixralioUiLists);
			else if (autoCompleteType == AutoCompleteType.Property)
				items.AddRange(this.ixralioUiFlatProperties);

			if (autoCompleteType == AutoCompleteType.List || autoCompleteType == AutoCompleteType.Property)
			{
				if (instance != null)
				{
					var iteratorVariables = this.GetIteratorVariables(instance);
					items.AddRange(iteratorVariables);

					var declaredVariables = GetDeclaredVariables(instance);
					items.AddRange(declaredVariables);

					var eventData = this.GetEventData(instance);
					items.AddRange(eventData);

					var sessionData = this.GetSessionData(instance);
					items.AddRange(sessionData);
				}
			}

			items.Sort();
			return items;
		}

		/// <summary>
		/// Climbs from the nearest composite through the workflow model's parents. At each action,
		/// it collects the Set actions before it among its siblings. Example: sibling actions [Set
		/// a, Set b, current] give a and b, and then the siblings before the enclosing block are
		/// checked, and so on upward.
		/// </summary>
		private List<DataItem> GetDeclaredVariables(Instance instance)
		{
			var items = new List<DataItem>();

			instance = instance.GetAncestors(true).OfType<CompositeInstance>().First();
			var action = GeneratedSchemas.CoreWorkflow.IxralioWorkflowModel.Make((CompositeInstance)instance);
			while (action != null)
			{
				if (action is GeneratedSchemas.CoreWorkflow.Action)
				{
					var action2 = (GeneratedSchemas.CoreWorkflow.Action)action;
					var setActions = PreviousActionsOf(action2).OfType<GeneratedSchemas.CoreWorkflow.Set>();

					foreach (var action3 in setActions)
					{
						items.Add(new DataItem(action3.Variable, "", action3, DataItemType.Variable));
					}
				}

				action = action.Parent;
			}

			return items;
		}

		/// <summary>
		/// Only ActionList, When and ForEach parents are known. Any other parent yields nothing.
		/// </summary>
		private IEnumerable<GeneratedSchemas.CoreWorkflow.Action> PreviousActionsOf(GeneratedSchemas.CoreWorkflow.Action action)
		{
			IEnumerable<GeneratedSchemas.CoreWorkflow.Action> actions;
			if (action.Parent is GeneratedSchemas.CoreWorkflow.ActionList)
				actions = ((GeneratedSchemas.CoreWorkflow.ActionList)action.Parent).Action;
			else if (action.Parent is GeneratedSchemas.CoreWorkflow.When)
				actions = ((GeneratedSchemas.CoreWorkflow.When)action.Parent).Action;
			else if (action.Parent is GeneratedSchemas.CoreWorkflow.ForEach)
				actions = ((GeneratedSchemas.CoreWorkflow.ForEach)action.Parent).Action;
			else
				yield break;

			// Matches on the underlying _Instance by reference, not on the generated wrapper. If
			// no sibling matches, every sibling is returned.
			foreach (var prevAction in actions.TakeWhile(x => (object)x._Instance != (object)action._Instance))
				yield return prevAction;
		}

		/// <summary>
		/// Each enclosing for_each or for_first that names both a UI list and an iterator adds the
		/// iterator. If the list's item class is found, it also adds "iterator.field" for each
		/// primitive field. Nested loops each contribute.
		/// </summary>
		private List<DataItem> GetIteratorVariables(Instance instance)
		{
			var items = new List<DataItem>();

			var composites = instance.GetAncestors(true);
			foreach (var composite in composites)
			{
				if (composite.OfSpecificClass != null)
				{
					if (composite.OfSpecificClass.Name == "for_each" || composite.OfSpecificClass.Name == "for_first")
					{
						var sourceUiVariableName = composite.GetSymbolOverrideDefault("ui_list_name", null);
						var iteratorVariableName = composite.GetSymbolOverrideDefault("list_variable_name", null);

						if (sourceUiVariableName != null && iteratorVariableName != null)
						{
							var uiDataClass = this.FindClassForVariable(sourceUiVariableName);
							if (uiDataClass != null)
							{
								items.Add(new DataItem(iteratorVariableName, uiDataClass.Description, null, DataItemType.Iterator));
								foreach (var prop in uiDataClass.Field_OfTypePrimitive)
									items.Add(new DataItem(iteratorVariableName + "." + prop.GetName(), prop.Description, prop, DataItemType.Iterator));
							}
							else
								items.Add(new DataItem(iteratorVariableName, "", null, DataItemType.Iterator));
						}
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Finds the list item whose CurlyName equals the given name, then resolves its element
		/// class through the Field stored in Tag. A name that is not found, or that is not of a
		/// list type, returns null.
		/// </summary>
		private ParseLibrary.GeneratedSchemas.Class FindClassForVariable(string uiListName)
		{
			var uiField = this.ixralioUiLists.FirstOrDefault(di => di.CurlyName == uiListName)?.Tag as ParseLibrary.GeneratedSchemas.Field;

			if (uiField is ParseLibrary.GeneratedSchemas.OneOrMore)
			{
				var uiList = (ParseLibrary.GeneratedSchemas.OneOrMore)uiField;
				return this.ixralioUi.Class.FirstOrDefault(c => c.Name == uiList.ClassName);
			}
			else if (uiField is ParseLibrary.GeneratedSchemas.Many)
			{
				var uiList = (ParseLibrary.GeneratedSchemas.Many)uiField;
				return this.ixralioUi.Class.FirstOrDefault(c => c.Name == uiList.ClassName);
			}

			return null;
		}

		/// <summary>
		/// Only the nearest "when" ancestor counts. Its event enum item must carry a
		/// "context_variables" attribute naming a class in the edited field's schema. If any link
		/// is missing, the result is empty.
		/// </summary>
		private List<DataItem> GetEventData(Instance instance)
		{
			var items = new List<DataItem>();

			var whenComposites = instance.GetAncestors(true);
			var whenInstance = (CompositeInstance)whenComposites.FirstOrDefault(x => x.OfSpecificClass != null && x.OfSpecificClass.Name == "when");
			if (whenInstance == null)
				return items;

			var eventObject = whenInstance.Find("event");
			if (!(eventObject is EnumInstance))
				return items;

			var eventInstance = (EnumInstance)eventObject;
			var eventItem = eventInstance.EnumItem;
			if (eventItem == null)
				return items;

			string contextName;
			if (!eventItem.Attributes.TryGetValue("context_variables", out contextName))
				return items;

			Klass contextClass;
			if (!instance.Field.Schema.Classes.TryGetValue(contextName, out contextClass))
				return items;

			AddContext(items, contextClass, "event", DataItemType.EventContext);
			return items;
		}

		/// <summary>
		/// Adds fields of a "session" class, if the schema has one, under the "session" prefix.
		/// They are tagged EventContext like event data.
		/// </summary>
		private List<DataItem> GetSessionData(Instance instance)
		{
			var items = new List<DataItem>();

			Klass contextClass;
			if (!instance.Field.Schema.Classes.TryGetValue("session", out contextClass))
				return items;

			AddContext(items, contextClass, "session", DataItemType.EventContext);
			return items;
		}

		/// <summary>
		/// Flattens composite fields recursively into dotted names. Example: prefix "event" with
		/// composite "user" holding "id" gives "event.user.id". Composite fields themselves get no
		/// item.
		/// </summary>
		private void AddContext(List<DataItem> items, Klass contextClass, string prefix, DataItemType dataItemType)
		{
			var fields = contextClass.GetAllFields(false);
			foreach (var field in fields)
			{
				if (field is CompositeField)
				{
					var composite = (CompositeField)field;
					AddContext(items, composite.OfClass, prefix + "." + field.Name, dataItemType);
				}
				else
				{
					var curlyName = prefix + "." + field.Name;
					items.Add(new DataItem(curlyName, field.Description, field, dataItemType));
				}
			}
		}

		/// <summary>
		/// The schema is rebuilt only when the discovered text differs from the stored text. A null
		/// result is replaced by a blank schema, so callers normally see a non-null Schema after a
		/// successful load. Exceptions are shown only when not silent; otherwise they are dropped.
		/// </summary>
		private void LoadSchema(bool silent)
		{
			try
			{
				var text = workflowSchema.DiscoverWorkflowSchema(silent);
				if (text != this.schemaText)
				{
					this.schemaText = text;
					this.Schema = workflowSchema.MakeSchema(silent, this.schemaText, this);
				}

				if (this.Schema == null)
					this.Schema = this.blankSchemaMaker.Make().Schema;
			}
			catch (Exception ex)
			{
				if (!silent && ui != null)
					ui.ShowError("Failed to load ixralio_workflow schema", ex.ToString());
			}
		}

		public string SchemaText => this.schemaText;

		public Schema Schema { get => this.schema; set => this.schema = value; }

		public void ReloadIxralioWorkflowSchema(bool silent)
		{
			LoadSchema(silent);
		}

		/// <summary>
		/// Writes the JSON next to the source under the same name. Example: "flows/order.wf"
		/// becomes "flows/order.json". Returns false on compile errors or write failure, after
		/// showing them.
		/// </summary>
		public bool OnSave(string fileName, string text)
		{
			string errorMessage;
			string json = CompileToJson(text, Path.GetFileNameWithoutExtension(fileName), out errorMessage);

			if (!String.IsNullOrEmpty(errorMessage))
			{
				ui.ShowError("Errors occurred while compiling the workflow", errorMessage);
				return false;
			}

			var outputFilename = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".json");

			try
			{
				fileSystem.WriteAllText(outputFilename, json);
				return true;
			}
			catch (Exception ex)
			{
				ui.ShowError("Error writing rules engine configuration", "Filename: " + outputFilename + Environment.NewLine + Environment.NewLine + ex.ToString());
			}

			return false;
		}

		/// <summary>
		/// Discovers the schema text again on each call instead of using the cached Schema. If the
		/// compiler reports messages, only the first five are kept, separated by blank lines.
		/// Example: seven messages show five. The JSON is returned even when errorMessage is set.
		/// </summary>
		public string CompileToJson(string text, string name, out string errorMessage)
		{
			errorMessage = null;

			var workflowSchema = this.workflowSchema.DiscoverWorkflowSchema(true);
			List<string> messages;
			var json = this.workflowCompiler.CompileToJson(text, workflowSchema, name, out messages);
			if (messages.Any())
			{
				var sb = new StringBuilder();
				foreach (var m in messages.Take(5))
				{
					if (sb.Length != 0)
						sb.AppendLine();

					sb.AppendLine(m);
				}

				errorMessage = sb.ToString();
			}

			return json;
		}
	}
}
