/*
 * Reads one schema definition from a JSON object into its id, name, description and example texts.
 */
using System;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using ParseLibrary.Utilities;

namespace AM.EcaWorkflowGenerator.Workflow
{
    public class JsonSchema
    {
        public string UemId { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        private List<string> _examplesList;
        /// <summary>
        /// Created on first access, so Examples is never null even when the definition has no
        /// examples.
        /// </summary>
        public List<string> Examples => _examplesList ?? (_examplesList = new List<string>());
        
        public JsonSchema(JObject definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("Schema definition null");
            }

            // Leaves the id null if "data" is missing, because the indexer returns null and is
            // not indexed again.
            UemId = (String)definition["data"]?["uemid"];
            Name = (String)definition["name"];
            Description = (String)definition["description"];

            if (definition["examples"] != null)
                definition["examples"].ForEach(example => Examples.Add(example["example"].ToString()));

            // Checked after every other field is read, so a nameless definition throws only after
            // its examples are parsed; a missing id or description is allowed.
            if (Name == null)
            {
                throw new ArgumentNullException("Schema name value null");
            }
        }
    }
}
