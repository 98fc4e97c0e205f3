/*
 * Maps a script type to its display name. VBScript and JScript get their own names, and PowerShell
 * or any other value yields "PowerShell".
 */
namespace EMConsole.Helpers
{

    public static class ScriptTypeExtension
    {
        public static string Description(this ScriptType scriptType)
        {
            switch (scriptType)
            {
                case ScriptType.VBScript:

                    return "VBScript";

                case ScriptType.JScript:

                    return "JScript";

                case ScriptType.PowerShell:

                    return "PowerShell";

                default:

                    return "PowerShell";
            }
        }
    }
}
