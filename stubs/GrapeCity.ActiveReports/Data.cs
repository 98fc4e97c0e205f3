// Stand-in for GrapeCity.ActiveReports (GrapeCity.ActiveReports.Data), which no package registry
// serves: the fields of the current record and an OLE DB data source a report reads its rows from.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace GrapeCity.ActiveReports.Data
{
    /// <summary>Stand-in: one named value of the record being printed.</summary>
    public class Field
    {
        public Field(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    /// <summary>Stand-in: the fields of a report, by name (case-insensitive).</summary>
    public class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> _fields = new List<Field>();

        public int Count
        {
            get { return _fields.Count; }
        }

        public Field this[int index]
        {
            get { return _fields[index]; }
        }

        /// <summary>The field of that name; a missing one is added empty, as unbound reports expect.</summary>
        public Field this[string name]
        {
            get
            {
                var field = Find(name);
                if (field == null)
                {
                    field = Add(name);
                }
                return field;
            }
        }

        public Field Add(string name)
        {
            var field = Find(name);
            if (field == null)
            {
                field = new Field(name);
                _fields.Add(field);
            }
            return field;
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        public void Clear()
        {
            _fields.Clear();
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return _fields.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private Field Find(string name)
        {
            return _fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>Stand-in: rows read by an SQL text over an OLE DB connection string.</summary>
    public class OleDBDataSource
    {
        public string ConnectionString { get; set; }

        public string SQL { get; set; }

        public int CommandTimeout { get; set; }

        /// <summary>Runs the SQL and returns its rows.</summary>
        public DataTable Fill()
        {
            var table = new DataTable();
            using (var connection = new OleDbConnection(ConnectionString))
            using (var command = new OleDbCommand(SQL, connection) { CommandTimeout = CommandTimeout })
            using (var adapter = new OleDbDataAdapter(command))
            {
                adapter.Fill(table);
            }
            return table;
        }
    }
}
