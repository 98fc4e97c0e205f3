/*
 * Runs one public static Task-returning method named on the command line and turns the outcome
 * into an exit code. The arguments are the operation, a type name for Type.GetType, a method name,
 * then one string per method parameter except a trailing CancellationToken, which is always passed
 * as CancellationToken.None. Exit codes are 1 for fewer than three arguments, 2 when the type
 * cannot be loaded, 3 when no overload matches, 4 when the call throws or its task fails, and 0
 * otherwise; Execute blocks until the task finishes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.ServiceHost {
    internal static class TaskHost {

        internal static Int32 Execute(String[] args) {
            // check global arguments count
            if (args.Length < 3) {
                Trace.Out().Error("At least operation, type name and method name must be specified.");
                return 1;
            }

            // try to resolve executable type
            Type type;

            try {
                type = Type.GetType(args[1], throwOnError: true);
            }
            catch (ArgumentException ex) {
                Trace.Out().Error(ex);
                return 2;
            }
            catch (BadImageFormatException ex) {
                Trace.Out().Error(ex);
                return 2;
            }
            catch (IOException ex) {
                Trace.Out().Error(ex);
                return 2;
            }
            catch (TypeLoadException ex) {
                Trace.Out().Error(ex);
                return 2;
            }

            // find executable method
            MethodInfo method = FindMethodToExecute(args, type, out Object[] mappedParameters);
            if (method == null) {
                Trace.Out().Error("Cannot find a method to execute.");
                return 3;
            }

            // append cancellation token argument to the list of arguments
            Array.Resize(ref mappedParameters, mappedParameters.Length + 1);
            mappedParameters[mappedParameters.Length - 1] = CancellationToken.None;

            // execute the method
            try {
                ((Task)method.Invoke(null, mappedParameters)).Wait();
            }
            catch (TargetInvocationException ex) {
                Trace.Out().Error(ex);
                return 4;
            }
            catch (AggregateException ex) {
                Trace.Out().Error(ex);
                return 4;
            }

            return 0;
        }

        private static MethodInfo FindMethodToExecute(String[] args, Type type, out Object[] mappedParameters) {
            mappedParameters = null;

            MethodInfo[] candidates = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(method => String.Equals(method.Name, args[2], StringComparison.Ordinal) && typeof(Task).IsAssignableFrom(method.ReturnType))
                .ToArray();

            if (candidates.Length == 0) {
                return null;
            }

            foreach (MethodInfo candidate in candidates) {
                ParameterInfo[] parameters = candidate.GetParameters();

                // An overload matches only if it takes one parameter per value argument plus a
                // final CancellationToken; for example "task T Run 5 x" (five arguments) needs
                // three parameters. Because args.Length is at least 3, the count check fails first
                // for parameterless methods, so the last-parameter index is never -1.
                if (parameters.Length == args.Length - 2 && parameters[parameters.Length - 1].ParameterType == typeof(CancellationToken)) {
                    mappedParameters = MapParameterValues(parameters, args);
                    if (mappedParameters != null) {
                        return candidate;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null to mean the argument cannot be converted: String and Object parameters get
        /// the raw text, other types need a public static TryParse(String, out T), so for Int32 the
        /// text "42" becomes a boxed 42.
        /// </summary>
        private static Object MapParameterValue(ParameterInfo parameter, String arg) {
            // if the parameter is String or Object, pass the argument as such
            if (parameter.ParameterType == typeof(String) || parameter.ParameterType == typeof(Object)) {
                return arg;
            }

            // try to call TryParse(String, out T)
            MethodInfo tryParse = parameter.ParameterType.GetMethod("TryParse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(String), parameter.ParameterType.MakeByRefType() }, null);
            if (tryParse == null) {
                return null;
            }

            // Reflection writes the out value back into args2[1] after the call.
            Object[] args2 = new Object[] { arg, null };
            if (!(Boolean)tryParse.Invoke(null, args2)) {
                return null;
            }

            return args2[1];
        }

        private static Object[] MapParameterValues(ParameterInfo[] parameters, String[] args) {
            // One slot shorter than the parameter list because Execute appends the token
            // afterwards; values start at args[3].
            Object[] mappedParameters = new Object[parameters.Length - 1];

            for (Int32 index = 0; index < parameters.Length - 1; index++) {
                mappedParameters[index] = MapParameterValue(parameters[index], args[index + 3]);
                if (mappedParameters[index] == null) {
                    return null;
                }
            }

            return mappedParameters;
        }
    }
}
