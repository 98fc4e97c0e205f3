/*
 * Shows a preview of a message box inside an embedded web browser, built from an HTML template
 * chosen by message box type. The constructor stores caption, banner, body, size and image, then
 * SetupDialog configures the browser, converts line breaks and calls ModifyHtml. ModifyHtml picks
 * the template, runs it through a fixed chain of string injections and assigns the result as the
 * document text. Once the document has loaded, a click handler is attached so that clicking one of
 * the known button ids closes the form, and Escape closes it as well.
 */
namespace AM.Dialogs {

    // System namespaces
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    // DevExpress namespaces
    using AM.Controls;
    using DevExpress.XtraEditors;

    // AM namespaces

    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class MessageSettingsGlobalPreviewDialog : XtraForm {

        /// <summary>
        /// Set once in the constructor: the caption becomes the window title, width and height
        /// become the form size after the HTML is assigned, and the image is embedded as a data
        /// URI.
        /// </summary>
        private readonly string m_caption;
        private readonly int m_height;
        private readonly Image m_image;
        private readonly int m_width;

        /// <summary>
        /// Not readonly because SetupDialog rewrites CRLF pairs to &lt;br&gt; before these texts
        /// are injected into the HTML.
        /// </summary>
        private string m_banner;
        private string m_body;

        private IContainer components;
        private WebBrowser webBrowser;

        public MessageSettingsGlobalPreviewDialog(MessageBoxType messageBoxType, string caption, string banner,
            string body, int width, int height, Image image) {
            // Must run first so that webBrowser exists before SetupDialog configures it and
            // assigns the document.
            InitializeComponent();

            m_caption = caption;
            m_banner  = banner;
            m_body    = body;
            m_image   = image;
            m_width   = width;
            m_height  = height;

            SetupDialog(messageBoxType);
        }

        /// <summary>
        /// Attached only after the document has loaded, and relies on the clicked button having
        /// become the document's active element.
        /// </summary>
        private void Document_Click(object sender, HtmlElementEventArgs e) {
            if (webBrowser.Document       == null) {
                return;
            }

            if (webBrowser.Document.ActiveElement == null) {
                return;
            }

            // Only these five button ids close the preview; clicks on other elements or other
            // buttons are ignored.
            if (webBrowser.Document.ActiveElement.TagName == "BUTTON") {
                if (webBrowser.Document.ActiveElement.Id == "idOK"       ||
                    webBrowser.Document.ActiveElement.Id == "idAllow"    ||
                    webBrowser.Document.ActiveElement.Id == "idBlock"    ||
                    webBrowser.Document.ActiveElement.Id == "idContinue" ||
                    webBrowser.Document.ActiveElement.Id == "idCancel") {
                    Close();
                }
            }
        }

        /// <summary>
        /// Inserts the text one character past the end of the attribute, so the template must have
        /// the attribute followed directly by the tag's closing bracket; if the attribute starts at
        /// index 100, the text goes in at 100 + 20 + 1 = 121, the first character of the element's
        /// content.
        /// </summary>
        private string InjectBannerText(string inputHtml) {
            int index = inputHtml.IndexOf("id=\"idMessageBanner\"", StringComparison.OrdinalIgnoreCase);
            return inputHtml.Insert(index + "id=\"idMessageBanner\"".Length + 1, m_banner);
        }

        /// <summary>
        /// Uses the same position rule as the banner: for an attribute at index 100, 100 + 18 + 1 =
        /// 119.
        /// </summary>
        private string InjectBodyText(string inputHtml) {
            int index = inputHtml.IndexOf("id=\"idMessageBody\"", StringComparison.OrdinalIgnoreCase);
            return inputHtml.Insert(index + "id=\"idMessageBody\"".Length + 1, m_body);
        }

        /// <summary>
        /// Replaces the external stylesheet link with an inline style block so the styles travel
        /// inside the document string; the link text must match exactly or no CSS is applied.
        /// </summary>
        private static string InjectCss(string inputHtml) {
            return inputHtml.Replace("<link rel=\"stylesheet\" href=\"MessageSettings.css\" />", "<style>" + DialogResources.MessageSettings + "</style>");
        }

        /// <summary>
        /// Adds a second class to the banner div; the match is exact, so a banner div written any
        /// other way keeps its default look.
        /// </summary>
        private static string InjectYellowBannerStyle(string inputHtml) {
            return inputHtml.Replace("<div class=\"banner\">", "<div class=\"banner yellowBanner\">");
        }

        /// <summary>
        /// The id attribute itself is swapped for a src attribute, so the logo element loses its
        /// id; with no image a placeholder data source is written. An image is saved in its own raw
        /// format, and only BMP, GIF, JPEG and PNG get a subtype name; any other format leaves it
        /// empty, giving "data:image/;base64,...".
        /// </summary>
        private string InjectImage(string inputHtml) {
            if (m_image == null) {
                return inputHtml.Replace("id=\"idMessageBoxLogo\"", "src=\"data:image/NONSENSE\"");
            }

            string base64String;
            string format = string.Empty;
            using (MemoryStream ms = new MemoryStream()) {
                Image image = m_image;
                image.Save(ms, image.RawFormat);
                if (image.RawFormat.Equals(ImageFormat.Bmp)) {
                    format = @"bmp";
                } else if (image.RawFormat.Equals(ImageFormat.Gif)) {
                    format = @"gif";
                } else if (image.RawFormat.Equals(ImageFormat.Jpeg)) {
                    format = @"jpg";
                } else if (image.RawFormat.Equals(ImageFormat.Png)) {
                    format = @"png";
                }

                byte[] imageBytes = ms.ToArray();
                base64String = Convert.ToBase64String(imageBytes);
            }

            return inputHtml.Replace("id=\"idMessageBoxLogo\"",
                                      "src=\"data:image/" + format + ";base64," + base64String
                                      + "\"");
        }

        /// <summary>
        /// Fills button and label placeholders for the chosen type; placeholders not listed for
        /// that type stay as they are. Because this runs after the banner and body are inserted,
        /// placeholder tokens inside those texts are replaced too.
        /// </summary>
        private static string InjectStaticStrings(MessageBoxType messageBoxType, string inputHtml) {
            switch (messageBoxType) {
                case MessageBoxType.SelfAuthorizationMessage: {
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_ALLOW_BUTTON", DialogResources.MessageBoxPreview_ButtonTextAllow);
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_BLOCK_BUTTON", DialogResources.MessageBoxPreview_ButtonTextBlock);
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_ALLOW_SESSION_LABEL", DialogResources.MessageBoxPreview_LabelTextAllowSession);
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_ALLOW_ALWAYS_LABEL", DialogResources.MessageBoxPreview_LabelTextAlwaysSession);
                        break;
                    }
                case MessageBoxType.SelfElevation: {
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_CONTINUE_BUTTON", DialogResources.MessageBoxPreview_ButtonTextContinue);
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_CANCEL_BUTTON", DialogResources.MessageBoxPreview_ButtonTextCancel);
                        break;
                    }
                case MessageBoxType.AccessDenied:
                case MessageBoxType.TimeLimitsWarning:
                case MessageBoxType.TimeLimitsDenied:
                case MessageBoxType.ApplicationLimits:
                case MessageBoxType.ApplicationTerminationConfigAppliedWarning:
                case MessageBoxType.ApplicationTerminationConfigAppliedTermination:
                case MessageBoxType.ApplicationTerminationIPAddressWarning:
                case MessageBoxType.ApplicationTerminationIPAddressTermination:
                case MessageBoxType.ApplicationTerminationConnectingDeviceWarning:
                case MessageBoxType.ApplicationTerminationConnectingDeviceTermination:
                case MessageBoxType.SelfAuthorizationResponse:
                case MessageBoxType.PrivilegesRestricted:
                case MessageBoxType.UninstallControls:
                case MessageBoxType.EventLogControls: {
                        inputHtml = inputHtml.Replace("PLACEHOLDER_TEXT_OK_BUTTON", DialogResources.MessageBoxPreview_ButtonTextOk);
                        break;
                    }
            }
            return inputHtml;
        }

        /// <summary>
        /// Any type without a case throws InvalidOperationException before anything is assigned to
        /// the browser.
        /// </summary>
        private void ModifyHtml(MessageBoxType messageBoxType) {
            string html;
            switch (messageBoxType) {
                case MessageBoxType.AccessDenied:
                case MessageBoxType.TimeLimitsWarning:
                case MessageBoxType.ApplicationLimits:
                case MessageBoxType.ApplicationTerminationConfigAppliedTermination:
                case MessageBoxType.ApplicationTerminationIPAddressTermination:
                case MessageBoxType.ApplicationTerminationConnectingDeviceTermination:
                case MessageBoxType.PrivilegesRestricted:
                case MessageBoxType.UninstallControls:
                case MessageBoxType.EventLogControls: {
                        html = DialogResources.AMSystemControl;
                        break;
                    }
                case MessageBoxType.ApplicationTerminationConfigAppliedWarning:
                case MessageBoxType.ApplicationTerminationIPAddressWarning:
                case MessageBoxType.ApplicationTerminationConnectingDeviceWarning:
                case MessageBoxType.SelfAuthorizationResponse: {
                        html = DialogResources.AMSystemControl;
                        // Warning-style types share the system template but get the yellow banner
                        // class, applied to the template's original markup before any text is
                        // inserted.
                        html = InjectYellowBannerStyle(html);
                        break;
                    }
                case MessageBoxType.SelfAuthorizationMessage: {
                        html = DialogResources.AMSAUExe;
                        break;
                    }
                case MessageBoxType.SelfElevation: {
                        html = DialogResources.AMReasonDialog;
                        break;
                    }
                case MessageBoxType.TimeLimitsDenied: {
                        html = DialogResources.AMSystemControl;
                        break;
                    }
                default:
                    throw new InvalidOperationException();
            }

            // Banner and body are placed at the first match of their attribute, so text inserted
            // earlier in this chain that contains a later search string would shift where the
            // later step lands.
            html = InjectCss(html);
            html = InjectBannerText(html);
            html = InjectBodyText(html);
            html = InjectImage(html);
            html = InjectStaticStrings(messageBoxType, html);
            // The page loads after this assignment, and DocumentCompleted then wires up the click
            // handler.
            webBrowser.DocumentText = html;
        }

        private void SetupDialog(MessageBoxType messageBoxType) {
            // Setup web control.
            webBrowser.AllowWebBrowserDrop = false;
            webBrowser.IsWebBrowserContextMenuEnabled = false;
            webBrowser.WebBrowserShortcutsEnabled = false;
            // Exposing the form to page script requires the class to be COM-visible, which is why
            // it carries ComVisible(true).
            webBrowser.ObjectForScripting = this;

            // Replace carriage returns with proper html (<br>).
            m_body = m_body.Replace("\r\n", @"<br>");
            m_banner = m_banner.Replace("\r\n", @"<br>");

            // Set the window title.
            Text = m_caption;

            // The size is set after the document is assigned, and the requested width and height
            // override the size applied from resources in InitializeComponent.
            ModifyHtml(messageBoxType);

            // Size the dialog to the requested width and height.
            Size = new Size(m_width, m_height);
        }

        /// <summary>
        /// The Document object is only usable once loading completes, so the click handler is
        /// hooked here rather than in the constructor.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            if (webBrowser.Document != null) {
                webBrowser.Document.Click += Document_Click;
            }
        }

        /// <summary>
        /// Escape pressed while the browser has focus closes the preview, as a message box would.
        /// </summary>
        private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        }

        /// <summary>
        /// Disposes the designer components; the base form disposes child controls such as the
        /// browser.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Navigation, context menu, shortcuts and scroll bars are turned off so the preview stays
        /// a static page, and KeyPreview lets the form see key presses first.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageSettingsGlobalPreviewDialog));
            webBrowser = new WebBrowser();
            SuspendLayout();
            // 
            // webBrowser
            // 
            webBrowser.AllowNavigation = false;
            resources.ApplyResources(webBrowser, "webBrowser");
            webBrowser.IsWebBrowserContextMenuEnabled = false;
            webBrowser.Name = "webBrowser";
            webBrowser.ScrollBarsEnabled = false;
            webBrowser.WebBrowserShortcutsEnabled = false;
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            webBrowser.PreviewKeyDown += webBrowser_PreviewKeyDown;
            // 
            // MessageSettingsGlobalPreviewDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(webBrowser);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageSettingsGlobalPreviewDialog";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Show;
            ResumeLayout(false);
        }
    }
}
