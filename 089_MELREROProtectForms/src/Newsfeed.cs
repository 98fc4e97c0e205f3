/*
 * Shows one newsfeed item at a time (title link, timestamp, description) and pages through a list
 * with Older and Newer buttons. SetModel loads the list and parks the index before the first item.
 * OnShown then steps to index 0 and shows it. Each button click moves the index by one, redraws
 * the item and re-enables or disables the buttons. The title opens the Uri stored in its Tag, and
 * links inside the description are opened through ProcessUtilities.
 */
namespace MELRERO.Protect.Forms
{
    using JetBrains.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.BusinessObjects;
    using MELRERO.UI.UserControls;

    [SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "DevExpress line spacing preference.")]
    public sealed partial class Newsfeed : STUserControl
    {
        /// <summary>
        /// Items being paged; index 0 is shown first and counts as the newest, so Newer is disabled
        /// there.
        /// </summary>
        private readonly List<NewsfeedItem> _items = new List<NewsfeedItem>();
        /// <summary>
        /// Position of the displayed item in _items; -1 after SetModel until the first forward
        /// step.
        /// </summary>
        private Int32 _sourceIndex;

        public Newsfeed()
        {
            InitializeComponent();
            // Clears the designer placeholder text at run time so nothing shows before an item is
            // displayed.
            ClearText();
            txtDescription.LinkClicked += TxtDescriptionLinkClicked;
        }

        /// <summary>
        /// Call after SetModel: it moves the index from -1 to 0 and shows that item. With an empty
        /// list nothing is shown and both buttons are hidden.
        /// </summary>
        internal void OnShown()
        {
            SelectNextItemFromSourceDocument();
            ValidateNavigationLinks();
        }

        /// <summary>
        /// The items are copied into the control's own list and the index is reset. The screen is
        /// not redrawn until the next step forward, which shows item 0.
        /// </summary>
        internal void SetModel([NotNull] IReadOnlyCollection<NewsfeedItem> items)
        {
            _items.Clear();
            _items.AddRange(items);
            _sourceIndex = -1;
        }

        private void ClearText()
        {
            // In the designer the resource text is kept so the layout can still be seen.
            if (IsActuallyDesignMode())
            {
                return;
            }

            lnkHeader.Text = String.Empty;
            txtDescription.Text = String.Empty;
            lblTimestamp.Text = String.Empty;
        }

        private void DisplayItem()
        {
            // Needs a valid _sourceIndex; the Select methods only call this after their bounds
            // checks.
            NewsfeedItem source = _items[_sourceIndex];
            SetTitle(source);
            SetDate(source);
            SetDescription(source);
        }

        /// <summary>
        /// Used to disable a navigation button at either end of the list while it stays visible.
        /// </summary>
        private static void InvalidateLinkTextBlock(Control textBlock)
        {
            textBlock.Enabled = false;
        }

        private void LnkHeaderLinkClicked(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Tag holds the TitleLink set by SetTitle; when it is not a Uri, for example null, the
            // click does nothing.
            if (!(lnkHeader.Tag is Uri hyperlink))
            {
                return;
            }

            ProcessUtilities.OpenUrl(hyperlink);
        }

        private void NewerClicked(Object sender, EventArgs e)
        {
            // Newer moves toward index 0.
            SelectPreviousItemFromSourceDocument();
            ValidateNavigationLinks();
        }

        private void OlderClicked(Object sender, EventArgs e)
        {
            SelectNextItemFromSourceDocument();
            ValidateNavigationLinks();
        }

        [SuppressMessage("Microsoft.Design", "CA1062: validate parameter 'location' is non-null before using it.", Justification = "Validated by ProcessUtilities.ValidateUrl")]
        private static Task OpenUrlAsync(Uri location)
        {
            return ProcessUtilities.OpenUrlAsync(location);
        }

        /// <summary>
        /// Steps toward the end of the list. For example, with 3 items: -1 becomes 0 and is shown,
        /// while 2 stays 2 and nothing is redrawn.
        /// </summary>
        private void SelectNextItemFromSourceDocument()
        {
            if (_items.Count == 0)
            {
                return;
            }

            if (_items.Count - 1 == _sourceIndex)
            {
                return;
            }

            _sourceIndex++;
            DisplayItem();
        }

        private void SelectPreviousItemFromSourceDocument()
        {
            if (_items.Count == 0)
            {
                return;
            }

            // At index 0, or -1 before the first display, nothing changes.
            if (_sourceIndex > 0)
            {
                _sourceIndex--;
                DisplayItem();
            }
        }

        private void SetDate(NewsfeedItem context)
        {
            // Uses the user's current culture, so the date format follows the machine's settings.
            lblTimestamp.Text = context.Timestamp.ToString(CultureInfo.CurrentCulture);
        }

        private void SetDescription(NewsfeedItem context)
        {
            txtDescription.Text = context.Description;
        }

        private void SetTitle(NewsfeedItem context)
        {
            lnkHeader.Text = context.Title;
            lnkHeader.Tag = context.TitleLink;
        }

        [SuppressMessage("Microsoft.Design", "CA1062: Warning for 'text' if 'hyperlink' comes up as a possible null.", Justification = "Already checked")]
        [SuppressMessage("Microsoft.Design", "CA1031: Should not catch general exceptions here, specific exceptions are handled by called functions", Justification = "Validated by ProcessUtilities.ValidateUrl")]
        private async void TxtDescriptionLinkClicked(Object sender, LinkClickedEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(e.LinkText))
            {
                return;
            }

            String source = e.LinkText;
            if (e.LinkText.StartsWith("www", StringComparison.OrdinalIgnoreCase))
            {
                const String WebProtocol = "http";
                source = String.Format(CultureInfo.InvariantCulture, "{0}://{1}", WebProtocol, e.LinkText);
            }

            if (Uri.TryCreate(source, UriKind.Absolute, out Uri result))
            {
                await OpenUrlAsync(result).ConfigureAwait(true);
                return;
            }

            // Text that still is not an absolute Uri is only logged, and nothing opens.
            Trace.Out().Warning("Invalid link text: '{0}'", e.LinkText);
        }

        /// <summary>
        /// An empty list hides both buttons. Otherwise both are shown and enabled, then Newer is
        /// disabled at index 0 and Older at the last index. With a single item at index 0, both
        /// stay visible but disabled.
        /// </summary>
        private void ValidateNavigationLinks()
        {
            if (_items.Count == 0)
            {
                btnOlder.Enabled = false;
                lcOlder.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                btnNewer.Enabled = false;
                lcNewer.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                return;
            }

            btnOlder.Enabled = true;
            lcOlder.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            btnNewer.Enabled = true;
            lcNewer.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            if (_sourceIndex == 0)
            {
                InvalidateLinkTextBlock(btnNewer);
            }

            if (_items.Count - 1 == _sourceIndex)
            {
                InvalidateLinkTextBlock(btnOlder);
            }
        }
    }
}
