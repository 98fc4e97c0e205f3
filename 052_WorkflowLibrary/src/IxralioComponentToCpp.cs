using ParseLibrary;
using ParseLibrary.Utilities;
using System.Collections.Generic;
using WorkflowLibrary.GeneratedSchemas.IxralioComponent;
using WorkflowLibrary.Schemas;

namespace WorkflowLibrary
{
    public class IxralioComponentToCpp
    {
        ISystemSchemaToCppJsonWrappers _systemSchemaToCppJsonWrappers;
        IIxralioComponentToSystemSchema _ixralioComponentToSystemSchema;

        public IxralioComponentToCpp(ISystemSchemaToCppJsonWrappers systemSchemaToCppJsonWrappers, IIxralioComponentToSystemSchema ixralioComponentToSystemSchema)
        {
            _systemSchemaToCppJsonWrappers = systemSchemaToCppJsonWrappers;
            _ixralioComponentToSystemSchema = ixralioComponentToSystemSchema;
        }

        class TaskContext
        {
            public List<string> prefixes = new List<string>();

            public IxralioComponent ixralioComponent;
            public string Prefix => string.Join("", prefixes);

            public TaskContext Clone(string name)
            {
                TaskContext taskContext = (TaskContext)this.MemberwiseClone();
                taskContext.prefixes = new List<string>(prefixes);
                taskContext.prefixes.Add(name);
                return taskContext;
            }
        }
        public string Generate(string ixralioComponentText, string nameSpace, string optionalFileName = null)
        {
            var taskContext = new TaskContext();
            taskContext.ixralioComponent = IxralioComponent.Make(ParseLibrary.Parser.Parse(ixralioComponentText, optionalFileName, new IxralioComponentSchema().Make()));
            var tasks = taskContext.ixralioComponent.Task;

            CppFile cppFile = new CppFile();
            cppFile.Add("// DO NOT EDIT. This is an auto-generated file. This file should not be checked in to source control.", true);
            if (!string.IsNullOrEmpty(optionalFileName))
            {
                cppFile.Add($"// This file was generated from {optionalFileName}", true);
            }

            cppFile.PutIncludesHere();
            var cppNamespaceProperties = cppFile.AddNamespace(nameSpace);

            foreach (var task in tasks)
            {
                var model = task.Model_NullIfMissing;

                var cppNamespace = cppNamespaceProperties.AddNamespace(task.Name.ToPascal() + "Properties");

                var systemSchemaText = _ixralioComponentToSystemSchema.ConvertIxralioComponentModelToSystemSchemaText(model, "properties", false);
                _systemSchemaToCppJsonWrappers.Generate(systemSchemaText, cppFile, cppNamespace);
            }
            return CppGenerator.Generate(cppFile);
        }
    }
}
