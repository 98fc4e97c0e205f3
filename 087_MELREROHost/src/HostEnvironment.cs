/*
 * Holds the command-line arguments; null becomes an empty array, and GetArguments returns that
 * same array.
 */
namespace MELRERO.Host
{
    public sealed class HostEnvironment
    {
        readonly string[] _args;

        public HostEnvironment(params string[] arguments)
        {
            _args = arguments ?? System.Array.Empty<string>();
        }

        public string[] GetArguments()
        {
            return _args;
        }
    }
}
