// Stand-in for the DevExpress library (DevExpress.XtraEditors.Repository items), written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Assign copies only the text-edit settings below. HideSelection,
    /// ShowNullValuePromptWhenFocused, XlsxFormatString and the context image keep this item's own
    /// values. DevExpress's Assign copies all of an item's settings.
    /// </summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _maxLength;
        private bool _useSystemPasswordChar;
        private char _passwordChar;
        private CharacterCasing _casing;
        private TextEditStyles _textEditStyle;
        public RepositoryItemTextEdit() { Mask.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "TextEdit";
        protected override BaseEdit CreateEditorInstance() { return new TextEdit(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskProperties MaskSettings => Mask;
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get { return _useSystemPasswordChar; } set { _useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get { return _casing; } set { _casing = value; OnPropertiesChanged(); } }
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnPropertiesChanged(); } }
        public string NullValuePrompt { get; set; } = string.Empty;
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool HideSelection { get; set; } = true;
        public string XlsxFormatString { get; set; }
        /// <summary>
        /// The context image is only stored here, because the TextEdit in this stub never draws it.
        /// DevExpress shows it beside the editor's text.
        /// </summary>
        public ImageOptions ContextImageOptions { get; } = new ImageOptions();
        public Image ContextImage { get { return ContextImageOptions.Image; } set { ContextImageOptions.Image = value; } }
        public ContextImageAlignment ContextImageAlignment { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTextEdit t)
            {
                Mask.Assign(t.Mask); _maxLength = t._maxLength; _useSystemPasswordChar = t._useSystemPasswordChar; _passwordChar = t._passwordChar;
                _casing = t._casing; _textEditStyle = t._textEditStyle; NullValuePrompt = t.NullValuePrompt; AllowNullInput = t.AllowNullInput;
                NullValuePromptShowForEmptyValue = t.NullValuePromptShowForEmptyValue;
            }
        }
    }
    public enum ContextImageAlignment { Near, Far }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "ButtonEdit";
        protected override BaseEdit CreateEditorInstance() { return new ButtonEdit(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
        internal void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { ButtonPressed?.Invoke(sender, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit b)
            {
                // Buttons are copied only when the source has some or this item has none, so an
                // item with its own buttons keeps them over an empty source. DevExpress copies the
                // source's buttons in every case.
                if (b.Buttons.Count > 0 || Buttons.Count == 0) Buttons.Assign(b.Buttons);
                ButtonClick += b.ButtonClick; ButtonPressed += b.ButtonPressed; ButtonsStyle = b.ButtonsStyle;
            }
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "PopupBaseEdit";
        protected override BaseEdit CreateEditorInstance() { return new PopupBaseEdit(); }
        public bool PopupSizeable { get; set; } = true;
        public Size PopupFormMinSize { get; set; }
        public Size PopupFormSize { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public ResizeMode PopupResizeMode { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CancelEventHandler QueryCloseUp;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) { QueryPopUp?.Invoke(sender, e); }
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseQueryCloseUp(object sender, CancelEventArgs e) { QueryCloseUp?.Invoke(sender, e); }
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { CloseUp?.Invoke(sender, e); }
        internal void RaiseClosed(object sender, ClosedEventArgs e) { Closed?.Invoke(sender, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemPopupBase p)
            {
                // ShowPopupCloseButton, CloseOnOuterMouseClick, ShowDropDown, PopupResizeMode and
                // PopupBorderStyle are not copied here, unlike DevExpress's Assign.
                PopupSizeable = p.PopupSizeable; PopupFormMinSize = p.PopupFormMinSize; PopupFormSize = p.PopupFormSize;
                QueryPopUp += p.QueryPopUp; Popup += p.Popup; QueryCloseUp += p.QueryCloseUp; CloseUp += p.CloseUp; Closed += p.Closed;
            }
        }
    }

    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase
    {
        public bool ImmediatePopup { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearchEdit
    {
        public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName => "ComboBoxEdit";
        protected override BaseEdit CreateEditorInstance() { return new ComboBoxEdit(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private ComboBoxItemCollection _items;
        public ComboBoxItemCollection Items => _items ?? (_items = CreateItemCollection());
        protected virtual ComboBoxItemCollection CreateItemCollection() { return new ComboBoxItemCollection(); }
        public int DropDownRows { get; set; } = 7;
        public int DropDownItemHeight { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool CycleOnDblClick { get; set; } = true;
        public bool Sorted { get; set; }
        public bool UseCtrlScroll { get; set; }
        public HighlightedItemStyle HighlightedItemStyle { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        /// <summary>
        /// DrawItem is stored and copied but never raised in this stub, because the drop-down is a
        /// plain list box. DevExpress raises it so handlers can paint the items.
        /// </summary>
        public event ListBoxDrawItemEventHandler DrawItem;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseSelectedValueChanged(object sender) { SelectedValueChanged?.Invoke(sender, EventArgs.Empty); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox c)
            {
                if (!ReferenceEquals(Items, c.Items)) Items.Assign(c.Items);
                // Only DropDownRows and Sorted are copied among the combo settings. AutoComplete,
                // CycleOnDblClick, DropDownItemHeight and the rest keep this item's values, unlike
                // DevExpress's Assign.
                DropDownRows = c.DropDownRows; Sorted = c.Sorted;
                SelectedIndexChanged += c.SelectedIndexChanged; SelectedValueChanged += c.SelectedValueChanged; DrawItem += c.DrawItem;
            }
        }
        public override string GetDisplayText(FormatInfo format, object editValue) { return base.GetDisplayText(format, editValue); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private ImageComboBoxItemCollection _items => (ImageComboBoxItemCollection)base.Items;
        protected override ComboBoxItemCollection CreateItemCollection() { return new ImageComboBoxItemCollection(); }
        public override string EditorTypeName => "ImageComboBoxEdit";
        protected override BaseEdit CreateEditorInstance() { return new ImageComboBoxEdit(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new ImageComboBoxItemCollection Items => _items;
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            var item = _items.GetItem(editValue);
            if (item != null) return item.Description;
            return base.GetDisplayText(format, editValue);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox c)
            {
                SmallImages = c.SmallImages; LargeImages = c.LargeImages; GlyphAlignment = c.GlyphAlignment;
            }
        }
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        public override string EditorTypeName => "MRUEdit";
        protected override BaseEdit CreateEditorInstance() { return new MRUEdit(); }
        public int MaxItemCount { get; set; } = 10;
        public bool AllowRemoveMRUItems { get; set; } = true;
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;
        private bool _wordWrap = true, _acceptsReturn = true, _acceptsTab;
        public override string EditorTypeName => "MemoEdit";
        protected override BaseEdit CreateEditorInstance() { return new MemoEdit(); }
        public ScrollBars ScrollBars { get { return _scrollBars; } set { _scrollBars = value; OnPropertiesChanged(); } }
        public bool WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnPropertiesChanged(); } }
        public bool AcceptsReturn { get { return _acceptsReturn; } set { _acceptsReturn = value; OnPropertiesChanged(); } }
        public bool AcceptsTab { get { return _acceptsTab; } set { _acceptsTab = value; OnPropertiesChanged(); } }
        public int LinesCount { get; set; }
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "BaseSpinEdit";
        public SpinStyles SpinStyle { get; set; }
    }
    public enum SpinStyles { Vertical, Horizontal }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public override string EditorTypeName => "SpinEdit";
        protected override BaseEdit CreateEditorInstance() { return new SpinEdit(); }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue; }
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public override string EditorTypeName => "TimeEdit";
        protected override BaseEdit CreateEditorInstance() { return new TimeEdit(); }
        /// <summary>
        /// TimeEditStyle is only stored, because the TimeEdit in this stub always uses spin
        /// buttons. DevExpress opens a touch UI for TouchUI.
        /// </summary>
        public TimeEditStyle TimeEditStyle { get; set; }
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
    }
    public enum TimeEditStyle { SpinButtons, TouchUI }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "DateEdit";
        protected override BaseEdit CreateEditorInstance() { return new DateEdit(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public bool VistaEditTime { get; set; }
        public object NullDate { get; set; } = DateTime.MinValue;
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MinValue;
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;
        public bool ShowWeekNumbers { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
        public CalendarView CalendarView { get; set; }
    }
    public enum CalendarView { Default, Classic, Vista, TouchUI, Fluent }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private string _caption = string.Empty;
        public override string EditorTypeName => "HyperLinkEdit";
        protected override BaseEdit CreateEditorInstance() { return new HyperLinkEdit(); }
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; OnPropertiesChanged(); } }
        public Color LinkColor { get; set; }
        public bool SingleClick { get; set; }
        public System.Diagnostics.ProcessWindowStyle BrowserWindowStyle { get; set; }
        public Keys StartKey { get; set; }
        public bool StartLinkOnClickingEmptySpace { get; set; } = true;
        public event OpenLinkEventHandler OpenLink;
        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e) { OpenLink?.Invoke(sender, e); }
        protected virtual void RaiseOpenLink(OpenLinkEventArgs e) { OpenLink?.Invoke(OwnerEdit ?? (object)this, e); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemHyperLinkEdit h) { _caption = h._caption; LinkColor = h.LinkColor; SingleClick = h.SingleClick; OpenLink += h.OpenLink; }
        }
    }

    /// <summary>The search button of a search control.</summary>
    public class SearchButton : EditorButton
    {
        public SearchButton() : base(ButtonPredefines.Search) { }
    }
    /// <summary>The clear button of a search control.</summary>
    public class ClearButton : EditorButton
    {
        public ClearButton() : base(ButtonPredefines.Clear) { }
    }
    /// <summary>A button that shows the MRU list of a search control.</summary>
    public class MRUButton : EditorButton
    {
        public MRUButton() : base(ButtonPredefines.Combo) { }
    }

    public class RepositoryItemSearchControl : RepositoryItemMRUEdit
    {
        public override string EditorTypeName => "SearchControl";
        protected override BaseEdit CreateEditorInstance() { return new SearchControl(); }
        public bool ShowClearButton { get; set; } = true;
        public bool ShowSearchButton { get; set; } = true;
        public bool ShowMRUButton { get; set; }
        public int FindDelay { get; set; } = 1000;
        public ISearchControlClient Client { get; set; }
        public bool AllowAutoApply { get; set; } = true;
        public bool ShowDefaultButtonsMode { get; set; }
        public Data.Filtering.FilterCondition FilterCondition { get; set; }
    }
}
