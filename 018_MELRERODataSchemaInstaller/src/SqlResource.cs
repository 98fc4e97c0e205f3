/*
 * Base for installation steps. It holds the step's Cost, which SqlResourceManager counts in update
 * steps, and a MessageId, which is -1 when the declaring attribute gave none.
 */
namespace MELRERO.Data.SchemaInstaller
{
    internal abstract class SqlResource
    {
        private readonly int _cost;
        private readonly int _messageId;

        protected SqlResource(int cost, int messageId)
        {
            _cost = cost;
            _messageId = messageId;
        }

        internal int Cost
        {
            get { return _cost; }
        }
        
        public int MessageId
        {
            get { return _messageId; }
        }
    }
}
