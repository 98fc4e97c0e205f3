/*
 * Finds schema text in managed assembly resources and in native DLL resources, converts component
 * schema text into system schema text, and loads workflow plugins. For native DLLs,
 * SchemaDiscoveryFromNativeDllResources scans directories and pulls each file's ECA_SCHEMA
 * resources through NativeSchemaResourceExtractor. It joins the non-JSON texts and passes them to
 * DiscoveredSchemaToSystemSchema. That class parses the text into a component model and emits an
 * event enum, task classes with their type lists, and context classes as separate text blocks.
 * Managed resources are stored as system schema text as they are, with no translation.
 * WorkflowPlugins composes plugins through MEF and asks each in turn to compile a configuration
 * until one accepts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ParseLibrary;
using ParseLibrary.Interfaces;
using ParseLibrary.Json;
using ParseLibrary.Utilities;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent;
using WorkflowLibrary.Schemas;
using Attribute = ParseLibrary.GeneratedSchemas.Attribute;
using Task = WorkflowLibrary.GeneratedSchemas.IxralioComponent.Task;
using Schema = ParseLibrary.Schema;

namespace WorkflowLibrary {
  public static class WorkflowConstants {
    public const string DataValidatorAttributeName = "data_validator";

    /// <summary>
    /// In a development run this is a folder inside the development tree; when installed it is a
    /// folder under the machine-wide application data directory.
    /// </summary>
    public static string TaskSchemasFolder {
      get {
        if (!Constants.IsInstalled) {
          return Path.Combine(Constants.EcaEngineDevFolder_NullWhenInstalled, @"Source\WorkflowEditor\ConfigurationFiles");
        }

        var programDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        return Path.Combine(programDataFolder, @"ValroTro\EcaEngine");
      }
    }

    public static string EcaEventCategoryName {
      get { return "EcaCategory.EcaEvent"; }
    }

    public static string EcaTaskCategoryName {
      get { return "EcaCategory.EcaTask"; }
    }

    public static string IxralioSettings => "IxralioSettings";
  }

  #region Translation
  /// <summary>
  /// Turns one discovered schema text into one string of system schema blocks, built from the
  /// parsed model's events, tasks and event contexts, in that order.
  /// </summary>
  public class DiscoveredSchemaToSystemSchema : IDiscoveredSchemaToSystemSchema {
    private IIxralioComponentToSystemSchema _ixralioComponentToSystemSchema;

    public DiscoveredSchemaToSystemSchema(IIxralioComponentToSystemSchema ixralioComponentToSystemSchema) {
      _ixralioComponentToSystemSchema = ixralioComponentToSystemSchema;
    }

    /// <summary>
    /// Parsing runs before any try block, so a parse failure throws to the caller. After that, each
    /// item is translated in its own try: a failing item writes "error" and the exception text into
    /// the output, and the remaining items are still translated.
    /// </summary>
    public string TranslateDiscoveredSchemaToSystemSchema(string discoveredSchema) {
      var model = DiscoveredSchemaToIxralioComponent(discoveredSchema);

      var out1 = new StringBuilder();
      // Every event shares this one generated schema, which holds the single "event" enum plus one
      // type list per event.
      var diskSchema = SystemSchema.CreateGeneratedSchema();
      var eventsEnum = diskSchema.AddEnumDef();
      eventsEnum.Name = "event";

      foreach (var ixralioEvent in model.Event) {
        try {
          TranslateEvent(ixralioEvent, eventsEnum, diskSchema);
        } catch (Exception ex) {
          out1.AppendLine("error");
          out1.AppendLine(ex.ToString());
        }
      }

      // Written only when the enum has items, so a model with no events adds no empty enum block.
      if (eventsEnum.Item.Any()) {
        out1.AppendLine(diskSchema.ToString());
      }

      foreach (var ixralioTask in model.Task) {
        try {
          out1.AppendLine(TranslateTask(ixralioTask));
        } catch (Exception ex) {
          out1.AppendLine("error");
          out1.AppendLine(ex.ToString());
        }
      }

      foreach (var ixralioCache in model.EventContext) {
        try {
          out1.AppendLine(TranslateCache(ixralioCache));
        } catch (Exception ex) {
          out1.AppendLine("error");
          out1.AppendLine(ex.ToString());
        }
      }
      return out1.ToString();
    }

    /// <summary>
    /// Adds an enum item for the event and links it, by attributes, to a context-variables class
    /// named from the event's category and to an available-tasks type list named from the item.
    /// Example: event X in category C gives context_variables = C_context_variables and
    /// available_tasks = X_available_tasks, each passed through ToEditorSymbol.
    /// </summary>
    private void TranslateEvent(GeneratedSchemas.IxralioComponent.Event ixralioEvent, ParseLibrary.GeneratedSchemas.EnumDef eventsEnum, ParseLibrary.GeneratedSchemas.GeneratedSchema editorSchema) {
      var eventEnumItem = eventsEnum.AddItem();
      eventEnumItem.Item = ixralioEvent.Name.ToEditorSymbol();
      eventEnumItem.Description = ixralioEvent.Description;
      var contextVariablesName = eventEnumItem.AddAttribute();
      contextVariablesName.Name = "context_variables";
      // Events that share a category point at the same class name, which TranslateCache builds as
      // a partial class for each context of that category.
      contextVariablesName.Value = (ixralioEvent.Category_ThrowIfMissing.Value + "_context_variables").ToEditorSymbol();

      var availableTasksName = eventEnumItem.AddAttribute();
      availableTasksName.Name = "available_tasks";
      availableTasksName.Value = (eventEnumItem.Item + "_available_tasks").ToEditorSymbol();

      var typelist = editorSchema.AddTypeList();
      typelist.Name = availableTasksName.Value;
      // Each event's list starts with common_tasks, so tasks that name no event (see the else
      // branch in TranslateTask) are offered under every event.
      typelist.AddItem().Item = "common_tasks";
    }

    /// <summary>
    /// Emits two classes. The first is a partial accessor class named after the category's context
    /// variables, holding one field whose type is the per-context class. The second is that
    /// per-context class, which carries the com_class attribute and one field per property. Because
    /// the accessor is partial, several contexts in one category each add their own field to the
    /// same class.
    /// </summary>
    private string TranslateCache(EventContext ixralioCache) {
      var out1 = SystemSchema.CreateGeneratedSchema();
      var accessorClass = out1.AddClass();
      accessorClass.Name = (ixralioCache.Category_ThrowIfMissing.Value + "_context_variables").ToEditorSymbol();
      accessorClass.Partial = true;
      var accessorClassProperty = accessorClass.AddField_OfTypeOne();
      // Example: category C with context N gives field N, of class C_N, inside
      // C_context_variables.
      accessorClassProperty.ClassName = (ixralioCache.Category_ThrowIfMissing.Value + "_" + ixralioCache.Name).ToEditorSymbol();
      accessorClassProperty.Name = ixralioCache.Name.ToEditorSymbol();

      var clas = out1.AddClass();
      clas.Name = accessorClassProperty.ClassName;
      clas.Description = ixralioCache.Description;
      var comClass = clas.AddAttribute();
      comClass.Name = "com_class";
      comClass.Value = ixralioCache.ComClass_ThrowIfMissing.Uuid;
      // Properties are optional; without them the context class has only its com_class attribute.
      if (ixralioCache.Properties_NullIfMissing != null) {
        foreach (var contextProperty in ixralioCache.Properties_NullIfMissing.ContextProperty) {
          ContextPropertyToSystemSchemaField.Execute(contextProperty, clas);
        }
      }
      return out1.ToString();
    }

    /// <summary>
    /// Converts the task's model into a class through the injected converter. It sets the class
    /// base to "condition" or "action", adds the attributes, then lists the task name in type
    /// lists.
    /// </summary>
    private string TranslateTask(Task ixralioTask) {
      var attributes = new Dictionary<string, string> {
        {"com_class", ixralioTask.ComClass}
      };
      // create_in_session is added only when the task sets it; its value is the bool's ToString
      // passed through ToEditorSymbol.
      if (ixralioTask.CreateInSession_HasValue) {
        attributes["create_in_session"] = ixralioTask.CreateInSession.ToString().ToEditorSymbol();
      }

      var typeName = ixralioTask.Name;
      var out1 = new StringBuilder();
      var generatedSchema = _ixralioComponentToSystemSchema.ConvertIxralioComponentModelToSystemSchema(ixralioTask.Model_NullIfMissing, typeName, true);
      // The first class of the converted schema is taken as the task class. First throws when
      // there is none, which the caller's catch turns into an error block.
      var actualTask = generatedSchema.Class.First();
      actualTask.Base = IxralioTaskToTypeString.Execute(ixralioTask);
      actualTask.Description = ixralioTask.Description;
      foreach (var kvp in attributes) {
        var attribute = actualTask.AddAttribute();
        attribute.Name = kvp.Key;
        attribute.Value = kvp.Value;
      }
      out1.AppendLine(generatedSchema.ToString());

      // A task that names events is added to each event's X_available_tasks list; these names
      // match the ones TranslateEvent builds when the event value equals the event name. A task
      // with no events goes into common_tasks instead.
      if (ixralioTask.Event.Any()) {
        var availablilityTypeLists = SystemSchema.CreateGeneratedSchema();
        foreach (var eventInfo in ixralioTask.Event) {
          var availableTasks = availablilityTypeLists.AddTypeList();
          availableTasks.Name = (eventInfo.Value + "_available_tasks").ToEditorSymbol();
          availableTasks.AddItem().Item = typeName;
        }

        out1.AppendLine(availablilityTypeLists.ToString());
      }
      else {
        var availablilityTypeLists = SystemSchema.CreateGeneratedSchema();
        var availableTasks = availablilityTypeLists.AddTypeList();
        availableTasks.Name = "common_tasks";
        availableTasks.AddItem().Item = typeName;

        out1.AppendLine(availablilityTypeLists.ToString());
      }
      return out1.ToString();
    }

    /// <summary>
    /// Text that starts with "{" after trimming is read as JSON with a "schemas" array. Each string
    /// element is parsed on its own and its children are merged into one model, and non-string
    /// elements are skipped. Any other text is parsed directly as a single component text.
    /// </summary>
    public GeneratedSchemas.IxralioComponent.IxralioComponent DiscoveredSchemaToIxralioComponent(string ixralioText) {
      if (ixralioText.Trim().StartsWith("{")) {
        var json = JsonParser.FromText(ixralioText);
        var schemas = json["schemas"].Array;
        var model = IxralioComponent.Create();
        foreach (var schema in schemas) {
          if (schema.Type == JsonValue.ValueType.String) {
            var schemaModel = IxralioComponent.CreateFromText(schema.String, "");
            CompositeInstance.MergeChildren(model._Instance, schemaModel._Instance);
          }
        }
        return model;
      }
      return IxralioComponent.CreateFromText(ixralioText, "");
    }

    /// <summary>
    /// Adds one field to the context class for each property, choosing bool, int or string fields
    /// through the property's Accept dispatch.
    /// </summary>
    private class ContextPropertyToSystemSchemaField : IContextPropertyVisitor {
      private ParseLibrary.GeneratedSchemas.Class _contextClass;

      public static void Execute(ContextProperty contextProperty, ParseLibrary.GeneratedSchemas.Class contextClassToAddItTo) {
        var visitor = new ContextPropertyToSystemSchemaField(contextClassToAddItTo);
        contextProperty.Accept(visitor);
      }

      public ContextPropertyToSystemSchemaField(ParseLibrary.GeneratedSchemas.Class contextClass) {
        _contextClass = contextClass;
      }

      public void Visit(BoolContextProperty contextProperty) {
        var item = _contextClass.AddField_OfTypeBool();
        item.Name = contextProperty.Name;
        SetupField(contextProperty, item);
      }

      public void Visit(IntContextProperty contextProperty) {
        var item = _contextClass.AddField_OfTypeInt();
        item.Name = contextProperty.Name;
        SetupField(contextProperty, item);
      }

      public void Visit(StringContextProperty contextProperty) {
        var item = _contextClass.AddField_OfTypeString();
        item.Name = contextProperty.Name;
        SetupField(contextProperty, item);
      }

      /// <summary>
      /// The description is copied only when non-empty. Each field gets a dispid attribute with the
      /// property's Dispid as text.
      /// </summary>
      private void SetupField(ContextProperty contextProperty, ParseLibrary.GeneratedSchemas.Field field) {
        if (!string.IsNullOrEmpty(contextProperty.Description)) {
          field.Description = contextProperty.Description;
        }

        var dispidAttribute = field.AddAttribute();
        dispidAttribute.Name = "dispid";
        dispidAttribute.Value = contextProperty.Dispid.ToString();
      }
    }

    #region IxralioTask

    /// <summary>
    /// Maps a task's concrete kind to its base type name; Result stays null unless Accept calls one
    /// of these Visit methods.
    /// </summary>
    private class IxralioTaskToTypeString : ITaskVisitor {
      public static string Execute(Task task) {
        var visitor = new IxralioTaskToTypeString();
        task.Accept(visitor);
        return visitor.Result;
      }

      public string Result { get; private set; }

      public void Visit(Condition x) {
        Result = "condition";
      }

      public void Visit(GeneratedSchemas.IxralioComponent.Action x) {
        Result = "action";
      }
    }
    #endregion

    #region IxralioContextProperty

    /// <summary>
    /// Maps a property kind to a type-name string; the method below wraps it for a single property.
    /// </summary>
    private class ContextPropertyToIxralioPropertyType : IContextPropertyVisitor {
      public string PropertyType { get; private set; }

      public void Visit(BoolContextProperty x) {
        PropertyType = "bool";
      }

      public void Visit(StringContextProperty x) {
        PropertyType = "string";
      }

      public void Visit(IntContextProperty x) {
        PropertyType = "integer";
      }
    }

    #endregion


    private string ToIxralioPropertyType(ContextProperty contextProperty) {
      var visitor = new ContextPropertyToIxralioPropertyType();
      contextProperty.Accept(visitor);
      return visitor.PropertyType;
    }
  }
  #endregion

  /// <summary>
  /// Reads every ECA_SCHEMA resource of a native DLL as UTF-8 text through the Win32 resource API.
  /// The file is loaded as a data file, so its code is not run. The static ExtractSchemas makes a
  /// fresh instance on each call, so _schemas only ever holds one file's texts.
  /// </summary>
  public class NativeSchemaResourceExtractor {
    // load as datafile
    private const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

    [DllImport("kernel32.dll")]
    private static extern IntPtr FindResource(IntPtr hModule, IntPtr lpName, IntPtr lpType);

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr FindResource(IntPtr hModule, IntPtr lpName, string lpType);

    [DllImport("kernel32.dll")]
    private static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

    [DllImport("kernel32.dll")]
    private static extern IntPtr LockResource(IntPtr hResData);

    [DllImport("kernel32.dll")]
    private static extern IntPtr UnlockResource(IntPtr hResData);

    [DllImport("kernel32.dll")]
    private static extern IntPtr FreeResource(IntPtr hResData);

    [DllImport("kernel32.dll")]
    private static extern IntPtr LoadLibraryEx(
      string lpFileName,
        IntPtr hFile,
        uint dwFlags);

    [DllImport("kernel32.dll")]
    private static extern bool FreeLibrary(IntPtr hModule);

    [DllImport("kernel32.dll")]
    private static extern uint SizeofResource(IntPtr hModule, IntPtr hResInfo);

    [DllImport("kernel32.dll", EntryPoint = "EnumResourceNamesW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool EnumResourceNamesWithName(IntPtr hModule, string lpszType,
     EnumResNameDelegate lpEnumFunc, IntPtr lParam);  // Pass name here.

    [DllImport("kernel32.dll", EntryPoint = "EnumResourceNamesW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool EnumResourceNamesWithID(IntPtr hModule, uint lpszType,
      EnumResNameDelegate lpEnumFunc, IntPtr lParam); // Pass ID here.

    /// <summary>
    /// Win32 convention: a name or type pointer whose value fits in 16 bits is an integer ID, not a
    /// string pointer. Example: 0x65 is ID 101, while larger values are read as a UTF-16 string by
    /// GET_RESOURCE_NAME.
    /// </summary>
    private static bool IS_INTRESOURCE(IntPtr value) {
      if (((uint)(int)value) > ushort.MaxValue)
        return false;
      return true;
    }

    private static uint GET_RESOURCE_ID(IntPtr value) {
      if (IS_INTRESOURCE(value))
        return (uint)(int)value;

      throw new NotSupportedException("value is not an ID!");
    }

    private static string GET_RESOURCE_NAME(IntPtr value) {
      if (IS_INTRESOURCE(value))
        return value.ToString();

      return Marshal.PtrToStringUni(value);
    }

    /// <summary>
    /// Signature of the EnumResourceNames callback; returning true lets enumeration go on to the
    /// next name.
    /// </summary>
    private delegate bool EnumResNameDelegate(IntPtr hModule, IntPtr lpszType,
                                             IntPtr lpszName, IntPtr lParam);

    private List<string> _schemas=new List<string>();

    /// <summary>
    /// Called once per ECA_SCHEMA resource name. It finds the resource by that name, gets its size,
    /// loads and locks it, then reads the locked bytes through a read-only stream rather than
    /// copying them into a managed array first. It returns true in every case that does not throw,
    /// so a resource that cannot be found does not stop enumeration. A zero LoadResource handle
    /// throws through CheckForError.
    /// </summary>
    unsafe private bool EnumRes(IntPtr hModule, IntPtr lpszType, IntPtr lpszName, IntPtr lParam) {
      var hResInfo = IntPtr.Zero;
      var hResData = IntPtr.Zero;
      var data = IntPtr.Zero;
      try {
        hResInfo = FindResource(hModule, lpszName, "ECA_SCHEMA");
        if (hResInfo != IntPtr.Zero) {
          var datasize = SizeofResource(hModule, hResInfo);
          hResData = LoadResource(hModule, hResInfo);
          CheckForError(hResData);
          data = LockResource(hResData);
          if (data != IntPtr.Zero) {
            // Length and capacity are both the resource size, so reading stops at the resource
            // end. The UTF-8 reader also skips a leading byte-order mark if present.
            using (var stream = new UnmanagedMemoryStream((byte*)data, datasize, datasize, FileAccess.Read)) {
              using (var reader = new StreamReader(stream, Encoding.UTF8)) {
                var s = reader.ReadToEnd();
                _schemas.Add(s);
              }
            }
          }
        }
      } finally {
        if (hResInfo != IntPtr.Zero) {
          FreeResource(hResData);
        }
        data = IntPtr.Zero;
      }
      return true;
    }

    /// <summary>
    /// The callback delegate is held by this parameter for the whole native call, so it cannot be
    /// collected during enumeration. The finally block frees the module even if the callback
    /// throws.
    /// </summary>
    private void ExtractSchemas(string filePath, EnumResNameDelegate myCallback) {
      
      var moduleHandle = IntPtr.Zero;

      try {
        moduleHandle = LoadLibraryEx(filePath, IntPtr.Zero, LOAD_LIBRARY_AS_DATAFILE);

        EnumResourceNamesWithName(moduleHandle, "ECA_SCHEMA", myCallback, IntPtr.Zero);
      } finally {
        if (moduleHandle != IntPtr.Zero) {
          FreeLibrary(moduleHandle);
        }
      }
    }

    private void ExtractSchemasInternal(string filePath) {
      ExtractSchemas(filePath,EnumRes);
    }

    /// <summary>
    /// Turns a zero handle into a Win32Exception that carries the last Win32 error code.
    /// </summary>
    private static void CheckForError(IntPtr ptr) {
      if (ptr == IntPtr.Zero)
        throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
    }

    /// <summary>
    /// Returns the texts in enumeration order, or an empty list when the DLL has no such resources.
    /// </summary>
    public static IEnumerable<string> ExtractSchemas(string dllName) {
      var myResourceExtractor = new NativeSchemaResourceExtractor();
      myResourceExtractor.ExtractSchemasInternal(dllName);
      return myResourceExtractor._schemas;
    }
  }

  /// <summary>
  /// Each embedded resource, optionally filtered, becomes a DiscoveredSchema whose text is taken as
  /// system schema as it is. assemblyName and resourceName are recorded for HasSourceInfo lookups.
  /// </summary>
  public class SchemaDiscoveryFromManagedAssemblyResources : ISchemaDiscovery {
    System.Reflection.Assembly assembly;
    IncludeResourceNameDelegate includeResourceNameDelegate;

    public SchemaDiscoveryFromManagedAssemblyResources(System.Reflection.Assembly assembly, IncludeResourceNameDelegate includeResourceNameDelegate = null) {
      this.assembly = assembly;
      this.includeResourceNameDelegate = includeResourceNameDelegate;
    }

    public List<DiscoveredSchema> Discover() {
      var result = new List<DiscoveredSchema>();
      var names = ParseLibrary.Utilities.ResourceReader.GetEmbeddedResourceNames(assembly);
      foreach (var name in names) {
        // A null filter includes every resource.
        if(includeResourceNameDelegate == null || includeResourceNameDelegate(name)) {
          var schemaText = ParseLibrary.Utilities.ResourceReader.Read(name, assembly);
          var sourceInfo = new Dictionary<string, string> {
            { "assemblyName", assembly.FullName },
            { "resourceName", name },
          };
          result.Add(new DiscoveredSchema { SystemSchemaText = schemaText, SourceInfo = sourceInfo, Type = DiscoveredSchemaType.HSchema});
        }
      }
      return result;
    }
  }

  public class SchemaDiscoveryFromNativeDllResources : ISchemaDiscovery {
    private IDiscoveredSchemaToSystemSchema ixralioSchemaTranslator;
    private IEnumerable<DirectoryInfo> directoriesToScan;
    private List<DiscoveredSchema> results;

    public SchemaDiscoveryFromNativeDllResources(IDiscoveredSchemaToSystemSchema ixralioSchemaTranslator,
        IEnumerable<DirectoryInfo> directoriesToScan) {
      this.ixralioSchemaTranslator = ixralioSchemaTranslator;
      this.directoriesToScan = directoriesToScan;
    }

    /// <summary>
    /// After the first call the list is cached in results, and later calls return the same list
    /// without rescanning. An ApplicationException ends the scan and returns what was collected so
    /// far.
    /// </summary>
    public List<DiscoveredSchema> Discover() {
      try {
        if (results != null) {
          return results;
        }

        results = new List<DiscoveredSchema>();

        foreach (var dir in directoriesToScan) {
          DiscoverFromDirectory(dir.FullName);
        }
      } catch (ApplicationException) {
      }

      return results;
    }

    private void DiscoverFromDirectory(string componentsDir) {
      // Only top-level DLLs are scanned. Each file's exceptions are swallowed, so one unreadable
      // or unparsable DLL is dropped without stopping the others.
      var files = Directory.GetFiles(componentsDir, "*.dll", SearchOption.TopDirectoryOnly);
      foreach (var file in files) {
        try {
          ExtractSchema(results, file);
        } catch (Exception) {
        }
      }
    }

    /// <summary>
    /// Only the first character is checked, with no trimming, unlike
    /// DiscoveredSchemaToIxralioComponent.
    /// </summary>
    private static bool IsJsonFormatSchema(string schema) {
      return schema.Length > 1 && schema[0] == '{';
    }

    private void ExtractSchema(List<DiscoveredSchema> result, string dllName) {
      var dllNameNoPath = Path.GetFileName(dllName);

      // Files are de-duplicated by name, ignoring case, so the first directory in scan order wins.
      // Example: a\Foo.dll is kept and a later b\foo.DLL is skipped. Every entry made here has a
      // fileNoPath key, so the lookup finds it.
      if (result.Any(x => x.SourceInfo["fileNoPath"].Equals(dllNameNoPath, StringComparison.OrdinalIgnoreCase))) {
        return;
      }

      var schemas = NativeSchemaResourceExtractor.ExtractSchemas(dllName);
      // DLLs with no schema resources add no entry.
      if (!schemas.Any()) {
        return;
      }

      // Non-JSON texts are joined with a blank line between them, so they reach the translator as
      // one text.
      var originalSchemaText = string.Join(Environment.NewLine + Environment.NewLine, schemas.Where(x => !IsJsonFormatSchema(x)));
      var sourceInfo = new Dictionary<string, string> {
        { "file", dllName },
        { "fileNoPath", dllNameNoPath },
      };

      // Translation runs here, at discovery time. Per-item errors show up inside SystemSchemaText
      // as error blocks, while a parse failure throws out and the file is dropped by
      // DiscoverFromDirectory.
      result.Add(new DiscoveredSchema {
        OriginalSchemaText = originalSchemaText,
        SourceInfo = sourceInfo,
        Type = DiscoveredSchemaType.Unknown,
        SystemSchemaText = ixralioSchemaTranslator.TranslateDiscoveredSchemaToSystemSchema(originalSchemaText)
      });
    }
  }

  /// <summary>
  /// SchemaText re-reads the embedded resource each time it is read, so both Make methods parse a
  /// fresh copy under the name "Model". The explicit interface version pairs the parsed schema with
  /// its source text in a SchemaController.
  /// </summary>
  public class ModelSchema : ISchemaMaker {
    public static string SchemaText => ResourceReader.Read("WorkflowLibrary.model.h-schema", typeof(ModelSchema).Assembly);

    public static Schema Make() {
      return SystemSchema.ParseUserSchema(SchemaText, StaticSchemaName);
    }

    public string SchemaName => StaticSchemaName;

    public static string StaticSchemaName => "Model";

    ISchemaController ISchemaMaker.Make() {
      return new SchemaController(Make(), SchemaText);
    }
  }

  /// <summary>
  /// Builds a MEF catalog over each workspace directory, passing a predicate that checks for
  /// "WorkflowLibrary", and imports every IWorkflowPlugin export found.
  /// </summary>
  class WorkflowPlugins : IWorkflowPlugins {
    private CompositionContainer container;

    // ReSharper disable once UnusedAutoPropertyAccessor.Local    I need this to exist for the discovery to work.
    // ReSharper disable once MemberCanBePrivate.Local  
    [ImportMany()]
    private IEnumerable<Lazy<IWorkflowPlugin>> DiscoveredWorkflowPlugins { get; set; }

    public WorkflowPlugins() {
      var catalog = new AggregateCatalog();

      foreach (var dir in WorkspaceDirectories.GetWorkspaceDirectories(WorkspaceDirectories.Platform.AnyCpu)) {
        catalog.Catalogs.Add(new SafeDirectoryCatalog(dir.FullName, x => x.Contains("WorkflowLibrary")));
      }

      container = new CompositionContainer(catalog);
      // ComposeParts fills DiscoveredWorkflowPlugins; the Lazy wrappers create each plugin only
      // when Value is read in CompileConfiguration.
      container.ComposeParts(this);
    }

    /// <summary>
    /// Plugins are tried in order, and the first to return true ends the loop with its output kept.
    /// If none accept, compiled holds whatever the last plugin wrote, or stays empty when there are
    /// no plugins.
    /// </summary>
    public void CompileConfiguration(Dictionary<string, string> classAttributes, string data, string description, out string compiled) {
      compiled = string.Empty;
      foreach (var x in DiscoveredWorkflowPlugins) {
        if (x.Value.CompileConfiguration(classAttributes, data, description, out compiled)) {
          return;
        }
      }
    }
  }
}
