/*
 * Holds an integer key and the wanted start-connected flag, both fixed at construction. A settable
 * Result starts as NotSet, so a later step can record the outcome of applying the flag.
 */
namespace MELRERO.Virtual.Vim
{
    public sealed class StartConnectedState
    {
        private readonly int _key;
        private readonly bool _startConnected;
        private SetStartConnectedStateResult _result;

        public StartConnectedState(int key, bool startConnected)
        {
            _key = key;
            _startConnected = startConnected;
            _result = SetStartConnectedStateResult.NotSet;
        }

        public int Key
        {
            get { return _key; }
        }

        public SetStartConnectedStateResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public bool StartConnected
        {
            get { return _startConnected; }
        }
    }
}
