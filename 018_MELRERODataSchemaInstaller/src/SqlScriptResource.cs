/*
 * Installation step holding the decompressed text of an embedded SQL script, which may contain
 * several batches separated by GO lines.
 */
namespace MELRERO.Data.SchemaInstaller
{
    internal sealed class SqlScriptResource : SqlResource
    {
        private readonly string _payload;
        
        internal SqlScriptResource(int cost, string payload, int messageId) : base(cost, messageId)
        {
            _payload = payload;
        }

        internal string Payload
        {
            get { return _payload; }
        }
    }
}
