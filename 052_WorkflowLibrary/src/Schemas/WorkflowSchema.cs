/*
 * Builds the workflow schema for the parser. Discovery providers supply schema fragments, which
 * are cached and appended after the embedded core schema text. The combined text is parsed into a
 * Schema whose root class gets a validator. The validator checks that each when block uses only
 * the actions and conditions that its event allows. A discovery failure falls back to the core
 * text alone, and a parse failure falls back to an empty schema.
 */
namespace WorkflowLibrary.Schemas
{
	using System;
	using System.Reflection;
	using System.Text;
	using System.Linq;
	using System.Collections.Generic;
	using ParseLibrary;
	using ParseLibrary.Interfaces;

	public class WorkflowSchema : IWorkflowSchema, ISchemaMaker
    {
		private IFileSystem fileSystem;
		private IUi ui;
		private ISchemaControllerFactory workflowControllerFactory;
		private List<ISchemaDiscovery> schemaDiscoverers;

        public static string CoreSchemaText
        {
            get
            {
                // The getter calls the resource reader on every access.
                return ParseLibrary.Utilities.ResourceReader.Read("WorkflowLibrary.Workflow.h-schema", typeof(WorkflowSchema).Assembly);
            }
        }

        /// <summary>
        /// Cache of discovered fragments: discovery runs only while it is empty, and
        /// SetDiscoveredSchemas replaces it.
        /// </summary>
        private List<DiscoveredSchema> discoveredSchemas = new List<DiscoveredSchema>();
		/// <summary>
		/// Used as a set keyed by the full exception text, so quiet calls report each distinct
		/// discovery error once.
		/// </summary>
		private Dictionary<string, object> seenDiscoveryErrors = new Dictionary<string, object>();


		public WorkflowSchema(IFileSystem fileSystem, IUi ui, ISchemaControllerFactory workflowControllerFactory, List<ISchemaDiscovery> schemaDiscoverers)
		{
			this.ui = ui;
			this.fileSystem = fileSystem;
			this.workflowControllerFactory = workflowControllerFactory;
			this.schemaDiscoverers = schemaDiscoverers;
		}

		public Schema MakeSchema(bool quiet, ISchemaController workflowController)
		{
			var ixralioWorkflowSchema = DiscoverWorkflowSchema(quiet);

			return MakeSchema(quiet, ixralioWorkflowSchema, workflowController);

		}

		public Schema MakeSchema(bool quiet, string ixralioWorkflowSchema, ISchemaController workflowController)
		{
			// A null text skips parsing and returns an empty schema named Workflow.
			if (ixralioWorkflowSchema != null)
			{
				try
				{
					var wfSchema = SystemSchema.ParseUserSchema(ixralioWorkflowSchema, SchemaName);
					// Custom values go to the supplied controller; a null controller throws here,
					// and the catch turns that into an empty schema.
					wfSchema.OnCustomValue = workflowController.OnCustomValue;
					wfSchema.RootClass.Validator = ValidateWorkflow;

					return wfSchema;
				}
				catch (System.Exception e)
				{
					if (!quiet) { ui.ShowError("Parse workflow schema failed", e.ToString()); }
				}
			}

			return new Schema(SchemaName);
		}

		/// <summary>
		/// Errors are attached to tokens of the parsed instance rather than returned; every path
		/// returns null.
		/// </summary>
		private static List<ValidationError> ValidateWorkflow(CompositeInstance root)
		{
			var wf = GeneratedSchemas.CoreWorkflow.IxralioWorkflow.Make(root);
			foreach(var when in wf.When)
			{
				var eventinst = (EnumInstance)when._Instance.Find("event");
				if (eventinst != null && eventinst.EnumItem != null)
				{
					string available_tasks;
					// An event item without an available_tasks attribute falls back to the class
					// named common_tasks.
					if (!eventinst.EnumItem.Attributes.TryGetValue("available_tasks", out available_tasks))
							available_tasks = "common_tasks";

					Klass klass;
					if (!root.Field.Schema.Classes.TryGetValue(available_tasks, out klass))
					{
						// The error is put on the event token, and the return stops validation of
						// all remaining when blocks.
						eventinst.ValueToken.AddError(ErrorNumber.ValidationError, "Schema error, attribute available_tasks \"" + available_tasks + "\". Definition of the type_list could not be found.");
						return null;
					}
					var possibleConcreteClasses = klass.GetPossibleConcreteClasses();

					// EnumerateActions also walks nested actions, so an action inside an If or
					// ForEach is checked too.
					foreach(var actionTaskInWorkflow in when.EnumerateActions())
					{
						if (!possibleConcreteClasses.Contains(actionTaskInWorkflow._Instance.OfSpecificClass))
						{
							actionTaskInWorkflow._Instance.Token.AddError(ErrorNumber.ValidationError, "Action '" + actionTaskInWorkflow._Instance.OfSpecificClass.Name + "' cannot be used in workflow for a '" + eventinst.EnumItem.ItemName + "' event.");
						}
					}

					// Same checks for the conditions tasks
					foreach(var conditionTaskInWorkflow in when._Instance.Descendants.OfType<CompositeInstance>().Where(x => x.OfSpecificClass.HasAncestor("condition")))
					{
						// Descendants covers the whole when subtree, so a condition nested at any
						// depth is checked against the same allowed set.
						if (!possibleConcreteClasses.Contains(conditionTaskInWorkflow.OfSpecificClass))
						{
							conditionTaskInWorkflow.Token.AddError(ErrorNumber.ValidationError, "Condition '" + conditionTaskInWorkflow.OfSpecificClass.Name + "' cannot be used in workflow for a '" + eventinst.EnumItem.ItemName + "' event.");
						}
					}
				}
			}

			return null;
		}

