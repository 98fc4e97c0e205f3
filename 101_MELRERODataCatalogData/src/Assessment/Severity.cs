/*
 * Holds one severity level's id, name and description, all fixed at construction. The debugger
 * display shows its id and name.
 */
using System.Diagnostics;

namespace MELRERO.Data.CatalogData.Assessment
{
    [DebuggerDisplay("Id = {Id}, Name = {Name}")]
    public sealed class Severity
    {
        private readonly string _description;
        private readonly int _id;
        private readonly string _name;

        public Severity(int id, string name, string description)
        {
            _id = id;
            _name = name;
            _description = description;
        }

        public string Description => _description;

        public int Id => _id;

        public string Name => _name;
    }
}
