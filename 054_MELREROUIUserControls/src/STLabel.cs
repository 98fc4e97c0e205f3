using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MELRERO.Core;
using MELRERO.UI.BrandingResources;
using Control = System.Windows.Forms.Control;
using ControlType = System.Windows.Automation.ControlType;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STLabel : LabelControl, IRawElementProviderSimple, IValueProvider
    {
        /// <summary>
        /// Added to every measured width so the last character is not cut off.
        /// </summary>
        private const int ExtraWidth = 8; // padding, add more to the right to avoid cut

        public const string LabelPrefix = "lbl";

        public void ApplyAffirmationStyle()
        {
            SetImage(SvgImages.CheckGreenCircle);
        }

        /// <summary>
        /// Applies the default style for a label using <see cref="BorderStyles.Default"/>.
        /// </summary>
        public void ApplyDefaultStyle()
        {
            Appearance.ForeColor = Color.Empty;
            Appearance.BackColor = Color.Empty;
            BorderStyle = BorderStyles.Default;
            SetImage(null);
        }

        /// <summary>
        /// Applies the default style for a label using <see cref="BorderStyles.Default"/>.
        /// </summary>
        /// <param name="image">Optional image to set.</param>
        public void ApplyDefaultStyle(SvgImage image)
        {
            ApplyDefaultStyle();
            SetImage(image);
        }

        public void ApplyErrorStyle()
        {
            // Error and warning icons are drawn at 24 pixels; the other styles use the default of
            // 16.
            SetImage(SvgImages.WarningRed, 24);
        }

        public void ApplyInfoStyle()
        {
            SetImage(SvgImages.Info);
        }

        public void ApplyWarningStyle()
        {
            SetImage(SvgImages.WarningYellow, 24);
        }

        /// <summary>
        /// Calculates the size needed to display the text of a <see cref="Control"/>.
        /// </summary>
        /// <param name="control">The control to measure.</param>
        /// <returns>The measured size.</returns>
        public static Size CalculateSize(Control control)
        {
            Argument.NotNull(control, "control");

            using (var graphics = control.CreateGraphics())
            {
                using (var cache = new GraphicsCache(graphics))
                {
                    return CalculateSize(cache, control.Font, control.Text);
                }
            }
        }

        /// <summary>
        /// The control name is the "lbl" prefix followed by the text, so labels with the same text
        /// get the same name.
        /// </summary>
        public static STLabel Create([Localizable(true)]string text)
        {
            STLabel label = null;

            try
            {
                label = new STLabel();

                label.AutoSizeInLayoutControl = true;
                label.Text = text;
                label.Name = LabelPrefix + text;
            }
            catch (Exception)
            {
                label?.Dispose();
                throw;
            }

            return label;

        }

        public static STLabel CreateHeader([Localizable(true)]string text)
        {

            STLabel label = null;
            try
            {
                label = Create(text);
                label.Appearance.FontStyleDelta = FontStyle.Bold;
            }
            catch (Exception)
            {
                label?.Dispose();
                throw;
            }

            return label;

        }

        /// <summary>
        /// Obtains the maximum size of a collection of <see cref="string"/> values.
        /// </summary>
        /// <param name="cache">Graphics cache.</param>
        /// <param name="font">Font to measure against.</param>
        /// <param name="texts">Texts to measure.</param>
        /// <returns>Size of the longest item in the collection based on length and height.</returns>
        public static Size MaxSize(GraphicsCache cache, Font font, IReadOnlyCollection<string> texts)
        {
            //
            // validate
            Argument.NotNull(cache, "cache");
            Argument.NotNull(font, "font");
            Argument.NotNull(texts, "texts");

            //
            // find max
            SizeF max = new SizeF();
            // A text replaces the maximum when it is wider or taller, so the result is the size of
            // one text, not the largest width and height taken from different texts.
            foreach (var text in texts)
            {
                var calculated = cache.CalcTextSize(text, font, StringFormat.GenericDefault, int.MaxValue);
                if (calculated.Width > max.Width || calculated.Height > max.Height)
                    max = calculated;
            }

            //
            // return max + extra width
            return new Size((int)max.Width + ExtraWidth, (int)max.Height);
        }

        /// <summary>
		/// Sets the <see cref="Control.Text"/> with a prefix and a suffix.
		/// </summary>
		/// <param name="prefix">Prefix to use.</param>
		/// <param name="suffix">Suffix to use.</param>
		public void SetBoldText([Localizable(true)]string prefix, object suffix)
        {
            SetBoldText(prefix, suffix == null ? string.Empty : suffix.ToString());
        }

        /// <summary>
        /// Sets the <see cref="Control.Text"/> with a prefix and a suffix.
        /// </summary>
        /// <param name="prefix">Prefix to use.</param>
        /// <param name="suffix">Suffix to use.</param>
        public void SetBoldText([Localizable(true)]string prefix, [Localizable(true)]string suffix)
        {
            // Sets the style and text on the UI thread, since this can be called from a worker
            // thread.
            this.InvokeIfRequired(
                delegate
                {
                    Appearance.FontStyleDelta = FontStyle.Bold;
                    this.SetText(prefix, suffix);
                });
        }

        /// <summary>
        /// Sets an image.
        /// </summary>
        /// <param name="image">Image to set.</param>
        public void SetImage(SvgImage image) => SetImage(image, 16);

        /// <summary>
        /// Sets an image.
        /// </summary>
        /// <param name="image">Image to set.</param>
        public void SetImage(SvgImage image, int squareDimension)
        {
            ImageAlignToText = ImageAlignToText.LeftCenter;
            ImageOptions.SvgImageSize = new Size(squareDimension, squareDimension);
            ImageOptions.SvgImage = image;
            AutoSizeInLayoutControl = true;
        }

        public void SetText([Localizable(true)] string prefix, [Localizable(true)] string suffix)
        {
            // A null prefix or suffix formats as empty, leaving just the single space.
            Text = string.Format(CultureInfo.InvariantCulture, "{0} {1}", prefix, suffix);
        }

        /// <summary>
        /// Sets the <see cref="Control.Text"/> with a prefix and a suffix.
        /// </summary>
        /// <param name="prefix">Prefix to use.</param>
        /// <param name="suffix">Suffix to use.</param>
        public void SetText([Localizable(true)]string prefix, object suffix)
        {
            SetText(prefix, suffix == null ? string.Empty : suffix.ToString());
        }

		/// <summary>
		/// Sets the text of the control, ensuring proper thread marshalling as required.
		/// </summary>
		public void SetText([Localizable(true)]string value)
        {
            ControlExtensions.InvokeIfRequired<STLabel, string>(this, SetTextInternal, this, value);
        }

		/// <summary>
		/// <inheritdoc />
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
        {
            // Skipped in the designer; at runtime the base handler is run on the UI thread.
            if (ControlExtensions.IsActuallyDesignMode() == false)
                this.InvokeIfRequired(base.OnEnabledChanged, e);
        }

        /// <summary>
        /// Define a custom UI automation provider.
        /// </summary>
        /// <remarks>See the <a href="https://msdn.microsoft.com/en-us/library/wkknb8ts.aspx">Implementing Automation for a Windows Control</a> MSDN page for more information.</remarks>
        protected override void WndProc(ref Message msg)
        {
            // Automation messages are answered by this class as the provider; all other messages
            // go to the base window procedure.
            if (this.AutomationProviderWndProc(ref msg) == false)
            {
                base.WndProc(ref msg);
            }
        }

        /// <summary>
        /// Only the Value pattern is supported; every other pattern returns null.
        /// </summary>
        public object GetPatternProvider(int patternId)
        {

            //
            // don't check for a value, because that is all we provide, literally
            if (patternId == ValuePatternIdentifiers.Pattern.Id)
                return this;

            return null;
        }

		/// <summary>
		/// Used for control automation.
		/// </summary>
		/// <remarks>See the <a href="https://msdn.microsoft.com/library/ms607587.aspx">Accessibility and Automation</a> and <a href="https://msdn.microsoft.com/en-us/library/wkknb8ts.aspx">Implementing Automation for a Windows Control</a> MSDN pages for more information.</remarks>
		public object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                return GetType().Name;

            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                return ControlType.Text;

            if (propertyId == AutomationElementIdentifiers.LocalizedControlTypeProperty.Id)
                return ControlType.Text.LocalizedControlType;

            // The automation id is the control name, which Create builds from the label text.
            if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
                return Name;

            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
                return Enabled;

            if (propertyId == AutomationElementIdentifiers.BoundingRectangleProperty.Id)
                return Parent != null ? Parent.RectangleToScreen(Bounds) : Bounds;

            if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.IsControlElementProperty.Id)
                return true;

            if (propertyId == AutomationElementIdentifiers.IsValuePatternAvailableProperty.Id)
                return true;

            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public IRawElementProviderSimple HostRawElementProvider
        {
            get
            {
                // Before the handle exists there is no host window, so the label returns itself.
                if (IsHandleCreated)
                    return AutomationInteropProvider.HostProviderFromHandle(Handle);

                return this;
            }
        }

        /// <summary>
        /// UseComThreading makes automation calls run on the thread that owns the control.
        /// </summary>
        public ProviderOptions ProviderOptions => ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;

        /// <summary>
        /// Reports read-only even though SetValue still changes the text.
        /// </summary>
        public bool IsReadOnly => true;

        public void SetValue(string value)
        {
            Text = value;
        }

        string IValueProvider.Value => Text;

        /// <summary>
        /// Throws on null text, so callers must pass an empty string rather than null.
        /// </summary>
        internal static Size CalculateSize(GraphicsCache cache, Font font, [Localizable(true)] string text)
        {
            Argument.NotNull(cache, "cache");
            Argument.NotNull(font, "font");
            Argument.NotNull(text, "text");

            var measurement = cache.CalcTextSize(text, font, StringFormat.GenericDefault, int.MaxValue);
            return new Size((int)measurement.Width + ExtraWidth, (int)measurement.Height);
        }

        private static void SetTextInternal(STLabel label, string value)
        {
            label.Text = value;
        }
    }
}
