/*
 * Default controller that stores a schema and its text and otherwise changes nothing. Autocomplete
 * items pass through untouched, OnSave returns true, custom values are not handled and the UI
 * refresh does nothing.
 */
using System.Collections.Generic;
using ParseLibrary;

namespace ParseLibrary.Interfaces
{
    public class SchemaController : ISchemaController
    {
        public SchemaController(Schema schema, string schemaText)
        {
            Schema = schema;
            SchemaText = schemaText;
        }

        public Schema Schema { get; private set; }

        public string NameOfSchemaOfSchema 
        { 
            get 
            {
                // Reports the system schema's name, whatever schema this controller holds.
                return SystemSchema.SchemaName;
            }
        }

        public string SchemaText {get; private set; }

        public List<AutoCompleteItem> CustomizeAutoCompleteItems(Instance instance, List<AutoCompleteItem> items)
        {
            return items;
        }

        public void RefreshUiAutoCompleteItems(string uiDoc)
        {
        }

        public bool OnSave(string fileName, string text)
        {
            return true;
        }
        public bool OnCustomValue(Instance instance, Token token)
        {
            return false;
        }
    }
}
