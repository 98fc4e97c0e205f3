/*
 * Base for a policy data item that has a path and writes its own content to a stream; subclasses
 * implement WriteTo.
 */
using System.IO;

namespace MELRERO.Engines.Policy
{
    public abstract class PolicyDataItemWriter
    {
        private readonly string _itemPath;

        public abstract void WriteTo(Stream output, SerializationInfo serializationInfo);

        protected PolicyDataItemWriter(string itemPath)
        {
            // A null path is rejected, but an empty string passes.
            MELRERO.Core.Argument.NotNull(itemPath, "itemPath");
            this._itemPath = itemPath;
        }

        public string ItemPath => _itemPath;
    }
}
