/*
 * Builds the workflow specification schema from the system schema and attaches a validator to its
 * root class. The validator wraps the instance as a GeneratedSchema and runs independent checks
 * over its attributes, event enum items, type lists and classes. Each problem is attached as a
 * custom error to the token that caused it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ParseLibrary;
using ParseLibrary.Interfaces;
using ParseLibrary.Extensions;
using ParseLibrary.Utilities;

using ParseLibrary.GeneratedSchemas;
using Attribute = ParseLibrary.GeneratedSchemas.Attribute;

/// <summary>
/// A schema for the workflow specification.
/// 
/// 
/// Checked conditions:
///     - Each type that inherit from action or condition must have a com_class attribute.
/// </summary>
namespace WorkflowLibrary.Schemas
{
    class WorkflowSchemaSchema : ISchemaMaker
    {
        public static string Name { get { return "Workflow Schema"; } }
        public string SchemaName { get { return Name; } }

        public ISchemaController Make()
        {
            var schema = ParseLibrary.SystemSchema.Make(SchemaName, null);
            // The checks below apply only to schemas built through this method, because validation
            // runs through this delegate.
            schema.RootClass.Validator = ValidateTaskSchema;
            return new SchemaController(schema, ParseLibrary.SystemSchema.SchemaText);
        }

        /// <summary>
        /// Problems are reported by calling AddError on the tokens involved rather than through the
        /// returned list, which is null.
        /// </summary>
        public List<ParseLibrary.ValidationError> ValidateTaskSchema(ParseLibrary.CompositeInstance instance)
        {
            GeneratedSchema ws = GeneratedSchema.Make(instance);

            #region Checks for errors/warnings in the specification file

            // Attributes named error or warning act as markers in the specification, and each one
            // flags its name token to point the reader at the comments below it.
            var errorAttributes = ws.Attribute.Where(attrib => attrib.Name == "error");
            foreach (Attribute attr in errorAttributes)
            {
                attr._Instance.Get("name").Token.AddError(ErrorNumber.Custom, "See comments below the error for a description.");
            }

            var warnsAttributes = ws.Attribute.Where(attrib => attrib.Name == "warning");
            foreach (Attribute attr in warnsAttributes)
            {
                attr._Instance.Get("name").Token.AddError(ErrorNumber.Custom, "See comments below the error for a description.");
            }

            // Collects the items of every enum_def named event. The query is lazy, so it is
            // enumerated again inside the available_tasks loop below.
            var coreEvents = ws.EnumDef
                .Where(eventsEnumDef => eventsEnumDef.Name == "event")
                .SelectMany(eventsEnumDef => eventsEnumDef.Item, (eventsEnumDef, evtItem) => evtItem);

            foreach (EnumDefItem coreEvent in coreEvents)
            {
                var availableTasksAttribute = coreEvent.Attribute.FirstOrDefault(x => x.Name == "available_tasks");
                if (availableTasksAttribute == null)
                {
                    coreEvent._Instance.Token.AddError(ErrorNumber.Custom, "Should have attribute with name 'available_tasks'.");
                }

                var contextVariablesAttribute = coreEvent.Attribute.FirstOrDefault(x => x.Name == "context_variables");
                if (contextVariablesAttribute == null)
                {
                    coreEvent._Instance.Token.AddError(ErrorNumber.Custom, "Should have attribute with name 'context_variables'.");
                }
            }

            // Each type list whose name ends in available_tasks must be named by some event's
            // available_tasks attribute. For example, a list called login_available_tasks gets an
            // error on its name unless an event carries available_tasks set to
            // login_available_tasks.
            var enumsWithEventAvailableTasksAttribute = ws.TypeList
                .Where(x => x.Name.EndsWith("available_tasks"));

            foreach (var availableTasksTypeList in enumsWithEventAvailableTasksAttribute)
            {
                var eventsThatHaveThisAvailableTask = coreEvents
                    .SelectMany(e => e.Attribute, (e, availableTask) => new { e, availableTask })
                    .Where(a => a.availableTask.Name == "available_tasks" && a.availableTask.Value == availableTasksTypeList.Name)
                    .Select(a => a.e);
                // A null from FirstOrDefault here means that no event matched.
                if (eventsThatHaveThisAvailableTask.FirstOrDefault() == null)
                {
                    availableTasksTypeList._Instance.Get("name").Token.AddError(ErrorNumber.Custom, "An event should exist that has its available_tasks attribute set to '" + availableTasksTypeList.Name + "'.");
                }
            }


            // Only the first type list named workflow_tasks is used. If none exists, the error
            // goes on the root instance token and the class checks are skipped.
            var workflowTasks = ws.TypeList.FirstOrDefault(x => x.Name == "workflow_tasks");
            if (workflowTasks == null)
            {
                instance.Token.AddError(ErrorNumber.Custom, "There should be one type_list called 'workflow_tasks'.");
            }
            else
            {
                // Selects concrete classes that descend from action or condition and whose name is
                // not already an item of workflow_tasks. Only these classes are required to carry
                // a non-blank com_class attribute.
                var classesThatShouldBeInWorkflowTasksTypeList = ws.Class.Where(x => !x.Abstract && (x.HasAncestor("action") || x.HasAncestor("condition")) && !workflowTasks.Item.Any(y => y.Item == x.Name)).ToList();
                foreach (Class wt in classesThatShouldBeInWorkflowTasksTypeList)
                {
                    var comClassAttribute = wt.Attribute.FirstOrDefault(x => x.Name == "com_class");

                    if (comClassAttribute == null)
                    {
                        wt._Instance.Token.AddError(ErrorNumber.Custom, "Should have attribute with name 'com_class'.");
                    }
                    else if (string.IsNullOrWhiteSpace(comClassAttribute.Value))
                    {
                        comClassAttribute._Instance.Get("value").Token.AddError(ErrorNumber.Custom, "Should have a value.");
                    }
                }
            }

            // Separately from the check above, every com_class attribute on any class must have a
            // non-blank value.
            var allComClassAttribs = ws.Class.SelectMany(c => c.Attribute, (c, a) => new { c, a }).Where(a => a.a.Name == "com_class").Select(a => a.a);
            foreach (var attrib in allComClassAttribs)
            {
                if (string.IsNullOrWhiteSpace(attrib.Value))
                {
                    attrib._Instance.Get("value").Token.AddError(ErrorNumber.Custom, "Should have a value.");
                }
            }

            var allCreateInSessionAttribs = ws.Class.SelectMany(c => c.Attribute, (c, a) => new { c, a }).Where(a => a.a.Name == "create_in_session").Select(a => a.a);
            foreach (var attrib in allCreateInSessionAttribs)
            {
                // A missing value is flagged on the name token, but the enum parse below still
                // runs.
                if (!attrib.Value_HasValue)
                {
                    attrib._Instance.Get("name").Token.AddError(ErrorNumber.Custom, "Should have a value.");
                }
                WorkflowLibrary.GeneratedSchemas.RulesEngine.CreateInSession val;
                // The value is converted with Translation.ToEditorSymbol and must then parse as a
                // CreateInSession member, otherwise the value token is flagged.
                if (!System.Enum.TryParse(Translation.ToEditorSymbol(attrib.Value), out val))
                {
                    attrib._Instance.Get("value").Token.AddError(ErrorNumber.Custom, "Should have a valid value (one of system/user).");
                }
            }

            #endregion
            return null;
        }
    }
}
