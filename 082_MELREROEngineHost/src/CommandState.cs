/*
 * Stages reported for a command: None by default, Started, Completed.
 */
namespace MELRERO.EngineHost
{
    internal enum CommandState
    {
        None = 0,
        Started,
        Completed
    }
}
