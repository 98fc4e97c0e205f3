/*
 * Contract for the object that owns a schema and its source text and lets a host adjust
 * autocomplete items, saving and custom token values.
 */
using System.Collections.Generic;

namespace ParseLibrary.Interfaces
{
    public interface ISchemaController
    {
        Schema Schema { get; }
        string SchemaText { get; }
        string NameOfSchemaOfSchema { get; }
        List<AutoCompleteItem> CustomizeAutoCompleteItems(Instance instance, List<AutoCompleteItem> items);
        bool OnSave(string fileName, string text);
        bool OnCustomValue(Instance instance, Token token);
        void RefreshUiAutoCompleteItems(string uiDoc);
    }
}
