namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A machine's patch result: the products the scan assessed and the deployments made to it.
    /// </summary>
    [DataContract(Name = "PatchResult", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class PatchResultDto : MachineResult
    {
        private AssessedProductLevelDto[] _assessedProducts;
        private DeployResultDto[] _deployments;

        [DataMember]
        public AssessedProductLevelDto[] AssessedProducts
        {
            get { return this._assessedProducts; }
            set { this._assessedProducts = value; }
        }

        [DataMember]
        public DeployResultDto[] Deployments
        {
            get { return this._deployments; }
            set { this._deployments = value; }
        }
    }
}
