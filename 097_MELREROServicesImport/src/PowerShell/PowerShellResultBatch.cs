/*
 * Supplies the batch importer with the PowerShell-specific pieces: a fresh ScriptResultBatch to
 * fill, a PowerShellResultAdapter wrapping that model, and the maximum batch size fixed when
 * CreateBatch is called.
 */
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.ResultEntities.PowerShell;
using MELRERO.Services.Import.BatchImporter;

namespace MELRERO.Services.Import.PowerShell
{
    internal sealed class PowerShellResultBatch
        : ResultBatchBase<ScriptResultBatch, PowerShellResultDto>
    {
        private readonly int _maxBatchSize;

        /// <summary>
        /// Private, so instances come only from CreateBatch; the size is stored unchanged, with no
        /// range check.
        /// </summary>
        private PowerShellResultBatch(int batchSize)
        {
            _maxBatchSize = batchSize;
        }

        [JetBrains.Annotations.NotNull]
        public override int MaxBatchSize => _maxBatchSize;

        [JetBrains.Annotations.NotNull]
        public override IResultAdapter<PowerShellResultDto> CreateAdapter(ScriptResultBatch model)
        {
            return new PowerShellResultAdapter(model);
        }

        public override ScriptResultBatch InitializePersistenceModel()
        {
            return new ScriptResultBatch();
        }

        internal static PowerShellResultBatch CreateBatch(int batchSize)
        {
            return new PowerShellResultBatch(batchSize);
        }
    }
}
