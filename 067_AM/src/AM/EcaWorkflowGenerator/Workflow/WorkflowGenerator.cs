/*
 * Turns rule conditions into indented workflow text for a rules engine and compiles that text to
 * JSON. Init builds the factory, compiler and schema discovery over the workspace and extra
 * directories. Start discovers schemas, collects condition task names from non-JSON schemas and
 * creates the task upgrader, so Init and then Start must run before any generation.
 * GenerateWorkflow walks an action collection recursively, upgrading each action's XML and writing
 * if, then, or, and, and not lines for known conditions, while GenerateFixedWorkflow concatenates
 * four fixed event blocks. All writers share the indentLevel field through UpdateWorkflow, so the
 * order of writes and indent changes sets the layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using Action = UEM.Action;
using ActionBaseCollection = UEM.ActionBaseCollection;
using System.Globalization;
using System.Xml.Linq;
using ParseLibrary.Utilities;
using WorkflowLibrary;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent;
using WorkflowLibrary.Schemas;
using WorkflowLibrary.SchemaUpgrade;

namespace AM.EcaWorkflowGenerator.Workflow
{
    public class WorkflowGenerator: DisposableObject
    {
        /// <summary>
        /// Filled by DiscoverSchemas and null until Start has run.
        /// </summary>
        public List<DiscoveredSchema> discoveredSchemas;
        public TaskUpgrader taskUpgrader;
        /// <summary>
        /// Names of condition tasks found during discovery; a condition is written to the workflow
        /// only if its identifier exactly matches one of these.
        /// </summary>
        private readonly List<string> _amConditions = new List<string>();

        private WorkflowFactory wff;
        private IWorkflowSchema workflowSchema;
        private WorkflowLibrary.Schemas.IWorkflowCompiler workflowCompiler;
        private SchemaDiscoveryFromNativeDllResources schemaDiscovery;

        private Exception _ex;

        public void Init(IEnumerable<DirectoryInfo> paths = null)
        {
            wff = new WorkflowFactory(null);
            workflowCompiler = wff.MakeWorkflowCompiler();
            // Workspace directories come first and any extra paths are appended after them.
            var discoveryPaths = WorkspaceDirectories.GetWorkspaceDirectories();

            if (paths != null)
            {
                discoveryPaths = discoveryPaths.Concat(paths);
            }

            // Discovery gets the factory's mapping to system schemas and the combined directories,
            // and is registered back on the factory before the workflow schema is fetched.
            schemaDiscovery = new SchemaDiscoveryFromNativeDllResources(wff.GetDiscoveredSchemaToSystemSchema(), discoveryPaths);
            wff.SetSchemaDiscovery(schemaDiscovery);
            workflowSchema = wff.GetWorkflowSchema();
        }

        public void Start()
        {
            DiscoverSchemas();
        }

        private void DiscoverSchemas()
        {
            // Throws when Start is called before Init.
            if (schemaDiscovery == null)
            {
                throw new ArgumentNullException("schemaDiscovery null");
            }

            discoveredSchemas = schemaDiscovery.Discover();
            workflowSchema.SetDiscoveredSchemas(discoveredSchemas);
            UpdateDataStructures();
            // Created last, after the condition names are collected; ProcessExpression uses it, so
            // generation cannot work before Start completes.
            taskUpgrader = new TaskUpgrader(discoveredSchemas);
        }

        private void UpdateDataStructures()
        {
            foreach (var schema in discoveredSchemas)
            {
                UpdateConverterMap(schema);
            }
        }

        // Only bothered about getting Condition tasks from the AM Condition schema
        private void UpdateConverterMap(DiscoveredSchema conditionSchema)
        {
            if (conditionSchema == null)
            {
                throw new ArgumentNullException("conditionSchema null");
            }

            // JSON schemas, whose trimmed text starts with a brace, are not read as condition
            // components and add no names.
            if (!conditionSchema.OriginalSchemaText.Trim().StartsWith("{"))
            {
                try
                {
                    var systemSchemaConditionTask =
                        IxralioComponent.CreateFromText(conditionSchema.OriginalSchemaText, "");

                    // Every condition-type task adds its name; a name repeated across schemas is
                    // added again, which the exact-match lookup tolerates.
                    foreach (var task in systemSchemaConditionTask.Task_OfTypeCondition)
                    {
                        _amConditions.Add(task.Name);
                    }
                }
                catch (Exception)
                {
                    // schemas that cannot be read as condition components are skipped
                }
            }
        }
        
        public string GenerateWorkflow(ActionBaseCollection actionBaseCollection, string customRuleName)
        {
            // Reset because indentLevel is shared with the fixed-workflow writers and may hold a
            // value left over from an earlier call.
            indentLevel = 0;

            var workflow = "when am_custom_rule\r\n";
            indentLevel++;
            // For a rule named Rule1 this gives Rule1 wrapped in double quotes, which becomes the
            // argument of the closing cache line.
            var ruleName = string.Format(CultureInfo.InvariantCulture, "\"{0}\"", customRuleName);

            // With one enabled condition and no children, if is written at level 1, the condition
            // at level 2 with its parameters at level 3, then then at level 2 and the cache line
            // at level 3, which is nine spaces in.
            AddChildLinks(actionBaseCollection, ref workflow, ruleName);

            return workflow;
        }

        public string GenerateFixedWorkflow(bool containsUrlRedirections, bool containsElevatedWebHosts, int engKeyHiveId)
        {
            // Example: no redirections but elevated web hosts gives cascade false and browser
            // extension true, since the extension is on if either flag is set.
            var cascadeEnabled = isCascadeEnabled(containsUrlRedirections);
            var browserExtensionEnabled = isBrowserExtensionEnabled(containsUrlRedirections, containsElevatedWebHosts);
            // The four event blocks are appended in this order, each starting again from level
            // zero.
            var workflow = GenerateConfigurationLoadedFixed(cascadeEnabled, browserExtensionEnabled, engKeyHiveId);
            workflow += GenerateSystemStoppingFixed();
            workflow += GenerateBrowserStartupFixed(cascadeEnabled);
            workflow += GenerateSessionChangedFixed();
            return workflow;
        }

        private string GenerateConfigurationLoadedFixed(string cascadeEnabled, string browserExtensionEnabled, int engKeyHiveId)
        {
            var workflow = string.Empty;

            indentLevel = 0;
            UpdateWorkflow("when configuration_loaded\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("browser_reprocess_tabs\r\n", ref workflow);
            UpdateWorkflow("clear_cache_results \"All\"\r\n", ref workflow);
            UpdateWorkflow("if\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow(string.Format(CultureInfo.InvariantCulture, "is_true {0}\r\n", cascadeEnabled), ref workflow);
            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("if\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("session_is 0 # 0 is the agent hosted rules engine and is running as elevated system user\r\n", ref workflow);
            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("chrome_incognito 0\r\n", ref workflow);
            // Three steps back from level 5 to level 2 put else level with the then that follows
            // is_true.
            indentLevel--;
            indentLevel--;
            indentLevel--;
            UpdateWorkflow("else\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("if\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("session_is 0\r\n", ref workflow);
            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;
            // The blank line ends this block before a second configuration_loaded handler, which
            // starts again from level zero.
            UpdateWorkflow("chrome_incognito 1\r\n\r\n", ref workflow);
            indentLevel = 0;
            UpdateWorkflow("when configuration_loaded\r\n", ref workflow);
            indentLevel++;
            // With extension true and hive id 5 this writes browser_extension_enable true 5.
            UpdateWorkflow(string.Format(CultureInfo.InvariantCulture, "browser_extension_enable {0} {1}\r\n\r\n", browserExtensionEnabled, engKeyHiveId), ref workflow);
            return workflow;
        }

        private static string isCascadeEnabled(bool containsUrlRedirections)
        {
            return containsUrlRedirections ? "true" : "false";
        }

        private static string isBrowserExtensionEnabled(bool containsUrlRedirections, bool containsElevatedWebHosts)
        {
            return containsUrlRedirections || containsElevatedWebHosts ? "true" : "false";
        }

        /// <summary>
        /// Writes the stop handler that sets incognito mode 2 and turns the browser extension off
        /// with hive id 0.
        /// </summary>
        private string GenerateSystemStoppingFixed()
        {
            var workflow = string.Empty;

            indentLevel = 0;
            UpdateWorkflow("when system_stopping\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("chrome_incognito 2\r\n", ref workflow);
            UpdateWorkflow(string.Format(CultureInfo.InvariantCulture, "browser_extension_enable false 0\r\n\r\n"), ref workflow);
            return workflow;
        }

        private string GenerateBrowserStartupFixed(string cascadeEnabled)
        {
            var workflow = string.Empty;

            indentLevel = 0;
            UpdateWorkflow("when browser_startup\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("if\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow(string.Format(CultureInfo.InvariantCulture, "is_true {0}\r\n", cascadeEnabled), ref workflow);
            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("if\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("equals_integer {event.browser_startup.browser_type} 1 #chrome\r\n", ref workflow);
            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("browser_network_state false {event.browser_startup.browser_type}\r\n", ref workflow);
            UpdateWorkflow("browser_refresh_tabs\r\n", ref workflow);
            // As in the configuration block, falling back from level 5 to level 2 aligns else with
            // the outer then.
            indentLevel--;
            indentLevel--;
            indentLevel--;
            UpdateWorkflow("else\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("if\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("equals_integer {event.browser_startup.browser_type} 1 #chrome\r\n", ref workflow);
            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("browser_network_state false {event.browser_startup.browser_type}\r\n\r\n", ref workflow);
            return workflow;
        }

        /// <summary>
        /// Reprocesses tabs and clears all cached results on a session change, the same first two
        /// steps as the configuration_loaded block.
        /// </summary>
        private string GenerateSessionChangedFixed()
        {
            var workflow = string.Empty;

            indentLevel = 0;
            UpdateWorkflow("when session_changed\r\n", ref workflow);
            indentLevel++;
            UpdateWorkflow("browser_reprocess_tabs\r\n", ref workflow);
            UpdateWorkflow("clear_cache_results \"All\"\r\n", ref workflow);
            return workflow;
        }

        public string OnSave(string text, out List<string> errors)
        {
            // Each save asks the workflow schema for its text and compiles the workflow against it
            // under the name CustomRuleWorkflow.
            var workflowSchemaText = workflowSchema.DiscoverWorkflowSchema(true);
            var json = workflowCompiler.CompileToJson(text, workflowSchemaText, "CustomRuleWorkflow", out errors);

            // On errors the returned string holds the first five messages, separated by blank
            // lines, in place of JSON; the errors list itself keeps them all.
            if (errors.Any())
            {
                var sb = new StringBuilder();

                foreach (var error in errors.Take(5))
                {
                    if (sb.Length != 0)
                    {
                        sb.AppendLine();
                    }

                    sb.AppendLine(error);
                }

                json = sb.ToString();
            }

            return json;
        }

        /// <summary>
        /// Each level adds three spaces, so level 2 prefixes six spaces.
        /// </summary>
        private const string indent = "   ";
        /// <summary>
        /// Shared by every writer: helpers raise it before nested lines and lower it after, and an
        /// unmatched change shifts every later line.
        /// </summary>
        private int indentLevel;

        private void UpdateWorkflow(string data, ref string workflow)
        {
            var prefix = string.Empty;

            for (var i = 0; i < indentLevel; i++)
            {
                prefix += indent;
            }

            workflow = workflow + (prefix + data);
        }

        /// <summary>
        /// Writes the outer if, the condition tree one level deeper, then then and the cache call;
        /// the cache line carries no line ending of its own.
        /// </summary>
        private void AddChildLinks(ActionBaseCollection actionBaseCollection, ref string workflow, string ruleName)
        {
            UpdateWorkflow("if\r\n", ref workflow);

            indentLevel++;
            ProcessExpression(actionBaseCollection, ref workflow);

            UpdateWorkflow("then\r\n", ref workflow);
            indentLevel++;

            var cacheResult = string.Format(CultureInfo.InvariantCulture, "am_customrule_cache_result {0}", ruleName);
            UpdateWorkflow(cacheResult, ref workflow);
        }

        private void ProcessExpression(ActionBaseCollection uemExpressions, ref string workflow)
        {
            bool isMoreThanOneExp = false;
            bool continueProcessingChild = false;

            // Several alternatives go under one or header, one level deeper, so any one of them
            // satisfies the rule.
            if (uemExpressions.Count > 1)
            {
                isMoreThanOneExp = true;

                UpdateWorkflow("or\r\n", ref workflow);
                indentLevel++;
            }

            foreach (var expression in uemExpressions)
            {
                bool foundInvertResult = false;

                var uemAction = expression as Action;

                if (uemAction == null)
                    continue;

                // The clone is the object reparsed below for each upgraded sub-condition.
                var action = uemAction.Clone() as Action;

                if (action == null || !action.Enabled)
                    continue;

                // The action is serialized to XML so the task upgrader can rewrite it; a null
                // result means the action is written as it stands.
                var inXmlSchemaTextOriginal = action.GetXml(string.Empty, false);
                var element = XElement.Parse(inXmlSchemaTextOriginal);
                var resultElement = taskUpgrader.Upgrade(element);

                if (resultElement != null)
                {
                    // An upgraded collection with more than one child condition is split into its
                    // children.
                    if (resultElement.Attribute("ClassName").Value == "UEM.ActionBaseCollection.0000" && resultElement.Elements().Count() > 1)
                    {
                        var hasElementOfTypeInvertResult = false;

                        foreach (var condition in resultElement.Elements())
                        {
                            // Each child is expected to carry an InvertResult attribute, and only
                            // the exact text true inverts it.
                            if (condition.Attribute("InvertResult").Value == "true")
                            {
                                hasElementOfTypeInvertResult = true;
                            }
                        }

                        // If any child is inverted, the children become a nested if/then chain
                        // instead of one and block. Example at level L with A, then inverted B: A
                        // at L, then at L, if at L+1, not at L+2, B at L+3. The level is left at
                        // L+2, two deeper for each child but the last.
                        if (hasElementOfTypeInvertResult)
                        {
                            var elementList = resultElement.Elements().ToList();

                            for (int i = 0; i < elementList.Count(); i++)
                            {
                                var listItem = elementList[i];
                                foundInvertResult = false;

                                if (listItem.Attribute("InvertResult").Value == "true")
                                {
                                    foundInvertResult = true;
                                    UpdateWorkflow("not\r\n", ref workflow);
                                    indentLevel++;
                                }

                                action.ParseXml(listItem.ToString());

                                NotInlineCondition(action, ref workflow);

                                if (foundInvertResult)
                                {
                                    indentLevel--;
                                }

                                if (i != elementList.Count() - 1)
                                {
                                    UpdateWorkflow("then\r\n", ref workflow);
                                    indentLevel++;
                                    UpdateWorkflow("if\r\n", ref workflow);

                                    indentLevel++;
                                }
                            }
                        }
                        else
                        {
                            // Without inversions all children sit under one and header, and the
                            // level returns to where it started.
                            UpdateWorkflow("and\r\n", ref workflow);
                            indentLevel++;

                            foreach (var listItem in resultElement.Elements())
                            {
                                action.ParseXml(listItem.ToString());

                                NotInlineCondition(action, ref workflow);
                            }

                            indentLevel--;
                        }
                    }
                    else
                    {
                        // Single throws unless the upgraded element has exactly one child, and the
                        // controller rewraps that as a WorkflowGenerationException.
                        var listItem = resultElement.Elements().Single();
                        if (listItem.Attribute("InvertResult").Value == "true")
                        {
                            foundInvertResult = true;
                            // The not header puts the one condition one level deeper, and the
                            // level is restored after it.
                            UpdateWorkflow("not\r\n", ref workflow);
                            indentLevel++;
                        }

                        action.ParseXml(listItem.ToString());

                        NotInlineCondition(action, ref workflow);

                        if (foundInvertResult)
                        {
                            indentLevel--;
                        }
                    }
                }
                else
                {
                    NotInlineCondition(action, ref workflow);
                }

                // Nested items continue the rule: the or indent is undone first, then a then/if
                // pair nests the children two levels deeper, and they are processed the same way.
                if (expression.Actions.Count > 0)
                {
                    if (isMoreThanOneExp)
                    {
                        indentLevel--;
                    }

                    var elementAction = expression.Actions.FirstOrDefault(e => e.Enabled);

                    // Children are written only when the first enabled child is an Action, but the
                    // flag below is set either way.
                    if (elementAction is Action)
                    {
                        UpdateWorkflow("then\r\n", ref workflow);
                        indentLevel++;
                        UpdateWorkflow("if\r\n", ref workflow);

                        indentLevel++;
                        ProcessExpression(expression.Actions, ref workflow);
                    }

                    // Marks that the or indent was already undone, so the closing step does not
                    // undo it a second time.
                    continueProcessingChild = true;
                }
            }

            // Undoes the or indent only when no item had children.
            if (uemExpressions.Count > 1 && !continueProcessingChild)
            {
                indentLevel--;
            }
        }

        private void NotInlineCondition(Action action, ref string workflow)
        {
            var amIdentifier = action.Identifier;

            // Identifiers of the form ECA.Condition.Name are matched by Name alone.
            if (amIdentifier.StartsWith("ECA.Condition.", StringComparison.CurrentCultureIgnoreCase))
            {
                amIdentifier = amIdentifier.Replace("ECA.Condition.", "");
            }

            var amCondition = _amConditions.FirstOrDefault(x => x.Equals(amIdentifier));
            // An identifier with no matching discovered condition writes nothing, not even its
            // parameters.
            if (!string.IsNullOrEmpty(amCondition))
            {
                UpdateWorkflow(string.Format(CultureInfo.InvariantCulture, "{0}\r\n", amCondition), ref workflow);
                indentLevel++;

                // Each parameter is written as its name and value, one level below the condition
                // name.
                foreach (var param in action.ActionProperties)
                {
                    if (param.PropertyType.StartsWith("list_property"))
                    {
                        // A 14-character type such as "list_property;" uses its last character as
                        // the delimiter, and anything else uses a comma; each token becomes its
                        // own quoted line.
                        var delimiter = param.PropertyType.Length == 14 ? param.PropertyType[13] : ',';
                        // An empty value still yields one token, so a line with the name and an
                        // empty quoted string is written.
                        var tokens = param.Value.Split(delimiter);

                        foreach (var token in tokens)
                        {
                            string value = "\"" + token + "\"";

                            UpdateWorkflow(
                                string.Format(CultureInfo.InvariantCulture, "{0} {1}\r\n", param.Name,
                                    value), ref workflow);
                        }
                    }
                    else
                    {
                        string value = string.Empty;

                        // String values get the fixed marker outside both quotes, symbols get only
                        // quotes, and any other type is written bare, so a value 5 gives the name
                        // followed by 5.
                        if (param.PropertyType == "string")
                        {
                            value = "raw8g9r7\"" + param.Value + "\"raw8g9r7";
                        }
                        else if(param.PropertyType ==  "symbol")
                        {
                            value = "\"" + param.Value + "\"";
                        }
                        else
                        {
                            value = param.Value;
                        }

                        UpdateWorkflow(
                            string.Format(CultureInfo.InvariantCulture, "{0} {1}\r\n", param.Name,
                                value), ref workflow);
                    }
                }

                // Returns to the caller's level so the next condition lines up with this one.
                indentLevel--;
            }
        }

        /// <summary>
        /// Set by the controller when background discovery fails, and read before each generate
        /// call.
        /// </summary>
        public Exception Exception { get { return _ex; } set { _ex = value; } }
    }
}
