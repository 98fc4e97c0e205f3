/*
 * Holds one shared schema helper that UEM classes use as their schema definition.
 */
using System;
namespace UEMObjects.Schema {
    [Serializable]
    public class UEMObjectsSchema {
        public UEMObjectsSchema() {
        }
        public static UEMObjectsSchemaHelper Definition = new UEMObjectsSchemaHelper();
    }/* UEMObjectsSchema */
}
