/*
 * Collects the software found on one scan machine and, once that machine has a database
 * identifier, stamps every entry with the machine and title identifiers so the set can be bulk
 * inserted.
 */
using MELRERO.Core;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Results;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace MELRERO.Data.Protect.AssetInventory.Software
{
    public sealed class DetectedSoftwareResult
    {        
        #region Private Fields...
        private readonly HashSet<DetectedSoftware> _installedSoftware;
        private readonly ScanMachine _scanMachine;
        #endregion

        #region Constructors...
        public DetectedSoftwareResult(ScanMachine scanMachine)
        {
            Argument.NotNull(scanMachine, nameof(scanMachine));

            _scanMachine = scanMachine;
            _installedSoftware = new HashSet<DetectedSoftware>();
        }
        #endregion

        #region Internal Properties...
        /// <summary>
        /// Yields one title per held entry, so a title found with several languages appears more
        /// than once.
        /// </summary>
        internal IEnumerable<SoftwareTitle> Titles => _installedSoftware.Select(detected => detected.Title);
        #endregion

        #region Public Methods
        public void AddInstalledSoftware(DetectedSoftware detectedSoftware)
        {
            // An entry equal to one already held (same title, scan machine identifier and
            // language) is not added again.
            _installedSoftware.Add(detectedSoftware);
        }
        public IEnumerable<DetectedSoftware> GetPreparedSoftwareForInsert()
        {
            // An identifier of -1 marks a machine not yet saved.
            if (_scanMachine.Id == -1)
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, nameof(ScanMachine)));

            foreach (var detected in _installedSoftware)
                detected.PrepareInsert(_scanMachine.Id);

            return _installedSoftware;
        }
        #endregion
    }
}
