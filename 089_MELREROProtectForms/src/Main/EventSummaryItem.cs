using System;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// Contains extra formatted data for an operation summary.
    /// </summary>
    public sealed class EventSummaryItem : UniqueObject, IEventDisplayItem
    {
        /// <summary>
        /// Describes the kind of item that could be represented in this control.
        /// </summary>
        private enum SummaryItemCacheKey
        {
            /// <summary>
            /// Indicates a scan for patches.
            /// </summary>
            PatchScan = 1,

            /// <summary>
            /// Indicates a scan for Assets.
            /// </summary>
            AssetScan = 3,

            /// <summary>
            /// Indicates a scan for Power Status.
            /// </summary>
            PowerStatusScan,

            /// <summary>
            /// Indicates a deployment operation.
            /// </summary>
            Deploy
        }

        private readonly ImageDescriptor _image;
        private readonly DateTime _localDate;
        private readonly string _operationSource;
        private readonly EventSummary _summary;
        private readonly string _text;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSummaryItem" /> class.
        /// </summary>
        public EventSummaryItem(EventSummary summary, string text)
        {
            // Throws for a null summary, so every member below can read it without null checks.
            Argument.NotNull(summary, nameof(summary));
            _text = text;
            _summary = summary;
            // The date, source text and image are computed once here. Later changes to the summary
            // are not reflected.
            _localDate = _summary.ScanDate.ToLocalTime();
            _operationSource = _summary.OperationSource.ToLocalizedString();
            _image = FindImage();
        }

        internal EventSummary Summary => _summary;

        /// <inheritdoc />
        public override string ToString() => _text;

        /// <inheritdoc />
        public string Creator => _summary.Creator;

        /// <inheritdoc />
        public DateTime Date => _localDate;

        /// <inheritdoc />
        public int Id => _summary.Id;

        /// <inheritdoc />
        public ImageDescriptor Image => _image;

        /// <inheritdoc />
        public string OperationSource => _operationSource;

        /// <inheritdoc />
        public string Text => _text;

        /// <summary>
        /// Error items always use the error icon, whatever their scan type. Other items map by scan
        /// type.
        /// </summary>
        private ImageDescriptor FindImage()
        {
            if (_summary.ItemType == EventType.Error)
            {
                return ImageDescriptor.Error16X16;
            }

            // The numeric scan type is cast to the enum without validation. Values with no
            // matching case, such as 2, fall through to the empty image.
            switch ((SummaryItemCacheKey)_summary.ScanType)
            {
                case SummaryItemCacheKey.PatchScan:
                    return ImageDescriptor.OperationSuccess16X16;
                case SummaryItemCacheKey.AssetScan:
                    return ImageDescriptor.OperationMissing16X16;
                case SummaryItemCacheKey.PowerStatusScan:
                    return ImageDescriptor.OperationDown16X16;
                case SummaryItemCacheKey.Deploy:
                    return ImageDescriptor.OperationSuccess16X16;
            }

            return ImageDescriptor.Empty;
        }
    }
}
