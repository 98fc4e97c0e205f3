using AM.Dialogs;

namespace AMConsole.Helper_Classes
{
    static public class EnvVarHelpers
    {
        /// <summary>
        /// Helper method to expand a given path if it contains an environment variable or to replace the absolute path with an environment variable
        /// if the absolute path matches an environment variable
        /// </summary>
        static public bool ExpandOrReplaceEnvVars(bool bReplace, string originalPath, out string newPathToReturn)
        {
            ReplaceEnvironmentVariablesHelper envVarHelper = new ReplaceEnvironmentVariablesHelper();
            if (bReplace)
            {
                if (envVarHelper.ReplacePathWithEnvironmentVariable(originalPath, out newPathToReturn))
                    return true;
            }
            else
            {
                if (ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(originalPath, out newPathToReturn))
                    return true;
            }
            // On failure the input path is returned unchanged, so callers can use the out value
            // either way.
            newPathToReturn = originalPath;
            return false;
        }

    }
}
