/*
 * Declares the callback signatures used by the library: running a directive, handling a custom
 * token value, validating instances and resolving a file name.
 */
using System.Collections.Generic;

namespace ParseLibrary
{
    public delegate void ExecuteDirectiveDelegate(CompositeInstance instance, Parser parser);
    public delegate bool OnCustomValueDelegate(Instance i, Token t);
    public delegate List<ValidationError> ValidateCompositeInstanceDelegate(CompositeInstance instance);
    public delegate List<ValidationError> ValidateInstanceDelegate(Instance instance);
    public delegate ResolvedFile ResolveFileDelegate(string fileName, string optionalWorkingFolder);
}
