/*
 * Selects which operation Program runs after parsing.
 */
namespace MELRERO.Backup.Protect.Cli
{
    internal enum Mode
    {
        Backup = 0,
        Restore = 1
    }
}
