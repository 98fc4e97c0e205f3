using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AM.Utilities;
using AMConsole.Helper_Classes;
using Newtonsoft.Json;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Keeps the change history of a configuration: when a save is reviewed, the changes made
    /// since the last review (ChangeTracker) are recorded with the user and a comment. The history
    /// is stored in the configuration package as FileName. Tracking applies only when the product
    /// offers it (FeatureVisibility.ChangeTrackingEnabled) and the configuration has it switched on.
    /// </summary>
    public sealed class AMChangeTrackingController : IDisposable
    {
        /// <summary>The name of the history file inside the configuration package.</summary>
        public const string FileName = "ChangeTracking.json";

        private readonly IAMChangeTrackingView _view;
        private AM.ObjectModel.Application _application;
        private ChangeTracker _tracker;
        private List<HistoryEntry> _history = new List<HistoryEntry>();

        /// <summary>
        /// Without a view (null) a review is accepted as is, with no comment.
        /// </summary>
        public AMChangeTrackingController(IAMChangeTrackingView view)
        {
            _view = view;
        }

        public event Action DirtyChanged;

        /// <summary>True when history was recorded or loaded since the package was last saved.</summary>
        public bool Dirty { get; private set; }

        private bool Enabled =>
            FeatureVisibility.ChangeTrackingEnabled &&
            _application != null &&
            _application.Configuration.Info.ChangeTrackingEnabled;

        public void Initialize(AM.ObjectModel.Application application, RibbonController ribbonController)
        {
            _application = application;
        }

        /// <summary>
        /// The history has no ribbon commands of its own in this product.
        /// </summary>
        public void WireRibbon(CommandSet commandSet)
        {
        }

        public void StartedUp()
        {
            TakeBaseline();
        }

        public void NewConfiguration()
        {
            _history = new List<HistoryEntry>();
            SetDirty(false);
            TakeBaseline();
        }

        /// <summary>
        /// Records the changes since the last review. Returns false when the user declines, which
        /// cancels the save.
        /// </summary>
        public bool ReviewChanges()
        {
            if (!Enabled || _tracker == null)
            {
                return true;
            }

            IList<TrackingChange> changes = _tracker.GetChanges();
            if (changes.Count == 0)
            {
                return true;
            }

            string userName = Environment.UserName;
            string comments = string.Empty;
            if (_view != null)
            {
                userName = _view.GetUserName();
                if (!_view.ShowChangesForReviewAndPromptForComment(changes, userName, out comments, null))
                {
                    return false;
                }
            }

            _history.Add(new HistoryEntry
            {
                Time = DateTime.UtcNow,
                User = userName,
                Comments = comments ?? string.Empty,
                Changes = changes.Where(c => !c.Disabled).Select(c => c.ToString()).ToList(),
            });
            SetDirty(true);
            TakeBaseline();
            return true;
        }

        /// <summary>
        /// The history as UTF-8 JSON, or null when there is none to store.
        /// </summary>
        public byte[] Save()
        {
            if (_history.Count == 0)
            {
                return null;
            }

            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(_history, Formatting.Indented));
            SetDirty(false);
            return data;
        }

        public void Load(byte[] data)
        {
            _history = data == null || data.Length == 0
                ? new List<HistoryEntry>()
                : JsonConvert.DeserializeObject<List<HistoryEntry>>(Encoding.UTF8.GetString(data)) ?? new List<HistoryEntry>();
            SetDirty(false);
            TakeBaseline();
        }

        public void Dispose()
        {
            _tracker = null;
            _application = null;
        }

        private void TakeBaseline()
        {
            _tracker = _application == null ? null : new ChangeTracker(_application.Configuration);
        }

        private void SetDirty(bool dirty)
        {
            Dirty = dirty;
            DirtyChanged?.Invoke();
        }

        /// <summary>One reviewed save: when, who, why and what changed.</summary>
        private sealed class HistoryEntry
        {
            public DateTime Time { get; set; }
            public string User { get; set; }
            public string Comments { get; set; }
            public List<string> Changes { get; set; }
        }
    }
}
