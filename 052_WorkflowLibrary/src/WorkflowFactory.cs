/*
 * Builds the workflow components and wires them together. The workflow schema, discovery, plugins
 * and schema makers are created lazily once and then reused. Compilers and controllers are new on
 * each call. The discovery folder list contains workspace folders when not installed, plus folders
 * from workflow options, and it is refilled in place whenever those options change.
 * SetSchemaDiscovery and SetWorkflowPlugins only affect objects built after they are called. For
 * example, the workflow schema captures its discovery object when first created.
 */
using ParseLibrary;
using ParseLibrary.Interfaces;
using ParseLibrary.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WorkflowLibrary.GeneratedSchemas.WorkflowOptions;
using WorkflowLibrary.Schemas;

namespace WorkflowLibrary
{
	public class WorkflowFactory
	{
		#region Fields
		IUi ui;
		IEnumerable<IConfigurableOptions> configurableOptions = null;
		/// <summary>
		/// The same list object is handed to the discovery object, so later edits here change what
		/// it searches.
		/// </summary>
		List<DirectoryInfo> directoriesToDiscoverFrom = null;
		ISchemaMaker blankSchemaMaker = null;
		IWorkflowPlugins workflowPlugins = null;
		IWorkflowSchema workflowSchema = null;
		ISchemaDiscovery schemaDiscovery = null;
		IDiscoveredSchemaToSystemSchema discoveredSchemaToSystemSchema = null;
		IxralioComponentSchema ixralioComponentSchema = null;
		ISchemaMaker taskSchema = null;
		ISchemaMaker ecaSchema = null;
		ISchemaMaker documentSchema = null;
		ISchemaMaker modelSchema = null;
		#endregion

		public WorkflowFactory(IUi ui)
		{
			this.ui = ui;

			this.directoriesToDiscoverFrom = new List<DirectoryInfo>();

			if (!Constants.IsInstalled)
			{
				this.directoriesToDiscoverFrom.AddRange(WorkspaceDirectories.GetWorkspaceDirectories(WorkspaceDirectories.Platform.SameAsCurrentProcess));
			}
		}

		/// <summary>
		/// Builds the options list once. Later calls return the same instance with its Changed
		/// handler already attached.
		/// </summary>
		public IEnumerable<IConfigurableOptions> GetConfigurableOptions()
		{
			if(this.configurableOptions == null)
			{
				var workflowOptions = new ConfigurableOptions()
				{
					Name = "Workflow Options",
					FileName = "workflow_options",
					DefaultOptions = ResourceReader.Read("WorkflowLibrary.WorkflowOptions.h-doc")
				};
				workflowOptions.Changed += WorkflowOptions_Changed;

				this.configurableOptions = new List<IConfigurableOptions>()
				{
					workflowOptions
				};
			}

			return this.configurableOptions;
		}

		/// <summary>
		/// If the user options fail to parse or build, the embedded defaults are used instead. A
		/// failure in the defaults propagates. The folder list is then rebuilt from workspace
		/// folders and the chosen options.
		/// </summary>
		private void WorkflowOptions_Changed(IConfigurableOptions source)
		{
			WorkflowOptions o = null;
			try
			{
				o = WorkflowOptions.Make(Document.Parse(source.Options, source.FileName));
			}
			catch (Exception)
			{
				o = WorkflowOptions.Make(Document.Parse(source.DefaultOptions, source.FileName + " defaults"));
			}

			// The existing list is refilled in place, so a discovery object created earlier with this
			// list sees these folders.
			this.directoriesToDiscoverFrom.Clear();
			if (!Constants.IsInstalled)
			{
				this.directoriesToDiscoverFrom.AddRange(WorkspaceDirectories.GetWorkspaceDirectories(WorkspaceDirectories.Platform.SameAsCurrentProcess));
			}

			foreach(var p in o.FolderToDiscoverFrom.Select(x => x.PathValue))
			{
				this.directoriesToDiscoverFrom.Add(new DirectoryInfo(p));
			}
		}

		private IUi GetUi()
		{
			return this.ui;
		}

		public ISchemaControllerFactory MakeWorkflowControllerFactory()
		{
			return new WorkflowControllerFactory(this);
		}

