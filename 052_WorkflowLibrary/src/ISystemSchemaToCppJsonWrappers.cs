using ParseLibrary.Utilities;

namespace WorkflowLibrary {
    /// <summary>
    /// The second Generate overload appends into a CppFile and namespace that already exist instead
    /// of starting a new file.
    /// </summary>
    public interface ISystemSchemaToCppJsonWrappers  {
        // This makes a cpp file out of schemaText
        string Generate(string schemaText, string optionalNamespaceName=null, string optionalSourceFileName=null, string optionalDefaultDoc=null, string optionalDefaultDocFileName=null);
        // This makes a cpp file out of schemaText and adds it to the cppFile if there is already a namespace of the same name.
        string Generate(string schemaText, CppFile cppFile, CppNamespace cppNamespaceToAppendTo, string optionalSourceFileName=null);
    }
}
