/*
 * Data contract for a patch deployment machine result. It adds an assessed platform, assessed
 * products and deployment runs to MachineResult. The deployment parser sets AssessedPlatform and a
 * one-element Deployments array, and never sets AssessedProducts.
 */
using System.Runtime.Serialization;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import.Nix
{
    [DataContract(Name = "NixPatchResult", Namespace = NixResult.NixDataContractNamespace)]
    public sealed class PatchResultDto : MachineResult
    {
        private AssessedProductDto _assessedPlatform;
        /// <summary>
        /// Not set by the deployment parser, so it stays null on deployment results.
        /// </summary>
        private AssessedProductDto[] _assessedProducts;
        private DeployResultDto[] _deployments;

        [DataMember]
        public AssessedProductDto AssessedPlatform
        {
            get => _assessedPlatform;
            set => _assessedPlatform = value;
        }

        [DataMember]
        public AssessedProductDto[] AssessedProducts
        {
            get => _assessedProducts;
            set => _assessedProducts = value;
        }

        [DataMember]
        public DeployResultDto[] Deployments
        {
            get => _deployments;
            set => _deployments = value;
        }
    }
}
