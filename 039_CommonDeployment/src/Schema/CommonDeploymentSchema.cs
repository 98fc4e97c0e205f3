using System;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;

namespace Common.Deployment.Schema
{
    /// <summary>
    /// Holds the instance of the schema definition class.
    /// </summary>
    [Serializable()]
    public class CommonDeploymentSchema
    {
        /// <summary>
        /// This is the schema.
        /// </summary>
        public static CommonDeploymentSchemaHelper Definition = new CommonDeploymentSchemaHelper();
    };		// end class CommonDeploymentSchema

}    // end namespace Common.Deployment.Schema