		private ISchemaMaker GetBlankSchemaMaker()
		{
			if (this.blankSchemaMaker == null)
				this.blankSchemaMaker = new BlankSchema();

			return this.blankSchemaMaker;
		}

		/// <summary>
		/// Every component shares the single file system instance.
		/// </summary>
		private IFileSystem GetFileSystem()
		{
			return FileSystem.GetSingleton();
		}

		/// <summary>
		/// Each controller gets a new compiler, but it shares the cached schema, blank schema maker
		/// and file system.
		/// </summary>
		internal ISchemaController MakeWorkflowController()
		{
			return new WorkflowController(GetUi(), GetFileSystem(), GetWorkflowSchema(), MakeWorkflowCompiler(), GetBlankSchemaMaker());
		}

		public void SetWorkflowPlugins(IWorkflowPlugins workflowPlugins)
		{
			this.workflowPlugins = workflowPlugins;
		}

		private IWorkflowPlugins GetWorkflowPlugins()
		{
			if (this.workflowPlugins == null)
				this.workflowPlugins = new WorkflowPlugins();

			return this.workflowPlugins;
		}

		public IWorkflowCompiler MakeWorkflowCompiler()
		{
			// Each compiler gets a new preprocessor and a new controller factory, but it uses
			// whichever plugins are cached at call time. If none have been set, defaults are used.
			return new WorkflowCompiler(new WorkflowPreprocessor(), MakeWorkflowControllerFactory(), GetWorkflowPlugins());
		}

		public IWorkflowSchema GetWorkflowSchema()
		{
			if (this.workflowSchema == null)
			{
				// Created once with a single discovery source. Replacing discovery afterwards does
				// not reach this instance.
				this.workflowSchema = new WorkflowSchema(GetFileSystem(), GetUi(), MakeWorkflowControllerFactory(), new List<ISchemaDiscovery>() { GetSchemaDiscovery() });
			}

			return this.workflowSchema;
		}

		public void SetSchemaDiscovery(ISchemaDiscovery schemaDiscovery)
		{
			this.schemaDiscovery = schemaDiscovery;
		}

		public ISchemaDiscovery GetSchemaDiscovery()
		{
			if (this.schemaDiscovery == null)
				this.schemaDiscovery = new SchemaDiscoveryFromNativeDllResources(this.GetDiscoveredSchemaToSystemSchema(), this.directoriesToDiscoverFrom);

			return this.schemaDiscovery;
		}

		public IDiscoveredSchemaToSystemSchema GetDiscoveredSchemaToSystemSchema()
		{
			if (this.discoveredSchemaToSystemSchema == null)
				this.discoveredSchemaToSystemSchema = new DiscoveredSchemaToSystemSchema(this.GetIxralioComponentToSystemSchema());

			return this.discoveredSchemaToSystemSchema;
		}

		private IxralioComponentSchema GetIxralioComponentSchema()
		{
			if (this.ixralioComponentSchema == null)
				this.ixralioComponentSchema = new IxralioComponentSchema();

			return this.ixralioComponentSchema;
		}

		/// <summary>
		/// Returns the cached component schema, seen through its converter interface.
		/// </summary>
		private IIxralioComponentToSystemSchema GetIxralioComponentToSystemSchema()
		{
			return GetIxralioComponentSchema();
		}

		internal ISchemaMaker GetTaskSchema()
		{
			if (this.taskSchema == null)
				this.taskSchema = new WorkflowSchemaSchema();

			return this.taskSchema;
		}

		/// <summary>
		/// This is a separate instance from the one GetIxralioComponentSchema returns.
		/// </summary>
		internal ISchemaMaker GetEcaSchema()
		{
			// This caches a second instance of the same type, which is not shared with discovery.
			if (this.ecaSchema == null)
				this.ecaSchema = new IxralioComponentSchema();

			return this.ecaSchema;
		}

		internal ISchemaMaker GetDocumentSchema()
		{
			if (this.documentSchema == null)
				this.documentSchema = new Document();

			return this.documentSchema;
		}

		internal ISchemaMaker GetModelSchema()
		{
			if (this.modelSchema == null)
				this.modelSchema = new ModelSchema();

			return this.modelSchema;
		}
	}
}