		public string DiscoverWorkflowSchema(bool quiet)
		{
			try
			{
				// Discoverers run only while the cache is empty, so if they return nothing the
				// next call runs them again.
				if (this.discoveredSchemas.Count == 0)
				{
					foreach(var schemaDiscoverer in this.schemaDiscoverers)
					{
						this.discoveredSchemas.AddRange(schemaDiscoverer.Discover());
					}
				}

				// All is true on an empty list, so zero fragments throw too, as do, for example,
				// two Info entries and nothing else.
				if (this.discoveredSchemas.All(x => x.Type == DiscoveredSchemaType.Error || x.Type == DiscoveredSchemaType.Info))
				{
					throw new ApplicationException("No components were discovered. Please ensure that the agent is installed and try again.");
				}
					
				var workflowSchemaText = new StringBuilder();
				workflowSchemaText.AppendLine(CoreSchemaText);
				workflowSchemaText.AppendLine("# END Core Schema #######################################################");

				foreach (var schemaInfo in this.discoveredSchemas)
				{
					workflowSchemaText.AppendLine();
					workflowSchemaText.AppendLine();

					if (schemaInfo.SourceInfo != null)
					{
						foreach (var kvp in schemaInfo.SourceInfo)
						{
							workflowSchemaText.AppendLine("# " + kvp.Key + ": " + kvp.Value);
						}
					}

					if (!string.IsNullOrEmpty(schemaInfo.OriginalSchemaText))
					{
						workflowSchemaText.AppendLine("# json schema:");
						// For example, "a\r\n\r\nb" splits to "a" and "b" and is appended as a
						// newline, "# a", a newline, "# b" and a newline, so it stays commented
						// out.
						var lines = schemaInfo.OriginalSchemaText.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
						var txt = Environment.NewLine + "# " + string.Join(Environment.NewLine + "# ", lines) + Environment.NewLine;
						workflowSchemaText.Append(txt);
					}
		
					workflowSchemaText.AppendLine();
					workflowSchemaText.AppendLine(schemaInfo.SystemSchemaText);
					workflowSchemaText.AppendLine();
				}
			
				return workflowSchemaText.ToString();
			}
			catch(Exception e)
			{
				// Non-quiet calls always show the error, while quiet calls show it only the first
				// time that exact exception text appears; the text is recorded either way.
				if (!quiet || !this.seenDiscoveryErrors.ContainsKey(e.ToString()))
				{
					if (!this.seenDiscoveryErrors.ContainsKey(e.ToString()))
						this.seenDiscoveryErrors.Add(e.ToString(), null);

					ui.ShowError("Discover Schema", "An error occurred" + Environment.NewLine + Environment.NewLine + e.Message + Environment.NewLine + Environment.NewLine + e.ToString());
				}
				// On any discovery error, only the core schema is returned, without discovered
				// fragments.
				return CoreSchemaText;
			}
		}

        public string SchemaName
        {
            get { return "Workflow"; }
        }

        // interface ISchemaMaker
        public ISchemaController Make()
        {
            return this.workflowControllerFactory.MakeSchemaController();
        }

		public void SetDiscoveredSchemas(List<DiscoveredSchema> schemas)
		{
			// A non-empty list makes DiscoverWorkflowSchema skip the discoverers and use these
			// fragments.
			this.discoveredSchemas = schemas;
		}
	}
}
